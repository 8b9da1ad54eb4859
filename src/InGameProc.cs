/*
 * The fishing scene's procedure and the hub its code reaches through Singleton<InGameProc>
 * or InGameProc.Instance (the same object). SceneMgr_InGame runs it through SceneProcedure:
 * Enter takes the scene's objects from the "Fishing" level (found by name, see the fields) and
 * from UI_InGame; the first Execute, when every object of the level has started, starts the
 * day/night cycle, loads the map's house into the map (MapLoader), the equipped gear and the
 * scene's sound while the loading screen shows the progress, and then begins fishing: in the
 * tutorial with TutReadyState, after it with the map's first-entry story (View_DialogCtrl),
 * which ends in Ready. Each Execute runs the fishing state machine (the states cast, fight,
 * land and break the line; the reel button's presses reach the fight through Reel). The fishing
 * states, the lessons and the popups call its methods to set the scene's objects and UI.
 */
using UnityEngine;

public class InGameProc : FSMState<SceneProcedure>
{
    public static InGameProc Instance
    {
        get { return Singleton<InGameProc>.Instance; }
    }

    // Level objects, by name: "Sky" (Renderer), "MainLight" (Light), "WaterSurface" (MeshFilter,
    // Renderer, SpriteTexObject), "FarObject" (children with Renderers), "1stLandingLight" and
    // "2ndLandingLight" (Lights), "Map", "Fish" (FishObject).
    public Transform            m_tmSky;
    public Transform            m_tmMainLight;
    public Transform            m_tmWaterSurface;
    public Transform            m_tmFarObject;
    public Transform            m_tm1stLandingLight;
    public Transform            m_tm2ndLandingLight;
    public GameObject           m_objMap;
    public GameObject           m_objFish;
    public SpriteTexObject      m_SpriteTexObject;

    // Level objects with their components, by name: "DayNightCycle", "SoundObject", "Weather",
    // "Rod", "Lure", "FishLine", "MainCamera".
    public DayNightCycle        m_DayNightCycle;
    public SoundObject          m_SoundObject;
    public WeatherObject        m_WeatherObject;
    public RodObject            m_RodObject;
    public LureObject           m_LureObject;
    public FishLineObject       m_FishLineObject;
    public MainCamObject        m_MainCamObject;
    public FishObject           m_FishObject;

    // From UI_InGame.
    public UI_InGame_MainCtrl   m_uiInGamePanel;
    public InGameTension        m_InGameTension;
    public InGameTensionWarning m_InGameTensionWarning;
    public TwinkleObject        m_TwinkleObject;
    public InGameFishingInfo    m_InGameFishingInfo;

    public ViewTiny_Dialog      m_npcDialog;
    public LessonCtrl           m_LessonCtrl;

    public FISHING_STATE        m_eFishingState = FISHING_STATE.Init;

    public FightingMessage      m_FightingMessage;

    FishingManager              m_FishingManager = new FishingManager();
    TutReadyState               m_TutReadyState = new TutReadyState();
    CastingState                m_CastingState = new CastingState();
    FightingState               m_FightingState = new FightingState();
    LandingState                m_LandingState = new LandingState();
    LineBreakingState           m_LineBreakingState = new LineBreakingState();
    FSMState<FishingState>      m_CurrFishingState = null;
    bool                        m_bStarted = false;

    // Stun gauge, 0..100.
    float                       m_fStunDamage = 0f;

