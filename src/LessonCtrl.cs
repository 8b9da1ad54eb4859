/*
 * Drives the tutorial overlays during in-game fishing: pointing arrows, a dimming black screen,
 * the reel button, and tension and fight-state resets. Outside code calls UpdateTutorialUIState,
 * which reads the lesson and sub-lesson progress in UserInfo and picks one TUTORIAL_UI_STATE, or
 * sets a state directly through SetLessonUIState. On each frame, Update calls the handler for the
 * current state from a table that Start builds. Most handlers do their work once and then drop
 * back to Idle, whose handler does nothing. All handlers reach the game through the InGameProc
 * singleton that Init captures, and they share the lazily created arrows and the black-screen
 * animation.
 */
using UnityEngine;


public class LessonCtrl : MonoBehaviour
{
    /// <summary>
    /// Public so it can be assigned from outside the class; DelegateAniBlack tints it white, scales
    /// its alpha, and switches its GameObject on and off.
    /// </summary>
    public UISprite m_sprBlackScreen;

    /// <summary>
    /// The red arrow, created on the first InitLessonArrow1 call; it stays null until then and
    /// again after DestroyArrow1.
    /// </summary>
    Transform       m_tmArrow1      = null;
    Animation       m_aniArrow1     = null;

    /// <summary>
    /// The blue arrow, created on the first InitLessonArrow2 call; it stays null until then and
    /// again after DestroyArrow2.
    /// </summary>
    Transform       m_tmArrow2      = null;
    Animation       m_aniArrow2     = null;

    /// <summary>
    /// Cached reel icon transform, filled on the first UpdateTutorialUIState call and used as the
    /// parent for arrows; until that call it is null, and arrows placed with it keep their current
    /// parent.
    /// </summary>
    Transform       m_tmInGamePanel_Reel = null;

    Camera          m_camUI         = null;

    InGameProc      m_InGameProc    = null;

    /// <summary>
    /// Starts with a no-op callback so the field is never null before Init; Init replaces it with
    /// an animation built on 0.3f and DelegateAniBlack.
    /// </summary>
    TimeAnimation   m_aniBlack      = new TimeAnimation( 1f, ( float v, TimeAnimation.Ani ani ) => { } );
    /// <summary>
    /// Peak alpha of the black screen; the applied alpha is the animation value times this, so with
    /// 0.8 a value of 0.5 gives 0.4.
    /// </summary>
    float           m_fBlackScreenAlpha;

    /// <summary>
    /// Non-null only while the fish-info blink runs; Update ticks it, and PlayFishInfoAnimation
    /// uses it to refuse a second blink.
    /// </summary>
    LoopAnimation   m_aniTutFishInfo = null;

    public delegate void TutorialUIFunc();

    TUTORIAL_UI_STATE m_eTutorialUIState  = TUTORIAL_UI_STATE.Idle;
    /// <summary>
    /// Indexed by the integer value of TUTORIAL_UI_STATE; Update invokes the entry for
    /// m_eTutorialUIState without a null check.
    /// </summary>
    TutorialUIFunc[] m_delTutorialUIFunc  = null;


    ////////////////////// Internal //////////////////////
    void DelegateAniBlack( float v, TimeAnimation.Ani ani )
    {
        // The sprite alpha follows the animation value scaled by the peak, so a fade runs from 0
        // up to m_fBlackScreenAlpha.
        m_sprBlackScreen.color = new Color( 1f, 1f, 1f, v * m_fBlackScreenAlpha );

        if ( ani == TimeAnimation.Ani.BeginShow )
        {
            // Switched on at the start of showing so the fade-in is visible; the phases in between
            // only change the color.
            m_sprBlackScreen.gameObject.SetActive(true);
        }
        else
        if ( ani == TimeAnimation.Ani.EndHide )
        {
            // Switched off only once hiding has ended, so the fade-out plays out before the sprite
            // disappears.
            m_sprBlackScreen.gameObject.SetActive(false);
        }
    }

    void Awake()
    {
        
    }

