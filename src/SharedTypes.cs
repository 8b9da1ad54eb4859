/*
 * The game's shared vocabulary: enums, delegate types, interfaces and small structs that scene
 * objects, UI, payment and JSON code pass between them, with no logic of their own. Several state
 * enums start at InvalidState = -1, the value LureObject, MainCamObject and RodObject hold until a
 * fishing state first sets them. Some enums are used as array indexes or counts, where a trailing
 * MAX or max member is one past the last real value. Others are cast to and from plain ints, so
 * their numbers matter more than their names. Members with explicit values may be listed in any
 * order, since code sees the number, not the position.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Swim through Jump_high are 0 to 4, so MAX is 5, the count of animation types.
/// </summary>
public enum FISH_ANI_TYPE {
    Swim,
    Jump,
    Splash,
    Struggling,
    Jump_high,
    MAX
}
public enum FISH_DIR {
    Right,
    Left
}
public enum FISH_GOFPATICLE_TYPE {
    NONE_GODFISH,
    FIRST_GODFISH,
    SECOND_GODFISH,
    THIRD_GODFISH
}
public enum FISH_LIFTING_TYPE {
    LIFTING_READY,
    LIFTING1,
    END_LIFTING
}
/// <summary>
/// InvalidState is -1, so the real rotations are 0 to 4 and max is 5, their count.
/// </summary>
public enum FISH_ROTATE {
    InvalidState = -1,
    Go,
    Big_turn,
    Short_turn,
    U_turn_pre,
    U_turn,
    max
}
/// <summary>
/// Same shape as FISH_ROTATE: Up through Escape_post are 0 to 3 and max is 4.
/// </summary>
public enum FISH_SPEED {
    InvalidState = -1,
    Up,
    Down,
    Escape,
    Escape_post,
    max
}
/// <summary>
/// States take implicit values from Ready = 0 in listed order, so inserting a member in the middle
/// renumbers every later state.
/// </summary>
public enum FISH_STATE {
    InvalidState = -1,
    Ready,
    Idle,
    BiteLure,
    RunAway,
    PreFighting,
    Fighting,
    PreJumping,
    Jumping,
    PostJumping,
    PreLanding,
    Struggling,
    Landing,
    Lifting,
    WhiteOut,
    Hanging,
    PostHanging,
    LineBreaking,
    Teasing,
    TeasingRecursive,
    TeasingPreJump,
    TeasingJump,
    TeasingPostJump,
    Retry,
    GiveUp,
    Flee,
    PostFlee,
    NamedPreLineBreaking
}
public enum FISH_SWIM {
    Small,
    Normal,
    Big
}
public enum FISH_TYPE {
    Angle,
    Middle,
    Long,
    Big
}
/// <summary>
/// Implicit values from FishPatches = 0; stDownFile and stFileName carry one of these as emType.
/// </summary>
public enum FileType {
    FishPatches,
    FishTexture,
    FileList,
    FileListMD5,
    IsFileDownFinish,
    APK
}
delegate void FireWorksFunc();
/// <summary>
/// Values are explicit, so the descending listing does not change them: Enable 0, Disable 1,
/// Complete 2, and None -1 for no state.
/// </summary>
public enum FishBookRewardUIState {
    Complete = 2,
    Disable = 1,
    Enable = 0,
    None = -1
}
public enum FishBookState {
    Collecting,
    PreRewardComplete,
    RewardComplete,
}
public enum FishStampType {
    Nil,
    FishReward_New,
    FishReward_NewRecord,
    FishReward_Special,
    FishReward_Big,
    FishReward_Boss,
}
public enum FishState {
    Green,
    Orange,
    RedAway,
    Jump,
    Tired
}
/// <summary>
/// Turn is 0 and Open through Shine are 1 to 3, so EFFECT_SOUND_MAX = 4 counts the sounds and
/// Invalid = -1 lies outside that range.
/// </summary>
public enum GACHA_EFFECT_SOUND {
    EFFECT_SOUND_MAX = 4,
    Invalid = -1,
    Open = 1,
    ShakeBox = 2,
    Shine = 3,
    Turn = 0
}
public enum GAME_MISSION_STATE {
    Complete = 4,
    Fail = 3,
    Idle = 0,
    Invalid = -1,
    Present = 1,
    Success = 2
}
public enum GachaBoxName {
    Ticket,
    Gold,
    Cash
}
public enum GachaIconAniStep {
    START_ICON_ANI,
    MOVE_ICON_ANI,
    END_ICON_ANI,
    STOP_ICON_ANI,
}
public enum GrayBGState {
    Wait,
    Reset,
    Up,
    Down
}
public enum IFTestEnum {
    FALSE,
    TRUE,
}
/// <summary>
/// The values run 0 to 50 with no gap, written partly in hex (0x10 is 16, 0x33 is 51).
/// EFFECT_SOUND_MAX = 51 is one past Fishing_FEVER, so it equals the number of in-game sounds.
/// </summary>
public enum INGAME_EFFECT_SOUND {
    Invalid = -1,
    DecEnergy = 0,
    HitGageSuccess = 1,
    HitGageFail = 2,
    NormalHit = 3,
    SpecialBossHit = 4,
    FightingFailBG = 5,
    Nice = 6,
    Perfect = 7,
    Slash = 8,
    TensionWarning = 9,
    LandingFish001 = 10,
    FlashBang = 11,
    Counting = 12,
    OverTensionGage = 13,
    TouchFish = 14,
    BigNumber = 15,
    UnderWater = 0x10,
    Excellent01 = 0x11,
    Excellent02 = 0x12,
    Excellent03 = 0x13,
    Excellent04 = 20,
    Excellent05 = 0x15,
    Reeling = 0x16,
    ResultMark = 0x17,
    FishStamp = 0x18,
    LureCasting = 0x19,
    LureFallInto = 0x1a,
    RodCasting = 0x1b,
    Hooking = 0x1c,
    FishJump = 0x1d,
    FishDive = 30,
    FishSplash = 0x1f,
    CameraZoomIn = 0x20,
    LineSnapped = 0x21,
    RodSound01 = 0x22,
    RodSound02 = 0x23,
    ReelReleasing = 0x24,
    JerkOK = 0x25,
    Thunder01 = 0x26,
    RecordStamp = 0x27,
    LandingResult = 40,
    AddAquarium = 0x29,
    LandingResultBig = 0x2a,
    FishStruggling = 0x2b,
    CountLength = 0x2c,
    LandingNamed = 0x2d,
    TextEffect01 = 0x2e,
    TextEffect03 = 0x2f,
    RouletteSpin = 0x30,
    LightEffect = 0x31,
    Fishing_FEVER = 50,
    EFFECT_SOUND_MAX = 0x33
}
public enum INGAME_MODE {
    Normal,
    Contest,
    Battle,
    Tutorial,
    Named,
    God
}
/// <summary>
/// Begin and Dragging take 0 and 1 from their position, then Judge = 2 and End = 3 follow; Invalid
/// = -1 stands outside the drag sequence.
/// </summary>
public enum INPUT_DRAG_STATE {
    Begin,
    Dragging,
    End = 3,
    Invalid = -1,
    Judge = 2
}
/// <summary>
/// Reeling 0 through RodSound01 7 leave no gap, so EFFECT_SOUND_MAX = 8 is the count.
/// </summary>
public enum INTRO_EFFECT_SOUND {
    EFFECT_SOUND_MAX = 8,
    FishJump = 6,
    Hooking = 5,
    Impact = 1,
    Invalid = -1,
    LureCasting = 2,
    LureFallInto = 3,
    Reeling = 0,
    RodCasting = 4,
    RodSound01 = 7
}
/// <summary>
/// The contract only: whether the panel's background has a collider, the UIPanel it uses, and what
/// it does on escape.
/// </summary>
public interface ITinyPanel {
    bool CheckBgCollider();
    UIPanel GetPanel();
    void OnTinyEscape();
}
/// <summary>
/// Handler is set-only: a subscriber is given the callback that receives an event's arguments as an
/// object array, and Unsubscribe detaches it.
/// </summary>
public interface ISubscriber {
    Action<object[]> Handler { set; }
    void Unsubscribe();
}
public interface I_UI_InGame {
    void Active();
    void Idle();
    void InActive();
}
public enum LANDING_PANEL_STATE {
    CountLength = 2,
    Idle = 0,
    InvalidState = -1,
    LandingInfo = 1
}
/// <summary>
/// OptionInfo saves the language in PlayerPrefs as this int and casts it back on load, so the
/// numbers must stay fixed: English 0, China_Hans 1 (the default), China_Hant 2, then German 3 up
/// to Russian 8 by position. Renumbering would make saved settings load as a different language.
/// </summary>
public enum LANGUAGE_OPTION {
    China_Hans = 1,
    English = 0,
    China_Hant = 2, German, French, Spanish, Japanese, Portuguese, Russian
}
/// <summary>
/// Invalid -1 lies outside the sequence Idle 0, StartLensEffect 1, LensEffect 2, EndLensEffect 3.
/// </summary>
public enum LENS_EFF_STATE {
    EndLensEffect = 3,
    Idle = 0,
    Invalid = -1,
    LensEffect = 2,
    StartLensEffect = 1
}
/// <summary>
/// The values run Idle 0, StartBolt 1, StartLightning 2, Lightning 3, EndLightning 4, so Max = 5
/// counts them.
/// </summary>
public enum LIGHTNING_STATE {
    EndLightning = 4,
    Idle = 0,
    Invalid = -1,
    Lightning = 3,
    Max = 5,
    StartBolt = 1,
    StartLightning = 2
}
/// <summary>
/// Ready 0 through Retry 9 are all explicit and contiguous; only the listing is out of numeric
/// order.
/// </summary>
public enum LINE_STATE {
    Curve = 2,
    CurveCalc = 3,
    CurveToStraight = 4,
    InvalidState = -1,
    Landing = 8,
    LerpCurveToStraight = 5,
    LineBreaking = 6,
    PostLineBreaking = 7,
    Ready = 0,
    Retry = 9,
    Straight = 1
}
public enum LINE_STYLE {
    Nil,
    Up,
    Down,
    Shake,
    End
}
/// <summary>
/// Loading steps take implicit values from LoadMissionReq = 0 to PostLoadComplete = 16, so Max = 17
/// is one past the last step.
/// </summary>
public enum LOADING_STATE {
    InvalidState = -1,
    LoadMissionReq,
    LoadInGameCamera,
    LoadSound,
    LoadWaterReq,
    LoadWaterWaiting,
    LoadMap,
    LoadRod,
    LoadReel,
    LoadCastingBar,
    LoadLure,
    LoadEffect,
    LoadLine,
    LoadFishReq,
    LoadFishWaiting,
    LoadEtc,
    LoadMissionData,
    PostLoadComplete,
    Max
}
/// <summary>
/// LureObject holds InvalidState = -1 until a fishing state sets one of the explicit values 0 to 7.
/// </summary>
public enum LURE_STATE {
    Casting = 2,
    EmitParticle = 4,
    Idle = 1,
    InvalidState = -1,
    PostCasting = 3,
    Ready = 0,
    Retry = 7,
    StopAnimate = 6,
    Waiting = 5
}
public enum LandingSuccessEvent {
    ShowBegin = 0,
    Show = 1,
    Share = 2,
    Sell = 3,
    Aqua = 4,
    Hide = 5,
    ContestTimeover= 6
}
public enum LoadState {
    Begin,
    ExtractPacketFile,
    OnLoadData,
    OnLoadFont,
    OnLoadScene,
    OnLoadSound,
    OnLoadNPC,
    OnWaitLoadDaily,
    OnLoadDailyChest,
    OnLoadMain,
    OnCheckTime,
    OnDone
}
delegate void LoadingFunc();
/// <summary>
/// MainCamObject holds InvalidState until a fishing state gives it one of these.
/// </summary>
public enum MAIN_CAM_STATE {
    InvalidState = -1,
    Ready,
    Idle,
    CastLookUp,
    CastLookDown,
    PerfectCasting,
    Waiting,
    PostWaiting,
    FishChase,
    PostFishChase,
    ZoomInOut,
    Landing,
    LandingLookDown,
    LandingLookUp,
    Retry,
    BigFishLookYaw,
    BigFishReady,
    BigFishLookDown,
    BigFishLookUp,
    NamedFailZoomInOut
}
public enum MAIN_PANEL_CTRL {
    LineBreak,
    LeftDir,
    RightDir,
    StunDir,
    ReelEffect
}
/// <summary>
/// A struct with three fields, the map ID and its map and boat objects; it is copied on assignment.
/// </summary>
public struct MapLoaderResult {
    public string strMapID;
    public GameObject goMap;
    public GameObject goBoat;
}
public enum NumMarkType {
    Aquarium,
    Achievement,
    TreasureChest,
    FishBook,
}
public enum OVERTENSION_ANI_STATE {
    InvalidState = -1,
    OverTension,
    PostOverTension
}
public enum OppoApiResultState {
    GLOBAL_CODE_NOT_LOGIN = 0x3ea,
    GLOBAL_CODE_NET_ERROR = 0x3eb,
    GLOBAL_CODE_OK = 0x3e9,
    GLOBAL_CODE_REQUEST_ERROR = 0x3ee,
    GLOBAL_CODE_SYSTEM_ERROR = 0x3ec,
    GLOBAL_CODE_SYSTEM_UNKNOW = 0x3ef,
    GLOBAL_CODE_TOKEN_TIMEOUT = 1005,
    GLOBAL_CODE_USER_CANCEL = 0x3f1,
    PAYMENT_CODE_NDOU_NOT_ENOUGH = 0x1389,
    PAYMENT_CODE_NDOU_ORDER_REPEAT = 0x138a,
    PAYMENT_CODE_USER_BALANCE_NOT_ENOUGH = 0xbb9,
    CHARGE_CODE_FAILURE = 0xfa1
}
delegate void OverTensionAniFunc();
public enum POWERZONE_ANI_STATE {
    InvalidState = -1,
    PostPowerZone = 1,
    PowerZone = 0
}
public enum ParentType {
    Nil,
    Scene,
    View,
    ViewTiny
}
/// <summary>
/// ParticleEffManager.ShowEffect indexes m_arrParticle with this value cast to int, so the array
/// must hold the five systems in this order, FallInWater at 0 through Jump at 4. A shorter array
/// makes later types throw IndexOutOfRangeException, and reordering the members plays the wrong
/// effect.
/// </summary>
public enum ParticleEffType {
    FallInWater,
    Circlewise,
    MoveHor,
    Rewind,
    Jump
}
public enum PayRetType {
    PayRetSuc,
    PayRetFail,
    PayRetCancel
}
public delegate void PopupDelegateClose();
public delegate void PopupDelegateProcress(float progress);
public delegate void PopupDelegateUpdateUI();
public enum Pose {
    Nil,
    Normal,
    Fast
}
delegate void PowerZoneAniFunc();
public enum PriceType {
    Gold,
    Shell,
    Cash
}
/// <summary>
/// Invalid -1 and Default 0 sit below the explicit modes; the three daily slots are 2, 3 and 4 in a
/// row.
/// </summary>
public enum QUEST_MODE {
    Complete = 5,
    CurrDailyQuest1 = 2,
    CurrDailyQuest2 = 3,
    CurrDailyQuest3 = 4,
    CurrMainQuest = 1,
    Default = 0,
    Invalid = -1,
    MainAllComplete = 6
}
public enum QiHooExitStates {
    Cancel = 0,
    BBS = 1,
    Confirm = 2
}
/// <summary>
/// QuestDataAndParam.Type casts the table's m_iType to this enum, so the table uses Main = 0 and
/// Daily = 1. Any other number gives a value that is neither: QuestInfo.Load neither resets nor
/// indexes that quest, and GetQuestList_Running treats it like a main quest gated on its previous
/// quest.
/// </summary>
public enum QuestType {
    Daily = 1,
    Invalid = -1,
    Main = 0
}
[UnityEngine.AddComponentMenu("Image Effects/Radial Blur"), UnityEngine.ExecuteInEditMode]
public enum RADIALBLUR_STATE {
    Idle,
    InvalidState = -1,
    SpeedDown = 2,
    SpeedUp = 1
}
public enum REEL_BTN_STATE {
    Drag = 4,
    Idle = 0,
    Nil = -1,
    Press = 1,
    Release = 2,
    ReleaseOff = 3
}
/// <summary>
/// Every value is implicit, from Nil = 0 to Retry = 22.
/// </summary>
public enum REEL_STATE {
    Nil,
    Ready,
    ReadyToCast,
    Pointer_Show,
    Pointer_Hit,
    Cast_Ok,
    Casting,
    HitWater,
    WaitHook,
    Hooking,
    Active,
    PressActive,
    ActiveScaleUp,
    ActiveScaleDown,
    Inactive,
    Draging,
    DragingBack,
    Shaking,
    PowerOk,
    PowerBack,
    PowerShaking,
    PowerEnd,
    Retry
}
/// <summary>
/// RodObject holds InvalidState until set. ResetJerkingVariable turns Jerking or PostJerking back
/// into Pulling and leaves any other state alone.
/// </summary>
public enum ROD_STATE {
    InvalidState = -1,
    Ready,
    Idle,
    WindUp,
    Casting,
    PostCasting,
    Waiting,
    Hooking,
    Pulling,
    Landing,
    LineBreaking,
    Straighten,
    Vibrating,
    PostVibrating,
    ContinuePulling,
    ReleasePulling,
    Jerking,
    PostJerking,
    Retry
}
delegate void ReelScaleFunc();
public delegate void RequestAchieveCall(FishingResEventReward res);
/// <summary>
/// View_AquariumTop = 3 and UI_Chest = 4 are explicit but equal their position anyway.
/// </summary>
public enum SCENEType {
    UI_Main,
    UI_WorldMap,
    UI_InGame,
    View_AquariumTop = 3,
    UI_Chest = 4
}
/// <summary>
/// SceneProcedure.Init enters a procedure only for InGame. Every other value, MainMenu included,
/// logs an error and leaves the current state unchanged.
/// </summary>
public enum SCENE_PROC {
    Nil,
    Logo,
    Intro,
    MainMenu,
    Option,
    WorldMap,
    InGame,
    iQuarium,
    Gacha,
    Credit,
    End
}
/// <summary>
/// Invalid is -1, then Idle 0 through Active 7 by position; End = 8 is explicit but equals the next
/// position anyway.
/// </summary>
public enum STUN_DAMAGE_STATE {
    Invalid = -1,
    Idle,
    Increase,
    Decrease,
    Full,
    WaitForUnlock,
    WaitForIgnition,
    Ignition,
    Active,
    End = 8
}
delegate void SetFishRotaeFunc();
delegate void SetFishSpeedFunc();
public enum ShopSlot {
    Normal,
    Empty,
    Add,
    Max
}
public enum StatisticUI {
    BeginGame,
    UI_Loading,
    UI_Main,
    UI_WorldMap,
    FishingScene,
    CastingRod,
    BeginFishing,
    FishingEnd
}
public enum TENSION_PANEL_STATE {
    Idle,
    BringIn,
    Dismiss
}
public enum TENSION_WARNING_STATE {
    Idle,
    Safe,
    Low,
    High,
    Dismiss
}
/// <summary>
/// Each constant's value is its string itself. Changing a value changes the key every user of that
/// constant gets, while renaming the constant keeps the key.
/// </summary>
public static class TEvents {
    public const string AppStore_Purchase = "appstore:purchase";
    public const string Fishing_GameState = "Fishing_GameState";
    public const string Fishing_LeftSlipState = "Fishing_LeftSlipState";
    public const string Fishing_RightSlipState = "Fishing_RightSlipState";
    public const string Fishing_UpSlipState = "Fishing_UpSlipState";
    public const string Platform_ChargeError = "platform:charge_error";
    public const string Platform_ChargeOk = "platform:charge_ok";
    public const string Platform_ChargeResult = "platform:charge_result";
    public const string Platform_LeavePlatform = "platform:leave_platform";
    public const string Platform_LoginOk = "platform:login_ok";
    public const string Platform_LoginResult = "platform:login_result";
    public const string Platform_LoginReturn = "platform:login_return";
    public const string Platform_UpdateResult = "platform:update_result";
    public const string Scene_Changed = "scene:changed";
    public const string Scene_Loaded = "scene:loaded";
    public const string Test_One = "test:only";
}
/// <summary>
/// Idle takes 0 from its position, the explicit values run Start 1 to Wait 5, and Invalid is -1.
/// </summary>
public enum TRAIN_STATE {
    Idle,
    Invalid = -1,
    MoveLeft = 2,
    MoveRight = 3,
    Start = 1,
    Stop = 4,
    Wait = 5
}
public enum TelecomExitStates {
    Confirm = 1,
    Cancel = 2
}
/// <summary>
/// Succeed takes 0 from its position and each failure kind is negative, so any result below zero is
/// a failure.
/// </summary>
public enum TelecomPaymentResultStates {
    Succeed,
    Failed = -1,
    Cancel = -2,
    Exception = -3
}
delegate void TensionWarningFunc();
/// <summary>
/// NullTimerID is 0, the enum's default value, so an unset TimerID reads as no timer.
/// </summary>
public enum TimerID {
    NullTimerID,
    TimerID_ParticleEff_FallInWater,
    TimerID_ParticleEff_Circle
}
public enum TopBarShowType {
    Normal,
    Running
}
public enum TopBarType {
    WorldMap,
    InGame
}
public enum TopbarUIType {
    Gacha,
    Aqua,
    FishBook,
    MailBox,
    Shop,
    Bag,
    None
}
public enum UIEVENT {
    TouchFish,
    EventMaskLock,
    EventMaskUnLock,
    UISCENECHANGE,
    TopBarPosIn,
    TopBarPosOut,
    RefreshUserInfo_Exp,
    RefreshUserInfo_Energy,
    RefreshUIEquip,
    RefreshUIQuest,
    SetEquipUIEvent,
    RefreshBagView,
    RefreshBagItem,
    RefreshBagItemInfo,
    OnBagDetailEvent
}
public enum UIGameState {
    Wait,
    Ready,
    Start,
    In,
    FishFly,
    Success,
    ReSet,
    BreakAway,
    BreakLine_PowerEmpty,
    BreakLine_PowerFull,
    ReStart
}
public enum UI_SOUND {
    BtnPress,
    BtnConfirm,
    BtnNotYet,
    BtnCancel,
    BtnGoFishing,
    BtnPopUp,
    BtnSlide,
    BtnSuccess,
    BtnBuy,
    BtnSell,
    BtnReelEquip,
    BtnSailing,
    BtnGoAqua,
    BtnGoShop,
    ViewScroll,
    LevelUp,
    GoldFalling,
    EarnGold,
    OpenMenu,
    CloseMenu,
    RecordStamp,
    Firework,
    RodOptionAround,
    RodOptionGetOne,
    ExBox,
    KeyFly,
    BoxShake,
    BoxOpen,
    RandomAttr,
    UI_SOUND_MAX
}
/// <summary>
/// None = -1 lies outside Active 0 and InActive 1.
/// </summary>
public enum UI_STATE_COMBO {
    None = -1,
    Active,
    InActive
}
public enum UI_STATE_FISH {
    Active,
    InActive,
    Green,
    Orange,
    Red,
    Gray,
    Purple
}
public enum UI_STATE_INGAME {
    Idle,
    Ready,
    Casting,
    Waiting,
    Hooking,
    Fighting,
    Success,
    Fail,
    Landing,
    Retry
}
public enum UI_STATE_REEL {
    None = -1,
    Active,
    InActive,
    Ready,
    Casting,
    Fighting
}
public enum UI_STATE_TENSION {
    NONE = -1,
    Active,
    InActive,
    Normal,
    Lock,
    WarningLow,
    WarningHigh,
    PowerFull,
    PowerFull_Miss,
    PowerFull_Break,
    PowerFull_Success
}
public enum UI_StATE_FIGHTING {
    NONE = -1,
    CanSkill_Power,
    CanSkill_LeftDrag,
    CanSkill_RightDrag,
    PowerOK,
    LeftOk,
    RightOK,
    Lose
}
public enum UNDERWATER_STATE {
    Disappear = 5,
    EndAngle = 4,
    Flee = 3,
    Idle = 0,
    InvalidState = -1,
    Ready = 1,
    ReadyToFlee = 2
}
public enum UcPaymentResultState {
    Success,
    Fail
}
public enum UnionExitStates {
    Confirm = 1,
    Cancel = 2
}
public enum UnionPaymentResultStates {
    Succeed,
    Failed = -1,
    Cancel = -2,
    Exception = -3
}
delegate void UpdateDNCycleFunc();
delegate void UpdateFightingCycleFunc();
delegate void UpdateFishFunc();
delegate void UpdateFishSpeedFunc();
delegate void UpdateLensEffFunc();
delegate void UpdateLightningFunc();
delegate void UpdateLineFunc();
delegate void UpdateLureFunc();
delegate void UpdateMainCamFunc();
delegate void UpdateRadialBlurFunc();
delegate void UpdateRodFunc();
delegate void UpdateTrainFunc();
delegate void UpdateUnderWaterFunc();
delegate void UpdateVesselFunc();
delegate void UpdateWeatherFunc();
/// <summary>
/// Numbered exactly like TRAIN_STATE: Idle 0, Start 1 to Wait 5, Invalid -1.
/// </summary>
public enum VESSEL_STATE {
    Idle,
    Invalid = -1,
    MoveLeft = 2,
    MoveRight = 3,
    Start = 1,
    Stop = 4,
    Wait = 5
}
public enum VIEWType {
    View_MenuMain,
    View_MenuInGame,
    View_BarTop,
    View_BarBottom,
    View_InGameEquipQuest,
    View_InGameEquipInfo,
    View_BuyEnergy,
    View_BuyGold,
    View_BuyCash,
    View_BagItemInfo,
    View_SceneBossInfo,
    View_SceneBossInfoFail,
    View_SceneBossInfoLock,
    View_SceneContestInfo,
    View_AquaIncreaseSize,
    View_BuyAquarium,
    View_SaleAquarium,
    UI_MoveToOtherAqua,
    UI_InAquarium,
    View_SaleAllFish,
    View_AquariumTop,
    View_AquaSwitch,
    View_FishInfor,
    View_FishProgress,
    UI_BlackPanel,
    UI_PopupAchievement,
    UI_BuyCharge,
    UI_BuyGod,
    UI_BuyJewel,
    View_Loading,
    UI_Main,
    UI_WorldMap,
    UI_InGame,
    UI_Bag,
    UI_Aquarium,
    UI_Achievement,
    UI_FishBook,
    UI_Mail,
    UI_ResDownloading
}
/// <summary>
/// Idle takes 0 from its position; Sunny 1, ReadyToRain 2 and Raining 3 are explicit.
/// </summary>
public enum WEATHER_STATE {
    Idle,
    Invalid = -1,
    Raining = 3,
    ReadyToRain = 2,
    Sunny = 1
}
public enum WHITE_OUT_STATE {
    Idle,
    StartWhiteOut,
    WhiteOut,
    DecreaseWhiteOut,
    BigFishStartWhiteOut,
    BigFishWhiteOut,
    Dismiss
}
public enum ZOOM_IN_ZONE {
    Inside,
    Outside,
    EnterInto
}
delegate void UpdateFishRotateFunc();
/// <summary>
/// A struct, so a copy never shares its fields with the original.
/// </summary>
public struct stDownFile {
    public string strFileName;
    public string strDownURL;
    public FileType emType;
    public string strFileMD5Content;
}
public struct stFileName {
    public string strFileMD5Content;
    public FileType emType;
    public bool bForceUpdate;
    public bool bText;
    public bool bLocal;
    public bool bNewAdd;
}
public struct stPropInfo {
    public string m_propID;
    public int m_propIDMinNum;
    public int m_propIDMaxNum;
    public int m_propIDProbability;
}
namespace AnimationOrTween {
    /// <summary>
    /// The sign carries the direction: -1 reverse, 1 forward, and 0 toggles.
    /// </summary>
    public enum Direction {
        Reverse = -1,
        Toggle = 0,
        Forward = 1
    }
    /// <summary>
    /// Uses the same signs as Direction: -1 disables after playing in reverse, 1 after playing
    /// forward, and 0 never.
    /// </summary>
    public enum DisableCondition {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1
    }
    public enum EnableCondition {
        DoNothing,
        EnableThenPlay
    }
    public enum Trigger {
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse
    }
}
namespace AssemblyCSharp {
    public interface IAndroidPluginLifeCircle {
        void initialize(AndroidPluginSdk pluginSdk);
    }
}
namespace LitJson {
    enum Condition {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
    delegate void ExporterFunc(object obj, JsonWriter writer);
    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
    /// <summary>
    /// Joins the collection interfaces with typed access: each IsX tests the kind of value held,
    /// GetX reads it, SetX stores it, and ToJson writes it out as text or to a JsonWriter.
    /// </summary>
    public interface IJsonWrapper : IList, ICollection, IDictionary, IEnumerable, IOrderedDictionary {
        bool IsArray { get; }
        bool IsBoolean { get; }
        bool IsDouble { get; }
        bool IsInt { get; }
        bool IsLong { get; }
        bool IsObject { get; }
        bool IsString { get; }

        bool GetBoolean();
        double GetDouble();
        int GetInt();
        JsonType GetJsonType();
        long GetLong();
        string GetString();
        void SetBoolean(bool val);
        void SetDouble(double val);
        void SetInt(int val);
        void SetJsonType(JsonType type);
        void SetLong(long val);
        void SetString(string val);
        string ToJson();
        void ToJson(JsonWriter writer);
    }
    delegate object ImporterFunc(object input);
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
    public enum JsonToken {
        None,
        ObjectStart,
        PropertyName,
        ObjectEnd,
        ArrayStart,
        ArrayEnd,
        Int,
        Long,
        Double,
        String,
        Boolean,
        Null
    }
    public enum JsonType {
        None,
        Object,
        Array,
        String,
        Int,
        Long,
        Double,
        Boolean
    }
    /// <summary>
    /// Starting at 0x10000 puts every token above the largest 16-bit char value, 0xFFFF, so a token
    /// and a character code never share a number.
    /// </summary>
    enum ParserToken {
        None = 0x10000,
        Number = 0x10001,
        True = 0x10002,
        False = 0x10003,
        Null = 0x10004,
        CharSeq = 0x10005,
        Char = 0x10006,
        Text = 0x10007,
        Object = 0x10008,
        ObjectPrime = 0x10009,
        Pair = 0x1000a,
        PairRest = 0x1000b,
        Array = 0x1000c,
        ArrayPrime = 0x1000d,
        Value = 0x1000e,
        ValueRest = 0x1000f,
        String = 0x10010,
        End = 0x10011,
        Epsilon = 0x10012
    }
    /// <summary>
    /// Info holds the field or property, IsField tells which kind it is, and Type is the member's
    /// type.
    /// </summary>
    struct PropertyMetadata {
        public MemberInfo Info;
        public bool IsField;
        public Type Type;
    }
    public delegate IJsonWrapper WrapperFactory();
}
namespace UnityEditor.XCodeEditor {
    public enum TreeEnum {
        ABSOLUTE,
        GROUP,
        BUILT_PRODUCTS_DIR,
        DEVELOPER_DIR,
        SDKROOT,
        SOURCE_ROOT
    }
}