    public override void Enter(SceneProcedure SceneProc)
    {
        m_tmSky = GameObject.Find("Sky").transform;
        m_tmMainLight = GameObject.Find("MainLight").transform;
        m_tmWaterSurface = GameObject.Find("WaterSurface").transform;
        m_tmFarObject = GameObject.Find("FarObject").transform;
        m_tm1stLandingLight = GameObject.Find("1stLandingLight").transform;
        m_tm2ndLandingLight = GameObject.Find("2ndLandingLight").transform;
        m_objMap = GameObject.Find("Map");
        m_objFish = GameObject.Find("Fish");
        m_SpriteTexObject = m_tmWaterSurface.GetComponent<SpriteTexObject>();

        m_DayNightCycle = GameObject.Find("DayNightCycle").GetComponent<DayNightCycle>();
        m_SoundObject = GameObject.Find("SoundObject").GetComponent<SoundObject>();
        m_WeatherObject = GameObject.Find("Weather").GetComponent<WeatherObject>();
        m_RodObject = GameObject.Find("Rod").GetComponent<RodObject>();
        m_LureObject = GameObject.Find("Lure").GetComponent<LureObject>();
        m_FishLineObject = GameObject.Find("FishLine").GetComponent<FishLineObject>();
        m_MainCamObject = GameObject.Find("MainCamera").GetComponent<MainCamObject>();
        m_FishObject = m_objFish.GetComponent<FishObject>();

        UI_InGame uiInGame = UI_InGame.Instance;
        m_uiInGamePanel = uiInGame.m_mainCtrl;
        m_InGameTension = uiInGame.m_InGameTension;
        m_InGameTensionWarning = uiInGame.m_InGameTensionWarning;
        m_TwinkleObject = uiInGame.m_TwinkleObject;
        m_InGameFishingInfo = uiInGame.m_InGameFishingInfo;
        m_FightingMessage = uiInGame.m_FightingMessage;

        m_bStarted = false;
    }

    public override void Execute(SceneProcedure SceneProc)
    {
        if (!m_bStarted)
        {
            m_bStarted = true;
            StartFishing();
        }

        m_FishingManager.Update();
    }

    public override void Exit(SceneProcedure SceneProc)
    {
        m_FishingManager.ChangeState(null);
        m_CurrFishingState = null;

        m_eFishingState = FISHING_STATE.Init;
        FishingManager.eFishingState = FISHING_STATE.Init;
    }

    // The scene's loading: the main screen's music stops; the loading screen (View_Loading) is half
    // full once the scene's objects are set up, and full, which ends it, when the sound has loaded;
    // then fishing begins.
    void StartFishing()
    {
        SoundManager.Instance.StopBGM();
        m_DayNightCycle.InitDayNightCycle(true);
        MapLoader.LoadMap(MapInfo.currentMap.m_strID, (MapLoaderResult result) => {
            result.goMap.transform.parent = m_objMap.transform;
        });

        EquipUtil.SetEquipInfo();
        LoadRod();
        LoadReel();
        LoadLure();
        ChangeFishLine();

        View_Loading.Instance.ValueTo(0.5f);

        m_SoundObject.Init(SCENE_PROC.InGame, (bool bResult) => {
            View_Loading.Instance.ValueTo(1f);
            BeginFishing();
        });
    }

    void BeginFishing()
    {
        m_FishingManager.Init();

        if (!UserInfo.LessonEnd)
        {
            ChangeFishingState(FISHING_STATE.TutReady);
        }
        else
        {
            ChangeFishingState(FISHING_STATE.FirstReady);
            View_DialogCtrl.Instance.ShowDialog_FirstStage();
        }
    }

    /// <summary>
    /// Ready and TutReady run TutReadyState, the ready state the game has (its lesson part stops
    /// once the lessons end; after them Ready also readies the reel button to cast), with an
    /// empty stun gauge. Casting and Waiting run CastingState; Hooking, Fighting, TutFighting and
    /// Retry run FightingState; Landing and TutLanding LandingState; LineBreaking and
    /// LineBreakingNoti LineBreakingState. A state that runs the state already running is only
    /// recorded; the others have no state class: the machine leaves its state.
    /// </summary>
    public void ChangeFishingState(FISHING_STATE eState)
    {
        FSMState<FishingState> state = null;
        switch (eState)
        {
            case FISHING_STATE.Ready:
            case FISHING_STATE.TutReady:
                m_fStunDamage = 0f;
                InGameInfo.m_bStunDamaged = false;
                state = m_TutReadyState;
                break;
            case FISHING_STATE.Casting:
            case FISHING_STATE.Waiting:
                state = m_CastingState;
                break;
            case FISHING_STATE.Hooking:
            case FISHING_STATE.Fighting:
            case FISHING_STATE.TutFighting:
            case FISHING_STATE.Retry:
                state = m_FightingState;
                break;
            case FISHING_STATE.Landing:
            case FISHING_STATE.TutLanding:
                state = m_LandingState;
                break;
            case FISHING_STATE.LineBreaking:
            case FISHING_STATE.LineBreakingNoti:
                state = m_LineBreakingState;
                break;
        }

        m_eFishingState = eState;

        if (state != m_CurrFishingState || state == m_TutReadyState)
        {
            m_CurrFishingState = state;
            m_FishingManager.ChangeState(state);

            if (m_eFishingState == FISHING_STATE.Ready && UserInfo.LessonEnd)
            {
                m_uiInGamePanel.Ready();
                m_uiInGamePanel.SetState(REEL_STATE.ReadyToCast);
            }
        }
        FishingManager.eFishingState = m_eFishingState;
    }

