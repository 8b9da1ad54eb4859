/*
 * The procedure a scene ends in (SceneMgr_InGame changes to it when the fishing level goes):
 * entering it lets go of the assets the ended scene no longer uses.
 */
using UnityEngine;

public sealed class EndProc : FSMState<SceneProcedure>
{
    public override void Enter(SceneProcedure SceneProc)
    {
        if (DebugSwitch.bOn == true)
            Debug.Log("EndProc Enter");

        Resources.UnloadUnusedAssets();
    }
}
