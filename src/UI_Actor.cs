/*
 * Holds the in-game UI's reactions to game events. Awake registers the live instance and keeps it
 * across scene loads. Init, called later once UI_InGame.Instance exists, copies the effect, combo
 * and top bar controllers from it and subscribes to the in-game main and combo events. Main-state
 * events are stored and mapped to controller calls, and combo events pass their multiplier text to
 * the combo controller. UIEvent_Actor supplies the event name strings.
 */
using UnityEngine;

using System;

/// <summary>
/// 이벤트 액터 스트링.
/// </summary>
public class UIEvent_Actor
{
    /// <summary>
    /// These event names are used as EventManager keys; this class subscribes to INGAME_MAIN and
    /// COMBO.
    /// </summary>
    public static readonly string INGAME_MAIN   = "InGameMain";
    public static readonly string TENSION       = "TenSion";
    public static readonly string FISH          = "Fish";
    public static readonly string COMBO         = "Combo";
    public static readonly string FIGHTING      = "Fighting";
}


/// <summary>
/// 인게임 UI 액터.
/// </summary>
public class UI_Actor : MonoBehaviour
{
    // 일단... static 연결.
    public static bool InitOK = false;

    /// <summary>
    /// Init fills this from UI_InGame.Instance and overwrites any Inspector value.
    /// </summary>
    public UI_InGame m_InGameParentCtrl = null;

    public UI_InGame_SomeEffectCtrl m_SomeEffectCtrl = null;

    public UI_InGame_ComboCtrl m_ComboCtrl = null;

    public View_BarTop m_TopBarCtrl = null;

    private ISubscriber m_subInGameMain = null;
    private ISubscriber m_subCombo = null;

    private UI_STATE_INGAME m_State_InGame  = UI_STATE_INGAME.Idle;
    private UI_STATE_TENSION m_State_Tension = UI_STATE_TENSION.NONE;
    private UI_STATE_REEL m_State_Reel = UI_STATE_REEL.None;
    private UI_STATE_FISH m_State_Fish;
    private UI_STATE_COMBO m_State_Combo = UI_STATE_COMBO.None;
    private UI_StATE_FIGHTING m_State_Fighting = UI_StATE_FIGHTING.NONE;

#region [[ SingleTon ]]
    /// <summary>
    /// 인게션 액터 레퍼런스.ㄴ_ㄴ.
    /// </summary>
    private static UI_Actor _instance = null;
    /// <summary>
    /// Logs an error when read before Awake has run, but still returns null in that case.
    /// </summary>
    public static UI_Actor Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.LogError("演员尚未就绪,少侠别闹！");
            }

            return _instance;
        }
    }

    void Awake()
    {
        // A later Awake replaces the stored instance, so the last one awakened wins.
        _instance = this;

        DontDestroyOnLoad(gameObject);
    }
#endregion [[ SingleTon ]]

    /// <summary>
    /// 싱글 톤 서동안 기타 등등.
    /// </summary>
    public void Init()
    {
        // Must run after UI_InGame.Instance is set, because the three controller fields below are
        // read from it and the handlers dereference them.
        m_InGameParentCtrl = UI_InGame.Instance;

        m_SomeEffectCtrl = m_InGameParentCtrl.m_SomeEffectCtrl;

        m_ComboCtrl = m_InGameParentCtrl.m_ComboCtrl;

        m_TopBarCtrl = m_InGameParentCtrl.m_TopBarCtrl;

        m_subInGameMain = EventManager.Subscribe(UIEvent_Actor.INGAME_MAIN);
        m_subInGameMain.Handler = OnUIEvent_InGameMain;

        m_subCombo = EventManager.Subscribe(UIEvent_Actor.COMBO);
        m_subCombo.Handler = OnUIEvent_Combo;

        // Set only after both subscriptions are made, so code that checks InitOK sees a fully
        // wired actor.
        InitOK = true;
    }


    public UI_STATE_INGAME StateInGame
    {
        get { return m_State_InGame; }
    }

    private void OnUIEvent_InGameMain(params object[] args)
    {
        // args[0] must be a UI_STATE_INGAME value. The state is stored before the switch, so
        // StateInGame also reflects states that have no UI action.
        m_State_InGame = (UI_STATE_INGAME)args[0];

        switch(m_State_InGame)
        {
            //-------------------------------------------------------------
            case UI_STATE_INGAME.Idle:
                // Idle resets effects and combo and brings the top bar in; Retry below resets the
                // same two but leaves the bar where it is.
                m_SomeEffectCtrl.Idle();
                m_ComboCtrl.Idle();
                m_TopBarCtrl.PosIn();
                break;
            //-------------------------------------------------------------
            case UI_STATE_INGAME.Ready:
                m_TopBarCtrl.PosOut();
                break;
            //-------------------------------------------------------------
            case UI_STATE_INGAME.Casting:
                break;
            //-------------------------------------------------------------
            case UI_STATE_INGAME.Waiting:
                break;
            //-------------------------------------------------------------
            case UI_STATE_INGAME.Hooking:
                m_SomeEffectCtrl.Action_Popup_FishStrike();
                break;
            //-------------------------------------------------------------
            case UI_STATE_INGAME.Fighting:
                break;
            //-------------------------------------------------------------
            case UI_STATE_INGAME.Success:
                // Success and Fail both hide the combo and effect displays, in the same order.
                m_ComboCtrl.InActive();
                m_SomeEffectCtrl.InActive();
                break;
            //-------------------------------------------------------------
            case UI_STATE_INGAME.Fail:
                m_ComboCtrl.InActive();
                m_SomeEffectCtrl.InActive();
                break;
            //-------------------------------------------------------------
            case UI_STATE_INGAME.Landing:
                break;
            //-------------------------------------------------------------
            case UI_STATE_INGAME.Retry:
                m_SomeEffectCtrl.Idle();
                m_ComboCtrl.Idle();
                break;
            //-------------------------------------------------------------
            default:
                break;
            //-------------------------------------------------------------
        }
    }


    public delegate void ReelUIFunc();

    private void OnUIEvent_Combo(params object[] args)
    {
        // Turns the first argument into text with ToString, so any type works as the multiplier,
        // e.g. 3 becomes "3".
        string Mul = args[0].ToString();

        m_ComboCtrl.Combo(Mul);
    }
}
