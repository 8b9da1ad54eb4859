/*
 * The fishing state machine that FishingManager holds: ChangeState leaves the current state and
 * enters the next (null leaves it with no state, for a FISHING_STATE that has no state class),
 * SetState puts a state in place without running Exit or Enter, and Update runs the current
 * state's Execute once a frame. Init empties it for a new fishing scene.
 */
public class FishingState
{
    FSMState<FishingState> m_CurrState = null;

    public void Init()
    {
        m_CurrState = null;
    }

    public void ChangeState(FSMState<FishingState> state)
    {
        if (m_CurrState != null)
        {
            m_CurrState.Exit(this);
        }

        m_CurrState = state;

        if (m_CurrState != null)
        {
            m_CurrState.Enter(this);
        }
    }

    public void SetState(FSMState<FishingState> state)
    {
        m_CurrState = state;
    }

    public void Update()
    {
        if (m_CurrState != null)
        {
            m_CurrState.Execute(this);
        }
    }
}
