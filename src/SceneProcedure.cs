/*
 * The state machine of a scene's procedure: Init enters the procedure state for a SCENE_PROC
 * (the fishing scene's InGameProc, a shared Singleton), Update runs the current state once a
 * frame, and ChangeState leaves the current state for another.
 */
using UnityEngine;

public class SceneProcedure
{
    FSMState<SceneProcedure> m_CurrState = null;

    public void Init(SCENE_PROC eSceneProc)
    {
        switch (eSceneProc)
        {
            case SCENE_PROC.InGame:
                ChangeState(Singleton<InGameProc>.Instance);
                break;
            default:
                Debug.LogError("SceneProcedure: no procedure for " + eSceneProc);
                break;
        }
    }

    public void ChangeState(FSMState<SceneProcedure> state)
    {
        if (m_CurrState != null)
        {
            m_CurrState.Exit(this);
        }

        m_CurrState = state;
        m_CurrState.Enter(this);
    }

    public void Update()
    {
        if (m_CurrState != null)
        {
            m_CurrState.Execute(this);
        }
    }
}