    void Start()
    {    
        // Init runs before the table exists; this is fine, because SetLessonUIState only stores
        // the enum and does not dispatch.
        Init();

        // Every state that SetLessonUIState can receive needs an entry below; the array is sized
        // by Max, so an unassigned state leaves a null slot.
        m_delTutorialUIFunc = new TutorialUIFunc[(int)TUTORIAL_UI_STATE.Max];

        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.Idle]            = UpdateIdle;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.Reset]           = UpdateReset;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.Start]           = UpdateStart;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.CastingComplete] = UpdateCastingComplete;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.HitGage]         = UpdateHitGage;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.Casting]         = UpdateCasting;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.Reeling]         = UpdateReeling;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.ReelingOK]       = UpdateReelingOK;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.EnterShop]       = UpdateEnterShop;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.SelectItem]      = UpdateSelectItem;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.ItemDetail]      = UpdateItemDetail;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.ItemPopup]       = UpdateItemPopup;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.CloseShop]       = UpdateCloseShop;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.PauseFighting]   = UpdatePauseFighting;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.Fighting]        = UpdateFighting;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.PerfectCasting]  = UpdatePerfectCasting;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.TensionWarning]  = UpdateTensionWarning;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.DirJump]         = UpdateDirJump;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.DirJumpOK]       = UpdateDirJumpOK;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.StunGage]        = UpdateStunGage;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.InputStun]       = UpdateInputStun;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.StunOK]          = UpdateStunOK;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.Boost]           = UpdateBoost;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.BoostOK]         = UpdateBoostOK;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.ShowReelButton]  = UpdateShowReelButton;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.HideReelButton]  = UpdateHideReelButton;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.SafeTension]     = UpdateSafeTension;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.ShowBlackScreen] = UpdateShowBlackScreen;
        m_delTutorialUIFunc[(int)TUTORIAL_UI_STATE.HideBlackScreen] = UpdateHideBlackScreen;
    }

    void Update()
    {
        // The tutorial UI does nothing outside the in-game scene, and the state is kept until the
        // game scene is back.
        if(!UISceneManager.IsInGame)
            return;

        if ( m_aniTutFishInfo != null )
        {
            // The fish-info blink advances before the state handler, so a handler that runs in the
            // same frame sees the updated alpha.
            m_aniTutFishInfo.Update();
        }

        // Exactly one handler runs per frame; because most handlers set Idle, their work happens
        // on a single frame after the state change.
        m_delTutorialUIFunc[(int)m_eTutorialUIState].Invoke();
    }


    void Init()
    {
        // HideJust puts the black screen into its hidden state at once, with no fade.
        m_aniBlack = new TimeAnimation( 0.3f, DelegateAniBlack );
        m_aniBlack.HideJust();

        // While the lesson is unfinished, the object stays active and device tilt input is turned
        // off. Once it is finished, the object is deactivated, so Unity stops calling Update until
        // UpdateTutorialUIState switches it back on.
        if ( !UserInfo.LessonEnd )
        {
            m_sprBlackScreen.gameObject.SetActive(true);

            gameObject.SetActive(true);

            OptionInfo.ChangeDeviceAccel(false);
        }
        else
        {
            gameObject.SetActive(false);

            SetLessonUIState(TUTORIAL_UI_STATE.Idle);
        }

        m_InGameProc = InGameProc.Instance;
        // Registers this controller with the singleton so game code, and the dialog callback in
        // PlayFishInfoAnimation, can reach it through m_LessonCtrl.
        m_InGameProc.m_LessonCtrl = this;
    }

    /// <summary>
    /// Loads a prefab by name from Resources under UI/Common and instantiates it under the parent
    /// of IViewScene. Its local position and scale are reset, and callers reparent and position it
    /// afterwards.
    /// </summary>
    Transform LoadArrow( string arrow )
    {

        if (DebugSwitch.LessonLog) Debug.Log("LoadArrow..:" + arrow);

        Object pref = Resources.Load("UI/Common/" + arrow);

        if (pref == null && DebugSwitch.LessonLog)
        {
            Debug.LogError("feb_arrow_01 load error");
        }

        GameObject go = Object.Instantiate(pref) as GameObject;
        go.transform.parent = UISceneManager.IViewScene.parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        return go.transform;
    }

    /// <summary>
    /// Does nothing when no red arrow exists. Clearing both fields makes the next InitLessonArrow1
    /// load a new instance.
    /// </summary>
    void DestroyArrow1()
    {
        if ( m_tmArrow1 != null )
        {
            DestroyImmediate(m_tmArrow1.gameObject);
            m_tmArrow1 = null;
            m_aniArrow1 = null;
        }
    }

    /// <summary>
    /// The same for the blue arrow. DestroyImmediate removes it in the same frame, before any later
    /// InitLessonArrow2 call.
    /// </summary>
    void DestroyArrow2()
    {
        if ( m_tmArrow2 != null )
        {
            DestroyImmediate(m_tmArrow2.gameObject);
            m_tmArrow2 = null;
            m_aniArrow2 = null;
        }
    }

    public void DestroyArrow()
    {
        DestroyArrow1();
        DestroyArrow2();
    }

    /// <summary>
    /// Remembers the last lesson that was seen, only so a change of lesson can be logged once.
    /// </summary>
    UserInfo.LessonInGame m_eLastLesson = UserInfo.LessonInGame.LessonCasting;

    /// <summary>
    /// Public entry point that turns the current UserInfo lesson into a UI state. It first
    /// reactivates the object, which Init may have switched off, so that Update dispatches again.
    /// For LessonEnd the current UI state is left as it is.
    /// </summary>
    public void UpdateTutorialUIState()
    {
        if ( !gameObject.activeSelf )
            gameObject.SetActive( true );

        if ( m_eLastLesson != UserInfo.eCurrLesson_InGame )
        {
            m_eLastLesson = UserInfo.eCurrLesson_InGame;
            
            if (DebugSwitch.LessonLog) Debug.Log("InGame Tut Running." + m_eLastLesson);
        }

        if ( m_tmInGamePanel_Reel == null )
            m_tmInGamePanel_Reel = UI_InGame.Instance.m_mainCtrl.m_sprReelIcon.transform;

        switch( UserInfo.eCurrLesson_InGame )
        {
        case UserInfo.LessonInGame.LessonCasting:
            UpdateCastingTutorialUIState();
            break;
        case UserInfo.LessonInGame.LessonReeling:
            UpdateReelingTutorialUIState();
            break;
        case UserInfo.LessonInGame.LessonPowerZone:
            UpdatePowerZoneTutorialUIState();
            break;
        case UserInfo.LessonInGame.LessonStun:
            UpdateStunTutorialUIState();
            break;
        case UserInfo.LessonInGame.LessonEnd:
            break;
        default:
            if (DebugSwitch.LessonLog) Debug.LogError("Not found state : " + UserInfo.eCurrLesson_InGame);
            break;
        }
    }

    /// <summary>
    /// Only the Casting sub-state shows the casting prompt; Complete and any other sub-state clear
    /// the overlays through Reset.
    /// </summary>
    void UpdateCastingTutorialUIState() 
    {
        if (DebugSwitch.LessonLog) Debug.Log("UpdateCastingTutorial : " + UserInfo.eCurrLesson_InGameCasting);

        if ( UserInfo.eCurrLesson_InGameCasting == UserInfo.LessonInGameCasting.Casting )
            SetLessonUIState(TUTORIAL_UI_STATE.Casting);
        else
        if ( UserInfo.eCurrLesson_InGameCasting == UserInfo.LessonInGameCasting.Complete )
            SetLessonUIState(TUTORIAL_UI_STATE.Reset);
        else
            SetLessonUIState(TUTORIAL_UI_STATE.Reset);
    }

    /// <summary>
    /// Both reel-press sub-states share the Reeling handler, which reads the sub-state again to
    /// decide where the arrows go. The same holds for both tension sub-states and TensionWarning.
    /// </summary>
    void UpdateReelingTutorialUIState()
    {
        switch( UserInfo.eCurrLesson_InGameReeling )
        {
        case UserInfo.LessonInGameReeling.Summary:
            SetLessonUIState(TUTORIAL_UI_STATE.HideReelButton);
            break;
        case UserInfo.LessonInGameReeling.ReelPressOn:
        case UserInfo.LessonInGameReeling.ReelPressOff:
            SetLessonUIState(TUTORIAL_UI_STATE.Reeling);
            break;
        case UserInfo.LessonInGameReeling.Start:
            SetLessonUIState(TUTORIAL_UI_STATE.Start);
            break;
        case UserInfo.LessonInGameReeling.Fighting:
            SetLessonUIState(TUTORIAL_UI_STATE.Fighting);
            break;
        case UserInfo.LessonInGameReeling.HighTension:
        case UserInfo.LessonInGameReeling.LowTension:
            SetLessonUIState(TUTORIAL_UI_STATE.TensionWarning);
            break;
        case UserInfo.LessonInGameReeling.Complete:
            SetLessonUIState(TUTORIAL_UI_STATE.Reset);
            break;
        default:
            SetLessonUIState(TUTORIAL_UI_STATE.Reset);
            break;
        }
    }

    /// <summary>
    /// Unlike the other mappers, the Casting branch places the blue arrow here, 278 units above the
    /// reel icon, and then sets Idle. Find removes that arrow before the fight starts.
    /// </summary>
    void UpdatePowerZoneTutorialUIState()
    {
        UserInfo.LessonInGamePowerZone iPowerZoneState = UserInfo.eCurrLesson_InGamePowerZone;
        if (DebugSwitch.LessonLog) Debug.Log("UserInfo.LessonInGamePowerZone:" + iPowerZoneState);

        if ( iPowerZoneState == UserInfo.LessonInGamePowerZone.Summary )
            SetLessonUIState(TUTORIAL_UI_STATE.Start);
        else
        if ( iPowerZoneState == UserInfo.LessonInGamePowerZone.Casting )
        {
            InitLessonArrow2( 0f, new Vector3( 0, 278f, 0f ), m_InGameProc.m_uiInGamePanel.m_sprReelIcon.transform  );
            SetLessonUIState(TUTORIAL_UI_STATE.Idle);
        }
        else
        if ( iPowerZoneState == UserInfo.LessonInGamePowerZone.Find )
        {
            if (DebugSwitch.LessonLog) Debug.Log("Power Find: Destroy Arrow2");

            DestroyArrow2();
            SetLessonUIState(TUTORIAL_UI_STATE.Fighting);
        }
        else
        if ( iPowerZoneState == UserInfo.LessonInGamePowerZone.PreExPowerZone1 ||
             iPowerZoneState == UserInfo.LessonInGamePowerZone.PreExPowerZone2 )
            SetLessonUIState(TUTORIAL_UI_STATE.Reeling);
        else
        {
            SetLessonUIState(TUTORIAL_UI_STATE.Reset);
        }
    }

    /// <summary>
    /// Stun sub-states fall into four groups: reeling prompts, clearing, a forced safe tension when
    /// the stun gauge is ready, and the reel button for using the stun. Complete reuses
    /// CastingComplete, which removes the blue arrow.
    /// </summary>
    void UpdateStunTutorialUIState()
    {
        switch( UserInfo.eCurrLesson_InGameStun )
        {
        case UserInfo.LessonInGameStun.InduceCombo:
        case UserInfo.LessonInGameStun.FirstCombo:
        case UserInfo.LessonInGameStun.PreRealFighting:
        case UserInfo.LessonInGameStun.Reeling:
            SetLessonUIState(TUTORIAL_UI_STATE.Reeling);
            break;
        case UserInfo.LessonInGameStun.Combo:
        case UserInfo.LessonInGameStun.RealFighting:
        case UserInfo.LessonInGameStun.ReelingOK:
            SetLessonUIState(TUTORIAL_UI_STATE.Reset);
            break;
        case UserInfo.LessonInGameStun.StunGageReady:
            SetLessonUIState(TUTORIAL_UI_STATE.SafeTension);
            break;
        case UserInfo.LessonInGameStun.Use:
            SetLessonUIState(TUTORIAL_UI_STATE.InputStun);
            break;
        case UserInfo.LessonInGameStun.Complete:
            SetLessonUIState(TUTORIAL_UI_STATE.CastingComplete);
            break;
        default:
            SetLessonUIState(TUTORIAL_UI_STATE.Reset);
            break;
        }
    }

    /// <summary>
    /// Only records the state; the matching handler runs on the next Update of an active object.
    /// </summary>
    public void SetLessonUIState( TUTORIAL_UI_STATE eState )
    {
        m_eTutorialUIState = eState;
    }

    public void InitLessonArrow1( float fRot, Vector3 vStartPos )
    {
        InitLessonArrow1(fRot,vStartPos,null);
    }

    /// <summary>
    /// Creates the red arrow on the first use and reuses it afterwards. A null tmParent keeps the
    /// current parent, which is the LoadArrow parent or the parent from an earlier call.
    /// </summary>
    public void InitLessonArrow1( float fRot, Vector3 vStartPos, Transform tmParent )
    {
        if ( m_tmArrow1 == null )
        {
            m_tmArrow1 = LoadArrow( "ArrowRed" );
            m_aniArrow1 = m_tmArrow1.gameObject.GetComponentInChildren<Animation>();
        }

        Quaternion rt = Quaternion.identity;
        rt.eulerAngles = new Vector3( 0f, 0f, fRot );

        // The arrow is switched off while it is reparented and on again afterwards, so it starts
        // active under its new parent before its animation plays.
        m_tmArrow1.gameObject.SetActive(false);
        if ( tmParent != null )
            m_tmArrow1.parent = tmParent;
        m_tmArrow1.gameObject.SetActive(true);
        m_tmArrow1.localScale = Vector3.one;
        // The world rotation is set about Z, not the local rotation, so 180 turns the arrow upside
        // down whatever the parent's rotation is.
        m_tmArrow1.rotation = rt;
        // The position is relative to the parent just set; for example, (212, -60) on the tension
        // bar sits to the right of the bar.
        m_tmArrow1.localPosition = vStartPos;

        m_aniArrow1.Play();
    }

    public void InitLessonArrow2( float fRot, Vector3 vStartPos )
    {
        InitLessonArrow2(fRot,vStartPos,null);
    }

    /// <summary>
    /// Works like InitLessonArrow1 for the blue arrow, but reparents without toggling the object
    /// active.
    /// </summary>
    public void InitLessonArrow2( float fRot, Vector3 vStartPos, Transform tmParent )
    {
        if ( m_tmArrow2 == null )
        {
            m_tmArrow2 = LoadArrow( "ArrowBlue" );
            m_aniArrow2 = m_tmArrow2.gameObject.GetComponentInChildren<Animation>();
        }

        if ( tmParent != null )
            m_tmArrow2.parent = tmParent;
        Quaternion rt = Quaternion.identity;
        rt.eulerAngles = new Vector3( 0f, 0f, fRot );
        m_tmArrow2.localScale = Vector3.one;
        m_tmArrow2.rotation = rt;
        m_tmArrow2.localPosition = vStartPos;

        m_aniArrow2.Play();
    }

    void UpdateIdle()
    {

    }

    /// <summary>
    /// Removes both arrows, hides the black screen at once and restores the reel button's position
    /// and effect, returning the tutorial overlays to a neutral look.
    /// </summary>
    void UpdateReset()
    {
        DestroyArrow1();
        DestroyArrow2();
        m_aniBlack.HideJust();

        m_InGameProc.m_uiInGamePanel.ResetReelButtonPos();
        m_InGameProc.m_uiInGamePanel.ActiveReelEffect(false);

        SetLessonUIState(TUTORIAL_UI_STATE.Idle); 
    }

    void UpdateStart()
    {
        DestroyArrow1();
        m_InGameProc.m_uiInGamePanel.ResetReelButtonPos();
        m_InGameProc.m_InGameTension.ResetTensionPosInTutorial();

        // ShowReelButtonInTutorial decides when this callback runs; the callback places the blue
        // arrow 170 units above the reel icon.
        m_InGameProc.m_uiInGamePanel.ShowReelButtonInTutorial( () => {
            InitLessonArrow2( 0f, new Vector3( 0, 170f, 0f ), m_tmInGamePanel_Reel  );
        } );

        SetLessonUIState(TUTORIAL_UI_STATE.Idle); 
    }

    void UpdateCastingComplete()
    {
        // The blue arrow is the one that points at the reel, so it goes away together with the
        // reel effect once casting completes.
        DestroyArrow2();
        m_InGameProc.m_uiInGamePanel.ActiveReelEffect(false);

        SetLessonUIState(TUTORIAL_UI_STATE.Idle); 
    }

    void UpdateHitGage()
    {
        // The same steps as UpdateCasting: show the reel button with the blue arrow, then make the
        // button active.
        m_InGameProc.m_uiInGamePanel.ShowReelButtonInTutorial( () => {
            InitLessonArrow2( 0f, new Vector3( 0, 170f, 0f ), m_tmInGamePanel_Reel  );
        });

        m_InGameProc.m_uiInGamePanel.ActiveReelButtonInTutorial();

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }
    void UpdateCasting()
    {
        m_InGameProc.m_uiInGamePanel.ShowReelButtonInTutorial( () => {
            InitLessonArrow2( 0f, new Vector3( 0, 170f, 0f ), m_tmInGamePanel_Reel  );
        });

        m_InGameProc.m_uiInGamePanel.ActiveReelButtonInTutorial();

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateReeling()
    {
        // The empty callback shows the button without adding an arrow; the arrows are placed
        // below, depending on the lesson.
        m_InGameProc.m_uiInGamePanel.ShowReelButtonInTutorial( () => { } );

        switch (UserInfo.eCurrLesson_InGame)
        {
        case UserInfo.LessonInGame.LessonReeling:

            // Arrows are placed when the sub-state is ReelPressOff or the reel button is not held.
            // For ReelPressOn with the button held, nothing changes.
            if (UserInfo.eCurrLesson_InGameReeling == UserInfo.LessonInGameReeling.ReelPressOff || 
                !m_InGameProc.m_uiInGamePanel.m_bReelBtnDn)
            {
                if (UserInfo.eCurrLesson_InGameReeling == UserInfo.LessonInGameReeling.ReelPressOn)
                {
                    // For ReelPressOn the red arrow points down at the right side of the tension
                    // bar, at x 212; for ReelPressOff it points at the left side, at x -90. Both
                    // cases put the blue arrow over the reel.
                    InitLessonArrow1(180, new Vector3(212, -60, 0), m_InGameProc.m_InGameTension.m_barTension.transform);
                    InitLessonArrow2(0, new Vector3(0, 170, 0), m_tmInGamePanel_Reel);
                }
                else
                    if (UserInfo.eCurrLesson_InGameReeling == UserInfo.LessonInGameReeling.ReelPressOff)
                {
                    InitLessonArrow1(180, new Vector3(-90, -60, 0), m_InGameProc.m_InGameTension.m_barTension.transform);
                    InitLessonArrow2(0, new Vector3(0, 170, 0), m_tmInGamePanel_Reel);
                }
                else
                {
                    // For any other reeling sub-state with the button released, only the red arrow
                    // is removed and the blue one stays.
                    DestroyArrow1();
                }
            }
            break;

        case UserInfo.LessonInGame.LessonPowerZone:
        case UserInfo.LessonInGame.LessonStun:
            // The z value of 1 differs from the 0 used elsewhere for the same spot above the reel.
            InitLessonArrow2( 0f, new Vector3( 0f, 170f, 1f ), m_tmInGamePanel_Reel );
            break;
        }
        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateReelingOK()
    {
        DestroyArrow1();
        // The red arrow removal is paired with restoring the reel button's position.
        m_InGameProc.m_uiInGamePanel.ResetReelButtonPos();

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateEnterShop()
    {
        // Sets the global input lock before the shop arrow and the equip UI appear.
        InGameData.bInputLock = true;
        m_InGameProc.InitShopArrowInTutorial();
        m_InGameProc.ActiveShopButtonInTutorial();
        m_InGameProc.SetEquipUIState( EQUIP_UI_STATE.In );

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateSelectItem()
    {
        // These shop steps have no overlay work of their own; they only return to Idle.
        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateItemDetail()
    {
        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateItemPopup()
    {
        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateCloseShop()
    {
        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void ChangeTutFightingState()
    {
        // Changes the fishing state only when it differs, so ChangeFishingState is not re-entered
        // for a state that is already active.
        if ( m_InGameProc.m_eFishingState != FISHING_STATE.TutFighting )
        {
            if (DebugSwitch.LessonLog) Debug.Log( "" + m_InGameProc.m_eFishingState.ToString() + "-> TutFighting" );
            m_InGameProc.ChangeFishingState( FISHING_STATE.TutFighting );
        }
    }

    void UpdatePauseFighting()
    {
        ChangeTutFightingState();
        // Moves the fight into its tutorial state and takes the reel button away, so the fight
        // waits while the player reads.
        m_InGameProc.m_uiInGamePanel.HideReelButtonInTutorial();

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateFighting()
    {
        DestroyArrow1();
        m_InGameProc.m_uiInGamePanel.ShowReelButtonInTutorial( () => { } );
        m_InGameProc.m_uiInGamePanel.ResetReelButtonPos();
        m_InGameProc.m_InGameTension.ResetTensionPosInTutorial();

        // The tension warning is forced to Safe before the tutorial fight starts, so no earlier
        // warning carries over.
        m_InGameProc.m_InGameTensionWarning.SetTensionWarningState( TENSION_WARNING_STATE.Safe );

        ChangeTutFightingState();
        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdatePerfectCasting()
    {
        // Clears any dimming at once before the red arrow appears 40 units below the reel icon.
        m_aniBlack.HideJust();

        InitLessonArrow1( 0f, new Vector3( 0, -40f, 1f ), m_tmInGamePanel_Reel );

        m_InGameProc.m_uiInGamePanel.ShowReelButtonInTutorial( () => { } );

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateTensionWarning()
    {
        bool bUpdateHighTension = false;
        bool bUpdateLowTension  = false;

        UserInfo.LessonInGame eLessonInGame = UserInfo.eCurrLesson_InGame;

        // Only LessonReeling sets a flag. In LessonPowerZone and the other lessons no arrow is
        // placed, but the fight still moves to TutFighting.
        switch( eLessonInGame )
        {
        case UserInfo.LessonInGame.LessonReeling:
            switch( UserInfo.eCurrLesson_InGameReeling )
            {
            case UserInfo.LessonInGameReeling.HighTension:
                bUpdateHighTension = true;
                break;
            case UserInfo.LessonInGameReeling.LowTension:
                bUpdateLowTension = true;
                break;
            }
            break;
        case UserInfo.LessonInGame.LessonPowerZone:
            break;
        }

        if ( bUpdateHighTension )
        {
            // High tension points the red arrow at the right part of the tension bar, at x 216;
            // low tension points it at the left part, at x -200. The blue arrow goes over the reel
            // in both cases.
            InitLessonArrow1( 180, new Vector3( 216f, -60f, 0f ), m_InGameProc.m_InGameTension.m_barTension.transform );
            InitLessonArrow2( 0f, new Vector3( 0, 170f, 0f ), m_InGameProc.m_uiInGamePanel.m_sprReelIcon.transform  );

            if (DebugSwitch.LessonLog) Debug.Log("箭头文本框切换到右上角: 提示松开卷线轮");
        }
        
        if ( bUpdateLowTension )
        {
            InitLessonArrow1( 180, new Vector3( -200f, -60f, 0f ), m_InGameProc.m_InGameTension.m_barTension.transform );
            InitLessonArrow2( 0f, new Vector3( 0, 170f, 0f ), m_InGameProc.m_uiInGamePanel.m_sprReelIcon.transform  );

            if (DebugSwitch.LessonLog) Debug.Log("箭头文本框切换到左上角: 提示按住卷线轮");
        }

        ChangeTutFightingState();

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    /// <summary>
    /// Neither of these sets Idle, so while one of them is the current state, Update calls it every
    /// frame with no effect.
    /// </summary>
    void UpdateDirJump()
    {
    }
    
    void UpdateDirJumpOK()
    {
    }

    void UpdateStunGage()
    {
        // Points the red arrow at the tension widget and pauses both the fish and the rod.
        // UpdateStunOK resumes both of them.
        InitLessonArrow1( 180f, new Vector3( 51f, 73f, 1f ), m_InGameProc.m_InGameTension.transform );
        m_InGameProc.m_FishObject.Pause();
        m_InGameProc.m_RodObject.Pause();
        m_InGameProc.m_InGameTension.ActiveTensionPosInTutorial();

        m_InGameProc.m_uiInGamePanel.HideReelButtonInTutorial();
        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateInputStun()
    {
        // The red arrow that UpdateStunGage placed is removed when the reel button returns for
        // using the stun.
        DestroyArrow1();

        m_InGameProc.m_uiInGamePanel.ShowReelButtonInTutorial( () => { } );

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }
    void UpdateStunOK()
    {
        DestroyArrow1();
        // Undoes the pause from UpdateStunGage; the fight only continues after this step.
        m_InGameProc.m_FishObject.Resume();
        m_InGameProc.m_RodObject.Resume();

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateBoost()
    {
        // Uses the same arrow spot as UpdatePerfectCasting, below the reel icon, and then makes
        // the reel button active.
        InitLessonArrow1( 0f, new Vector3( 0, -40f, 1f ), m_tmInGamePanel_Reel );
        m_InGameProc.m_uiInGamePanel.ActiveReelButtonInTutorial();
        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }
    void UpdateBoostOK()
    {
        DestroyArrow1();
        m_InGameProc.m_uiInGamePanel.ActiveReelButtonInTutorial();
        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateShowReelButton()
    {
        m_InGameProc.m_uiInGamePanel.ShowReelButtonInTutorial( () => { } );
        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateHideReelButton()
    {
        DestroyArrow1();
        DestroyArrow2();

        // Also hides the shared arrow text box, so neither arrow nor its caption stays on screen
        // while the reel button is hidden.
        Lesson_ArrowText.Instance.Hide();
        m_InGameProc.m_uiInGamePanel.HideReelButtonInTutorial();

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateSafeTension()
    {
        // The gauge and the ratio are kept in step: with a tension quantity of 200, the gauge
        // becomes 100 and the ratio 0.5, and the bar is redrawn from that ratio.
        EquipInfo.m_fCurrTensionGage = EquipInfo.m_fTensionQuantity * 0.5f;
        EquipInfo.m_fCurrTensionRatio = 0.5f;
        m_InGameProc.m_InGameTension.SetTension( EquipInfo.m_fCurrTensionRatio );

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateShowBlackScreen()
    {
        // The peak is set before Show so that the first callback already uses 0.8.
        m_fBlackScreenAlpha = 0.8f;
        m_aniBlack.Show( true );

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    void UpdateHideBlackScreen()
    {
        // Fades out with whatever peak was last set; DelegateAniBlack switches the sprite off at
        // EndHide.
        m_aniBlack.Show( false );

        SetLessonUIState(TUTORIAL_UI_STATE.Idle);
    }

    public void PlayTutPowerGageEffect()
    {
    }

    public void PlayDefaultFishInfoAnimation()
    {
    }

    /// <summary>
    /// Installs a one-shot handler on the fishing info. When the handler fires, it blinks the given
    /// fish-info sprite and then moves the power-zone or stun lesson on, depending on which
    /// sub-state is current. A second call while a blink runs is ignored by the first check.
    /// </summary>
    public void PlayFishInfoAnimation()
    {
        m_InGameProc.m_InGameFishingInfo.m_delChangeTutFishStateUI = ( (FIGHTING_LOOPSTATE eState, UISprite fishInfo ) => {
            if ( m_aniTutFishInfo != null ) 
                return;

            // The NPC dialog is sent out as soon as the blink starts.
            m_InGameProc.m_npcDialog.Out();

            m_aniTutFishInfo = new LoopAnimation( 0.5f );

            // In PostFind the reel button stays visible; in every other sub-state it is hidden
            // during the blink.
            if ( UserInfo.eCurrLesson_InGamePowerZone != UserInfo.LessonInGamePowerZone.PostFind )
                m_InGameProc.m_uiInGamePanel.HideReelButtonInTutorial();

            m_aniTutFishInfo.Play();

            // The lambda captures these locals, so they persist across ticks: iCnt counts
            // full-opacity peaks, and bAlphaUp holds the direction.
            int iCnt = 0;
            bool bAlphaUp = false;
            Color c = fishInfo.color;

            m_aniTutFishInfo.SetAni( (float fV) => {
                // After three peaks the blink ends. Starting from opaque, alpha falls 2 per second
                // to 0 in about 0.5 s and rises back in about 0.5 s, so three peaks take about 3
                // s.
                if ( iCnt == 3 )
                {
                    // Clearing the delegate makes the blink play only once for each
                    // PlayFishInfoAnimation call.
                    m_InGameProc.m_InGameFishingInfo.m_delChangeTutFishStateUI = null;

                    // Final.
                    c.a = 1f;
                    fishInfo.color = c;
                    m_aniTutFishInfo.Stop();
                    // Nulling the field stops Update from ticking the blink and lets a later call
                    // start a new one.
                    m_aniTutFishInfo = null;

                    // In PostFind, the step moves to Summary, the lesson dialog is shown, and the
                    // real setup waits until the dialog hides.
                    if ( UserInfo.eCurrLesson_InGamePowerZone == UserInfo.LessonInGamePowerZone.PostFind )
                    {
                        UserInfo.eCurrLesson_InGamePowerZone = UserInfo.LessonInGamePowerZone.Summary;
                        m_InGameProc.m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);

                        m_InGameProc.m_npcDialog.m_delHide = () => {
                            // The hide callback clears itself, so it runs only once.
                            m_InGameProc.m_npcDialog.m_delHide = null;

                            m_InGameProc.m_LessonCtrl.SetLessonUIState(TUTORIAL_UI_STATE.ShowReelButton);
                            UserInfo.eCurrLesson_InGamePowerZone = UserInfo.LessonInGamePowerZone.ExPowerZone;
                            // Starts the power-zone exercise at 40 percent tension and ends at
                            // PostSummary. Stun damage, the line-break flag and the over-tension
                            // count are reset, so earlier mistakes do not count.
                            EquipInfo.m_fCurrTensionGage = EquipInfo.m_fTensionQuantity * 0.4f;
                            EquipInfo.m_fCurrTensionRatio = 0.4f;
                            m_InGameProc.m_InGameTension.SetTension( EquipInfo.m_fCurrTensionRatio );
                            UserInfo.eCurrLesson_InGamePowerZone = UserInfo.LessonInGamePowerZone.PostSummary;
                            m_InGameProc.SetTutStunDamage( 0f );
                            FightingInfo.m_bEscapeLineBreak = false;

                            FightingInfo.m_iOverTensionCnt = 0;
                        };
                    }
                    else
                    if ( UserInfo.eCurrLesson_InGamePowerZone == UserInfo.LessonInGamePowerZone.ExPowerZone )
                    {
                        // In ExPowerZone only the fight counters are reset; no dialog is shown.
                        m_InGameProc.SetTutStunDamage( 0f );
                        FightingInfo.m_bEscapeLineBreak = false;

                        FightingInfo.m_iOverTensionCnt = 0;
                    }
                    else
                    if ( UserInfo.eCurrLesson_InGameStun == UserInfo.LessonInGameStun.Use )
                    {
                        // In the stun Use step, the fish paused by UpdateStunGage resumes, the
                        // lesson moves to Reeling and the dialog is shown.
                        m_InGameProc.m_FishObject.Resume();
                        UserInfo.eCurrLesson_InGameStun = UserInfo.LessonInGameStun.Reeling;

                        m_InGameProc.m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);
                    }
                    return;
                }

                // The sprite color is read again on each tick, and a step of 2 alpha per second is
                // applied in the current direction.
                c = fishInfo.color;
                if ( bAlphaUp )
                    c.a += Time.deltaTime * 2f;
                else
                    c.a -= Time.deltaTime * 2f;
                
                // Reaching full opacity counts one peak and turns the fade back down; reaching 0
                // turns it up. Both ends are clamped.
                if ( c.a >= 1f )
                {
                    iCnt++;
                    c.a = 1f;
                    bAlphaUp = false;
                }
                else
                if ( c.a <= 0f )
                {
                    c.a = 0f;
                    bAlphaUp = true;
                }

                fishInfo.color = c;
            } );
        });
    }
}
