/// ------------------------------------------
/// file   : FishingManager.cs
/// ------------------------------------------
public class FishingManager
{
    /// ------------------------------------------
    public FishingState     m_FishingState = new FishingState();
    
    /// <summary>
    /// Stored as an int in a BCryptInt; the static field is shared by every FishingManager
    /// instance, so all of them see one state value.
    /// </summary>
    static private BCryptInt        __eFishingState = new BCryptInt(true);

    /// <summary>
    /// Forwards to the private m_eFishingState, so every read and write goes through its
    /// enum-to-int conversion.
    /// </summary>
    static public FISHING_STATE     eFishingState
    {
        get { return m_eFishingState; }
        set { m_eFishingState = value; }
    }

    static private FISHING_STATE    m_eFishingState
       {
	       // Casts the stored int back to FISHING_STATE; an int that matches no member still
	       // converts without error.
	       get { return (FISHING_STATE)__eFishingState.val; }
		   set { __eFishingState.val = (int)value; }
	   }

    //------------------------------------------
    public void    ChangeState(FSMState<FishingState> fishingState)
    {
        // Only the m_FishingState machine changes here; eFishingState is a separate value and
        // keeps whatever it last held.
        m_FishingState.ChangeState(fishingState);
    }

    public FISHING_STATE    GetFishingState()
    {
        // An instance method that returns the static value, so every FishingManager gives the same
        // answer.
        return m_eFishingState;
    }

    public void    Init()
    {
        m_FishingState.Init();
    }

    public void    SetState(FSMState<FishingState> fishingState)
    {
        m_FishingState.SetState(fishingState);
    }

    public void    Update()
    {
        m_FishingState.Update();
    }
}