    /// <summary>
    /// A press of the reel button while a fish is on.
    /// </summary>
    public void Reel()
    {
        if (m_CurrFishingState == m_FightingState)
        {
            m_FightingState.Reel();
        }
    }

    // ---------------- gear ----------------

    // Each Load keeps which item the scene's gear now is (FishingEquipment.m_strLast*ID).
    public void LoadRod()
    {
        ItemRodData rod = EquipInfo.currentRod;

        if (rod != null)
        {
            UserInfo.Data.m_equipment.m_strLastRodID = rod.m_strID;
        }
    }

    public void LoadReel()
    {
        ItemReelData reel = EquipInfo.currentReel;

        if (reel != null)
        {
            UserInfo.Data.m_equipment.m_strLastReelID = reel.m_strID;
        }
    }

    public void LoadLure()
    {
        ItemBaitData lure = EquipInfo.currentLure;

        if (lure != null)
        {
            UserInfo.Data.m_equipment.m_strLastLureID = lure.m_strID;
        }
    }

    public void ChangeFishLine()
    {
        ItemLineData line = EquipInfo.currentLine;

        if (line != null)
        {
            UserInfo.Data.m_equipment.m_strLastLineID = line.m_strID;
        }
    }

    public void ActiveEquipment(bool bActive)
    {
        m_RodObject.gameObject.SetActive(bActive);
        m_LureObject.gameObject.SetActive(bActive);
        m_FishLineObject.gameObject.SetActive(bActive);
    }

    // ---------------- scenery ----------------

    public void NextDayNightCycle()
    {
        m_DayNightCycle.ChangeNextState();
    }

    public void ActiveRain(bool bActive)
    {
        m_WeatherObject.ActiveRain(bActive);
    }

    public void ActiveDOF(bool bActive)
    {
        PostEffectType.bDOF = PostEffectType.bEnable && bActive;
    }

    /// <summary>
    /// Turns the water ripple on or off; with a target, the ripple rings spread from it.
    /// </summary>
    public void ActiveWaterRipple(bool bActive, Transform tmTarget)
    {
        PostEffectType.bWaterRipple = PostEffectType.bEnable && bActive;

        if (bActive && tmTarget != null)
        {
            SceneMgr_InGame.Instance.GetParicleEffManager().ShowEffect(ParticleEffType.Circlewise, tmTarget.position);
        }
    }

    // ---------------- sound ----------------

    public void PlayAmbientSound()
    {
        m_SoundObject.PlayAmbientSound();
    }

    public void StopFightingSound()
    {
        m_SoundObject.StopFightingSound();
    }

    public void PlayEffectSound(INGAME_EFFECT_SOUND eSound)
    {
        m_SoundObject.PlayEffectSound(eSound);
    }

    /// <summary>
    /// Plays the effect only where a scene sound object exists (not outside the fishing scene).
    /// </summary>
    public static void SafePlayEffectSound(INGAME_EFFECT_SOUND eSound)
    {
        if (Instance.m_SoundObject != null)
        {
            Instance.m_SoundObject.PlayEffectSound(eSound);
        }
    }

    // ---------------- UI ----------------

    public void ActiveInGamePanel(bool bActive)
    {
        m_uiInGamePanel.gameObject.SetActive(bActive);
    }

