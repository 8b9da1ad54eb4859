/*
 * One state of a state machine that belongs to an owner of type T (SceneProcedure for the scene
 * procedures, FishingState for the fishing states). The machine calls Enter when it changes to
 * the state, Execute once a frame while it stays, and Exit when it leaves.
 */
public class FSMState<T>
{
    public virtual void Enter(T owner)
    {
    }

    public virtual void Execute(T owner)
    {
    }

    public virtual void Exit(T owner)
    {
    }
}