    public void ShowUI(MAIN_PANEL_CTRL eCtrl, bool bShow)
    {
        m_uiInGamePanel.m_arrGoCtrl[(int)eCtrl].SetActive(bShow);
    }

    public void SetTensionWarnState(TENSION_WARNING_STATE eState)
    {
        m_InGameTensionWarning.SetTensionWarningState(eState);
    }

    /// <summary>
    /// BringIn shows the tension panel and Dismiss hides it; Idle leaves it.
    /// </summary>
    public void SetTensionPanelState(TENSION_PANEL_STATE eState)
    {
        if (eState != TENSION_PANEL_STATE.Idle)
        {
            m_InGameTension.gameObject.SetActive(eState == TENSION_PANEL_STATE.BringIn);
        }
    }

    /// <summary>
    /// In shows the gear slots as the equipped gear is now; Out, InActive and HideAfterDismiss
    /// hide them; Nil leaves them.
    /// </summary>
    public void SetEquipUIState(EQUIP_UI_STATE eState)
    {
        if (eState != EQUIP_UI_STATE.Nil)
        {
            UI_InGame.Instance.m_goEquip.SetActive(eState == EQUIP_UI_STATE.In);
        }
        if (eState == EQUIP_UI_STATE.In)
        {
            UI_InGame.Instance.RefreshEquip();
        }
    }

    /// <summary>
    /// The NPC dialog of the lessons, made from "UI/ITiny/NPC_Dialog" the first time.
    /// </summary>
    public void InitNpcDialog()
    {
        if (m_npcDialog == null)
        {
            GameObject goDialog = Object.Instantiate(Resources.Load("UI/ITiny/NPC_Dialog")) as GameObject;
            m_npcDialog = goDialog.GetComponent<ViewTiny_Dialog>();
            m_npcDialog.SetParent((Transform)null);
        }

        m_npcDialog.Init();
    }

    /// <summary>
    /// At one of the steps given (see UserInfo.IsLessonStep), the lesson goes on to its next step
    /// and shows it; the fishing states call it at the points of the fight the steps wait for.
    /// </summary>
    public bool NextLessonStepAt(params object[] arrStep)
    {
        if (!UserInfo.IsLessonStep(arrStep))
        {
            return false;
        }

        m_npcDialog.GoNext();
        m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);
        return true;
    }

    public void InitShopArrowInTutorial()
    {
        Transform tmShop = UI_InGame.Instance.m_arrEquipItem[(int)EQUIP_UI_EVENT.TapShop].transform;

        m_LessonCtrl.InitLessonArrow1(0f, new Vector3(0f, 80f, 0f), tmShop);
    }

    /// <summary>
    /// Leaves the shop slot as the only gear slot that takes a tap.
    /// </summary>
    public void ActiveShopButtonInTutorial()
    {
        foreach (EquipItem item in UI_InGame.Instance.m_arrEquipItem)
        {
            item.m_btn.isEnabled = (item.m_evt == EQUIP_UI_EVENT.TapShop);
        }
    }

    // ---------------- stun ----------------

    /// <summary>
    /// Adds damage to the stun gauge; a full gauge stuns the fish (InGameInfo.m_bStunDamaged).
    /// </summary>
    public void SetStunDamage(float fDamage)
    {
        m_fStunDamage = Mathf.Min(m_fStunDamage + fDamage, 100f);
        m_InGameTension.m_sprStunGage.fillAmount = m_fStunDamage / 100f;

        if (m_fStunDamage >= 100f)
        {
            InGameInfo.m_bStunDamaged = true;
            m_InGameTension.SetStunDamageState(STUN_DAMAGE_STATE.Full);
        }
        else
        {
            m_InGameTension.SetStunDamageState(STUN_DAMAGE_STATE.Increase);
        }
    }

    /// <summary>
    /// The lessons set the stun gauge to a value of their own (0 empties it).
    /// </summary>
    public void SetTutStunDamage(float fDamage)
    {
        m_fStunDamage = 0f;
        InGameInfo.m_bStunDamaged = false;

        SetStunDamage(fDamage);
    }
}
