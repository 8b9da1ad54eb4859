/*
 * Wraps the DataEye analytics SDK in one object that lives in the scene. Its constant strings give
 * the exact event names, parameter keys and reason texts that the game reports. Awake publishes
 * the object through the static Instance. Init has to run before anything is reported, because it
 * gives the agent its version, app id and default account fields. The reporting methods turn item
 * ids, aquarium ids and the current equipment into readable names and then forward them to the
 * SDK's coin, item, task, level and event calls. Timed events keep their start times here: one
 * dictionary for stay times, and separate fields plus a parameter map for the single fishing
 * session, which is sent only when it ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataEyeSDK : MonoBehaviour
{

    #region Table_统计字段
    /// <summary>
    /// Each value below is the exact text sent to the SDK as an event id, key or reason, so
    /// changing a value changes the id being reported.
    /// </summary>
    public const string Operation = "操作";//统一操作类型，比如要标识点击或移动event，可加此字段
    public const string Source = "来源";//统一事件来源，也就是那个模块加的event：比如chest模块或shop模块打开的界面可用这个字段来标识
    public const string InGamePauseUI = "游戏中暂停界面";
    public const string Pause = "暂停";
    public const string Event_UserLogin = "用户登录";
    public const string Event_CrackGame = "恶意破解";
    /// <summary>
    /// These three keys are filled by OnSecurityEvent: the current time from UnityUtil.GetTime8Now,
    /// and the machine id and phone number from UpdateVerManager.
    /// </summary>
    public const string Event_Param_CurTime = "当前时间";
    public const string Event_Param_MachineID = "设备ID";
    public const string Event_Param_MobileID = "手机号";
    public const string Event_OnCheckBlackVersion = "检测到黑名单版本";
    public const string Event_OnCheckBlackSig = "检测到黑名单签名";
    public const string Event_OnCheckBlackUser = "检测到黑名单用户";

    public const string MainUI = "进入主界面";
    public const string WorldMapUI = "进入世界地图";
    public const string Loading = "进入加载界面";
    #endregion

    #region Table_手动触发的事件
    /// <summary>
    /// These are the fishing flow steps, numbered 0 to 7 in the trailing comments. The number
    /// inside each text is one higher, so step 0 reads 钓鱼流程1 and step 7 reads 钓鱼流程8.
    /// </summary>
    public const string BeginGame = //0
        "钓鱼流程1-启动游戏";
    public const string EnterLoading = //1
        "钓鱼流程2-进入加载界面";
    public const string EnterMainUI = //2
        "钓鱼流程3-进入主界面";
    public const string EnterWorldMapUI = //3
        "钓鱼流程4-进入世界地图";
    public const string EnterFishingScene = //4
        "钓鱼流程5-进入钓鱼场景";
    public const string CastingRod = //5
        "钓鱼流程6-开始抛竿";
    public const string BeginFishing = //6
        "钓鱼流程7-开始钓鱼";
    public const string FishingEnd = //7
        "钓鱼流程8-钓鱼结束";
    /// <summary>
    /// OnEventEnd_Time reports every timed stay under this one event name and passes the timed id
    /// as the label.
    /// </summary>
    public const string StayTime =
        "停留时间";
    public const string InAqua = "水族箱里面";
    public const string AquaList = "水族箱列表";
    public const string Bag = "背包";
    public const string Shop = "商店";
    public const string BagOrShop = "背包商店";
    public const string WorldMapEnterGame = "地图进入关卡界面";
    public const string WorldMap = "世界地图";

    /// <summary>
    /// These are the places a popup or screen can be opened from. The in-game case is split into
    /// InGameAutoShow, an automatic popup when energy runs short, and InGameShowByClick, a popup
    /// the player tapped open.
    /// </summary>
    public const string InGame = "钓鱼游戏中";
    public const string InGameAutoShow = "钓鱼游戏中-体力不够自动弹出";
    public const string InGameShowByClick = "钓鱼游戏中-点击界面弹出";
    public const string InMain = "主界面";
    public const string InChest = "宝箱";
    public const string SysSettings = "系统设置";
    public const string MainUIMenu = "主界面菜单";
    public const string MapBottom = "世界地图底部列表";
    public const string MainBottom = "主界面底部列表";
    public const string Quest = "任务";
    #endregion

    #region Table_游戏中界面
    /// <summary>
    /// InGameUI names the in-game screen. The EventInGameUIParam values name its panel show/hide
    /// toggles and its buttons.
    /// </summary>
    public const string InGameUI = "游戏中界面";
    public const string EventInGameUIParam_CloseLeft = "隐藏左边";
    public const string EventInGameUIParam_CloseRight = "隐藏右边";
    public const string EventInGameUIParam_CloseTop = "隐藏上边";
    public const string EventInGameUIParam_OpenLeft = "显示左边";
    public const string EventInGameUIParam_OpenRight = "显示右边";
    public const string EventInGameUIParam_OpenTop = "显示上边";
    /// <summary>
    /// GetItemType also returns the rod, lure, reel, line and key labels as item types, so editing
    /// them renames the item types in item reports too.
    /// </summary>
    public const string EventInGameUIParam_BtnRod = "鱼竿";
    public const string EventInGameUIParam_BtnLure = "鱼饵";
    public const string EventInGameUIParam_BtnReel = "卷线轮";
    public const string EventInGameUIParam_BtnLine = "鱼线";
    public const string EventInGameUIParam_BtnBoster1 = "汽水1";
    public const string EventInGameUIParam_BtnBoster2 = "汽水2";
    public const string EventInGameUIParam_BtnBoster3 = "汽水3";
    public const string EventInGameUIParam_BtnShop = "商店";
    public const string EventInGameUIParam_BtnKey = "钥匙";
    public const string EventInGameUIParam_BtnDailyQuest1 = "日常任务1";
    public const string EventInGameUIParam_BtnDailyQuest2 = "日常任务2";
    public const string EventInGameUIParam_BtnDailyQuest3 = "日常任务3";
    public const string EventInGameUIParam_BtnMainQuest = "主线任务";
    public const string EventInGameUIParam_BtnTimeLimitQuest = "限时任务";
    #endregion

    #region Table_系统设置界面
    /// <summary>
    /// These are the settings screen actions: switching the background and effect sounds on or off,
    /// adjusting their volume, switching vibration, and resetting the game.
    /// </summary>
    public const string EventSysSettingsParam_OpenBK = "打开背景音";
    public const string EventSysSettingsParam_CloseBK = "关闭背景音";
    public const string EventSysSettingsParam_OpenEffBK = "打开效果音";
    public const string EventSysSettingsParam_CloseEffBK = "关闭效果音";
    public const string EventSysSettingsParam_AdjustEffBK = "调整效果音";
    public const string EventSysSettingsParam_AdjustBK = "调整背景音";
    public const string EventSysSettingsParam_OpenVirbe = "打开震动";
    public const string EventSysSettingsParam_CloseVirbe = "关闭震动";

    public const string EventSysSettingsParam_Reset = "游戏重置";
    #endregion

    #region Table_背包商店界面
    /// <summary>
    /// The ListXxx values name the bag filter tabs, and the BtnXxx values name the top-row buttons
    /// that show the same categories.
    /// </summary>
    public const string EventBagParam_ListALL = "显示全部";
    public const string EventBagParam_ListRod = "显示鱼竿";
    public const string EventBagParam_ListLure = "显示鱼饵";
    public const string EventBagParam_ListReel = "显示卷线轮";
    public const string EventBagParam_ListLine = "显示鱼线";
    public const string EventBagParam_ListBoster = "显示汽水";
    public const string EventBagParam_BtnRod = "上方按钮-显示鱼竿";
    public const string EventBagParam_BtnLure = "上方按钮-显示鱼饵";
    public const string EventBagParam_BtnReel = "上方按钮-显示卷线轮";
    public const string EventBagParam_BtnLine = "上方按钮-显示鱼线";
    public const string EventBagParam_BtnBoster1 = "上方按钮-显示汽水1";
    public const string EventBagParam_BtnBoster2 = "上方按钮-显示汽水2";
    public const string EventBagParam_BtnBoster3 = "上方按钮-显示汽水3";
    #endregion

    #region Table_水族箱界面
    public const string EventAquaParam_SaleAll = "出售全部";
    public const string EventAquaParam_SaleAllMax = "显示全部最大鱼";
    #endregion

    #region Table_鱼列表界面
    /// <summary>
    /// These are the fish-list actions inside the aquarium: opening and closing the list, selling
    /// or moving a fish, and changing the camera and UI.
    /// </summary>
    public const string EventBagParam_OpenList = "打开鱼列表";
    public const string EventBagParam_CloseList = "关闭鱼列表";
    public const string EventBagParam_SaleFish = "出售鱼";
    public const string EventBagParam_MoveFish = "移动鱼到其他水族箱";
    public const string EventBagParam_ShowItem = "点击鱼项";
    public const string EventBagParam_ScaleCamera = "缩放镜头";
    public const string EventBagParam_DragFish = "拖拽显示鱼";
    public const string EventBagParam_OpenAllUI = "打开所有UI";
    public const string EventBagParam_CloseAllUI = "关闭所有UI";
    #endregion

    #region Table_付费事件
    /// <summary>
    /// These are the three payment outcomes, kept as separate event names.
    /// </summary>
    public const string EventPaySuccess = "付费成功";
    public const string EventPayFail = "付费失败";
    public const string EventPayCancel = "付费取消";
    #endregion

    #region Table_任务内容
    public const string DailyQuest = "日常任务";
    public const string MainQuest = "主线任务";
    public const string TimeLimitQuest = "限时任务";
    public const string Achieve = "成就";
    public const string DailySign = "签到";
    public const string ChestNormal = "1连抽";
    public const string ChestCrasy = "10连抽";
    public const string FishBook = "图鉴";
    public const string DropFormFish = "鱼身上掉落";
    public const string Fishing = "钓鱼";
    public const string EnergyAccrual = "体力自然增长";
    public const string TimeGift = "限时礼包";
    public const string FishingFailGift = "钓鱼失败礼包";
    public const string SellItem = "出售道具";
    public const string SelfTest = "自测";
    public const string LevelUp = "升级";
    /// <summary>
    /// These are the currency type names. GetGoldEventName and GetEnergyEventName append
    /// VirMoney_Gold or VirMoney_Energy to build their text.
    /// </summary>
    public const string VirMoney_Cash = "钻石";
    public const string VirMoney_Gold = "金币";
    public const string VirMoney_Energy = "体力";
    public const string Lesson = "教学模式";
    public const string RepairRod = "修复鱼竿";
    public const string AddBagSlot = "背包扩充";
    public const string UpdateItem = "装备强化";
    public const string RefreshDailyQuest = "刷新日常任务";
    public const string RefreshTimeLimitQuest = "刷新限时任务";
    public const string BuyTicket = "购买关卡";
    public const string BuyItemStr = "购买装备";
    public const string BuyItemStrRod = "购买鱼竿";
    public const string BuyItemStrReel = "购买卷线轮";
    public const string BuyItemStrLure = "购买鱼饵";
    public const string BuyItemStrLine = "购买鱼线";
    public const string BuyItemStrBooster = "购买药水";
    public const string SallAllFish = "出售水族箱中的鱼";
    public const string PlayerPay = "玩家付费";
    public const string CashToGold = "钻石兑金币";
    public const string CashToEnergy = "钻石兑体力";
    public const string AddAquaSize = "扩充水族箱";
    public const string BuyAqua = "购买水族箱";
    public const string FishingSuccSellFish = "钓鱼成功出售鱼";

    /// <summary>
    /// These are the texts for why a level ended without success: line too loose, line too tight,
    /// line ran out, left the fishing scene, or retried.
    /// </summary>
    public const string LevelFail_LooseTension = "鱼线张力太松";
    public const string LevelFail_OverTension = "鱼线张力太紧";
    public const string LevelFail_LineBreak = "鱼线太短";
    public const string LevelFail_ChangeScene = "退出钓鱼";
    public const string LevelFail_Retry = "再次挑战";

    public const string TimeLimitQuest_TimeLimit = "超时";
    public const string TimeLimitQuest_ReFresh = "刷新";

    public const string Event_CurMap = "钓场名称";

    /// <summary>
    /// GetItemName returns these three texts for key items, one each for the IsKey_King,
    /// IsKey_Silver and IsKey_Copper checks.
    /// </summary>
    public const string Event_Chest = "抽奖";
    public const string Event_ChestParamKing = "金钥匙";
    public const string Event_ChestParamSilver = "银钥匙";
    public const string Event_ChestParamCopper = "铜钥匙";

    public const string Event_CastingRod = "抛竿";
    public const string Event_CastingRodParamAdd = "抛竿加成";

    public const string Event_FishBook = "图鉴";
    public const string Event_FishBookParamGrade = "评分";
    public const string Event_FishBookParamName = "名称";

    /// <summary>
    /// OnEventBegin and OnEventEnd treat this id specially. They collect fish and equipment names
    /// into m_DicFishParam and send one duration report when the session ends.
    /// </summary>
    public const string Event_Fishing = "钓鱼";
    /// <summary>
    /// These are the keys of m_DicFishParam. OnEventBegin fills fish, line, lure and reel, and adds
    /// boosters under Event_FishingParam_Boster followed by 1, 2 and so on. GetItemType also
    /// returns the booster label as the type for Etc items.
    /// </summary>
    public const string Event_FishingParam_Fish = "鱼";
    public const string Event_FishingParam_Rod = "鱼竿";
    public const string Event_FishingParam_Reel = "卷线轮";
    public const string Event_FishingParam_Line = "鱼线";
    public const string Event_FishingParam_Lure = "鱼饵";
    public const string Event_FishingParam_Boster = "汽水";
    /// <summary>
    /// OnEventEnd adds this result key with its strReason argument. RetSuc and RetFail are the
    /// success and failure texts.
    /// </summary>
    public const string Event_FishingParam_Ret = "结果";
    public const string Event_FishingParam_RetSuc = "成功";
    public const string Event_FishingParam_RetFail = "失败";


    /// <summary>
    /// These are the aquarium events handled by OnAquariumEvent. Every report from it carries the
    /// localized aquarium name under Event_ParamName.
    /// </summary>
    public const string Event_AquariumBuy = "水族箱--购买";
    public const string Event_ParamName = "名称";

    /// <summary>
    /// Of the aquarium events, only this one gets the extra size parameter, which OnAquariumEvent
    /// fills from the aquarium's m_iMaxSize.
    /// </summary>
    public const string Event_AquariumIncreaseSize = "水族箱--扩充";
    public const string Event_AquariumIncreaseSize_CurSize = "大小";

    public const string Event_AquariumSetMain = "水族箱--设为主要";

    public const string Event_AchieveDone = "成就-完成";
    public const string Event_AchieveGet = "成就-领取";

    /// <summary>
    /// Shop entry, purchase and purchase-success events come in separate series per price tier.
    /// Entering and buying the same pack are therefore two different ids.
    /// </summary>
    public const string Event_EnterShop_Energy = "进入商城--体力";
    public const string Event_EnterShop_Gold = "进入商城--金币";
    public const string Event_EnterShop_Cash = "进入商城--钻石";
    public const string Event_EnterShop_Fail1 = "15元1级失败礼包--进入";
    public const string Event_EnterShop_Fail16 = "20元16级失败礼包--进入";
    public const string Event_EnterShop_FirstGift = "0.1元礼包--进入";
    public const string Event_EnterShop_TimeGift = "10元礼包--进入";

    public const string Event_BuyShop_Fail1 = "15元1级失败礼包--购买";
    public const string Event_BuyShop_Fail16 = "20元16级失败礼包--购买";
    public const string Event_BuyShop_FirstGift = "0.1元礼包--购买";
    public const string Event_BuyShop_TimeGift = "10元礼包--购买";

    public const string Event_LeaveShop_Cash = "离开商城--钻石";
    public const string Event_BuyShop_Cash = "购买商城--钻石";

    public const string Event_Enter_PAY_FOUR = "4元付费--购买";
    public const string Event_Enter_PAY_EIGHT = "8元付费--购买";
    public const string Event_Enter_PAY_FIFTEEN = "15元付费--购买";
    public const string Event_Enter_PAY_TWENTEEN = "20元付费--购买";
    public const string Event_Enter_PAY_THIRDTY = "30元付费--购买";

    /// <summary>
    /// These are the success events per price tier. The 0.1 yuan pack's success text matches the
    /// pattern of its purchase text in the series above.
    /// </summary>
    public const string Event_PAY_ONE_SUCCESS = "0.1元礼包--购买成功";
    public const string Event_PAY_FOUR_SUCCESS = "4元付费--购买成功";
    public const string Event_PAY_EIGHT_SUCCESS = "8元付费--购买成功";
    public const string Event_PAY_FIFTEEN_SUCCESS = "15元付费--购买成功";
    public const string Event_PAY_TWENTEEN_SUCCESS = "20元付费--购买成功";
    public const string Event_PAY_THIRDTY_SUCCESS = "30元付费--购买成功";

    public const string Event_PAY_GIFT_TEN_SUCCESS = "10元礼包--购买成功";
    public const string Event_PAY_GIFT_FIFTEEN_LEVEL1_SUCCESS = "15元1级失败礼包--购买成功";
    public const string Event_PAY_GIFT_TWENTEEN_LEVEL16_SUCCESS = "20元16级失败礼包--购买成功";

    /// <summary>
    /// These are the skip-tutorial choices: confirm, cancel, or ignore the skip button.
    /// </summary>
    public const string Event_SkipLesson = "跳过新手教程";
    public const string Event_SkipLesson_Confirm = "跳过界面确认";
    public const string Event_SkipLesson_Cancel = "跳过界面取消";
    public const string Event_SkipLesson_Nil = "忽视跳过按钮";

    public const string Event_LessonProgress = "教程进度";

    public const string Event_JuJue = "拒绝低端机";

    /// <summary>
    /// These are the asset update events: popup shown, accepted, declined, succeeded or failed.
    /// </summary>
    public const string Event_AssetUpdate = "更新-关卡资源";
    public const string Event_AssetUpdate_Pop = "弹窗提示";
    public const string Event_AssetUpdate_Yes = "确认更新";
    public const string Event_AssetUpdate_No = "放弃更新";
    public const string Event_AssetUpdate_Suc = "更新成功";
    public const string Event_AssetUpdate_Fail = "更新失败";
    public const string Event_Stage_Pop = "关卡-点击弹出";
    
    /*
     * ①	游戏开始loading
     */
    public const string Event_loading = "①游戏开始进度条";
    /// <summary>
    /// These are the loading progress checkpoints at 0, 50 and 100 percent.
    /// </summary>
    public const string Event_loading_0 = "①Loading加载0%";
    public const string Event_loading_50 = "①Loading加载50%";
    public const string Event_loading_100 = "①Loading加载100%";
    public const string Event_IntoUIMain = "①进入游戏主界面";
    /*
     * ②	基础教学
     */
    public const string Event_BoatGoFishing = "①快艇黑幕—点击快艇";
    /// <summary>
    /// These are the basic tutorial steps in order: ready, cast, tension bar reaching the right and
    /// then the left end, landing the first fish, next step.
    /// </summary>
    public const string Event_TutReadyFishing = "①基础教学—准备";
    public const string Event_TutCasting = "①基础教学—抛竿";
    public const string Event_TutTensionRight = "①基础教学—张力条达到最右";
    public const string Event_TutTensionLeft = "①基础教学—张力条达到最左";
    public const string Event_TutFirstFish = "①基础教学—将鱼吊上来";
    public const string Event_TutNextStep = "①基础教学—点击下一步";
    /*
     * ④	怒技教学
     */
    public const string Event_TutAngryReadyFishing = "①怒技教学—准备";
    /// <summary>
    /// These are the rage-skill tutorial steps. The combo events mark combo counts of 5, 9, 12, 14
    /// and 15 before the skill is released.
    /// </summary>
    public const string Event_TutAngryCasting = "①怒技教学—抛竿";
    public const string Event_TutAngryHooking = "①怒技教学—苏眉鱼上钩";
    public const string Event_TutAccumulationAngry1 = "①怒技教学—第1次张力条集气";
    public const string Event_TutAccumulationAngry2 = "①怒技教学—第2次张力条集气";
    public const string Event_TutAccumulationAngry3 = "①怒技教学—第3次张力条集气";
    public const string Event_TutCombo01 = "①怒技教学—进行5连击";
    public const string Event_TutCombo02 = "①怒技教学—进行9连击";
    public const string Event_TutCombo03 = "①怒技教学—进行12连击";
    public const string Event_TutCombo04 = "①怒技教学—进行14连击";
    public const string Event_TutCombo05 = "①怒技教学—进行15连击";
    public const string Event_TutAngrySkill = "①怒技教学—释放怒技";

    public const string Event_TutAngryFirstFish = "①怒技教学—将鱼吊上来";
    public const string Event_TutAngryNextStep = "①怒技教学—点击下一步";

    /*
    * ④	教学模式完成
    */
    public const string Event_TutComplete = "①教学模式完成";
    /*
     * ④	统计钓场钓鱼次数
     */
    public const string Event_IntoMap = "①进入—";
    /*
     * ①	跳过教学统计
     */
    public const string Event_TutSkipClick = "点击“跳过教学”ICON";
    /// <summary>
    /// These are the steps of the skip-tutorial funnel: icon tap, popup, yes, success, no.
    /// </summary>
    public const string Event_TutSkipPop = "弹出“跳过教学”界面";
    public const string Event_TutSkipClickYes = "跳过教学界面—点击跳过";
    public const string Event_TutSkipSuc = "成功跳过教学";
    public const string Event_TutSkipClickNo = "跳过教学界面—点击不跳过";
    /*
     * ②	张力条过高、过低统计
     */
    public const string Event_TensionRight = "基础教学—张力条过高提示";
    /// <summary>
    /// These are the hints shown when the tension bar goes too high or too low during the basic
    /// tutorial.
    /// </summary>
    public const string Event_TensionLeft = "基础教学—张力条过低提示";
    /*
    * ③	鱼的距离纠正
    */
    public const string Event_LimitDis = "鱼的距离纠正";
    /*
     * ①	签到统计
     */
    public const string Event_DailySign = "签到—已领取第";
    /// <summary>
    /// Event_DailySign holds text that stops at 第, and this value holds the text that follows a day
    /// count. Neither value is a complete event name alone.
    /// </summary>
    public const string Event_DailySign1 = "天奖励";
    public const string Event_ClickDailySign = "签到—点击签到ICON";
    public const string Event_ClickSign = "签到—点击确认";
    public const string Event_ClickEscape = "签到—点击手机返回键";
    /*
     * ③	10元礼包部分统计
     */
    public const string Event_TenYuanGiftBack = "10元礼包—点击手机返回键";
    /// <summary>
    /// The 10 yuan pack has separate events for popups from the large fishing ground and from the
    /// main screen, plus a total-popup event and a buy/close/success series.
    /// </summary>
    public const string Event_TenYuanWorld = "10元礼包—大钓场弹出";
    public const string Event_TenYuanMain = "10元礼包—主界面弹出";
    public const string Event_TenYuanBuy = "10元礼包—点击购买按钮";
    public const string Event_TenYuanClose = "10元礼包—点击关闭按钮";
    public const string Event_TenYuanBuySuc = "10元礼包—购买成功";
    public const string Event_TenYuanAll = "10元礼包—全部弹出";
    /*
     * ④	新手礼包统计
     */
    public const string Event_NewGiftBack = "新手礼包—点击手机返回键";
    /// <summary>
    /// The starter pack events repeat the same popup, buy, close and success structure as the 10
    /// yuan pack.
    /// </summary>
    public const string Event_NewWorld = "新手礼包—大钓场弹出";
    public const string Event_NewMain = "新手礼包—主界面弹出";
    public const string Event_NewAll = "新手礼包—全部弹出";
    public const string Event_NewBuy = "新手礼包—点击购买按钮";
    public const string Event_NewClose = "新手礼包—点击关闭按钮";
    public const string Event_NewBuySuc = "新手礼包—购买成功";
    /*
     *  ⑤	15元礼包统计
     */
    public const string Event_FifteenGiftBack = "15元礼包—点击手机返回键";
    /// <summary>
    /// The 15 yuan and 20 yuan pack series leave out the per-screen popup split and keep only the
    /// total popup.
    /// </summary>
    public const string Event_FifteenAll = "15元礼包—全部弹出";
    public const string Event_FifteenBuy = "15元礼包—点击购买按钮";
    public const string Event_FifteenClose = "15元礼包—点击关闭按钮";
    public const string Event_FifteenBuySuc = "15元礼包—购买成功";
    /*
     * ⑥	20元礼包统计 
     */
    public const string Event_TwentyGiftBack = "20元礼包—点击手机返回键";
    public const string Event_TwentyAll = "20元礼包—全部弹出";
    public const string Event_TwentyBuy = "20元礼包—点击购买按钮";
    public const string Event_TwentyClose = "20元礼包—点击关闭按钮";
    public const string Event_TwentyBuySuc = "20元礼包—购买成功";
    /*
    * ②	成就统计 
    */
    public const string Event_AchievementMain = "成就—主界面进入";
    /// <summary>
    /// These achievement events count entries from the main screen, entries from the menu and all
    /// entries, and also achievements reached and claimed.
    /// </summary>
    public const string Event_AchievementMenu = "成就—菜单进入";
    public const string Event_AchievementAll = "成就—全部进入";
    public const string Event_AchieveComplete = "成就—达成";
    public const string Event_RewardComplete = "成就—领取";
    public const string Event_RewardCompleteCnt = "成就完成总数达到";
    /*
    * ③	图鉴统计 
    */
    public const string Event_PokedextMain = "图鉴—主界面进入";
    /// <summary>
    /// These codex events count entries by screen, grade reached and reward claimed, and how the
    /// player responds to the automatic codex popup.
    /// </summary>
    public const string Event_PokedexMenu = "图鉴—菜单进入";
    public const string Event_PokedexLarge = "图鉴—大钓场进入";
    public const string Event_PokedexFishing = "图鉴—渔获进入";
    public const string Event_PokedexAll = "图鉴—全部进入";
    public const string Event_PokedexInto = "图鉴—进入";
    public const string Event_PokedexReachGrade = "图鉴—达成";
    public const string Event_PokedexGetGradeReWard = "图鉴—领取";
    public const string Event_PokedexAuto = "自动弹出图鉴—弹出提示";
    public const string Event_PokedexAutoClick = "自动弹出图鉴—点击查看";
    public const string Event_PokedexAutoClose = "自动弹出图鉴—点击关闭";
    /*
    * ④	宝箱统计  
    */
    public const string Event_TreasuretMain = "宝箱—主界面进入";
    /// <summary>
    /// These chest events separate taps on the buttons for each key and draw size from the
    /// successful draws.
    /// </summary>
    public const string Event_TreasureMenu = "宝箱—菜单进入";
    public const string Event_TreasureLarge = "宝箱—大钓场进入";
    public const string Event_TreasureSmall = "宝箱—小钓场进入";
    public const string Event_TreasureAll = "宝箱—全部进入";
    public const string Event_TreasureGoldTen = "宝箱—点击金钥匙10连抽按钮";
    public const string Event_TreasureGoldOne = "宝箱—点击金钥匙抽一次按钮";
    public const string Event_TreasureSilver = "宝箱—点击银钥匙按钮";
    public const string Event_TreasureCopper = "宝箱—点击铜钥匙按钮";
    public const string Event_TreasureGoldTenSuc = "宝箱—金钥匙10连抽成功";
    public const string Event_TreasureGoldOneSuc = "宝箱—金钥匙抽一次成功";
    public const string Event_TreasureSilverSuc = "宝箱—银钥匙抽奖成功";
    public const string Event_TreasureCopperSuc = "宝箱—铜钥匙抽奖成功";
    /*
     * ⑤	水族箱统计 
     */
    public const string Event_AquariumtMain = "水族箱—主界面进入";
    /// <summary>
    /// These aquarium funnel events run from entry, through buying or expanding with payment, to
    /// success and bulk selling.
    /// </summary>
    public const string Event_AquariumMenu = "水族箱—菜单进入";
    public const string Event_AquariumLarge = "水族箱—大钓场进入";
    public const string Event_AquariumAll = "水族箱—全部进入";
    public const string Event_AquariumBuyNew = "水族箱—购买水族箱";
    public const string Event_AquariumBuyPay = "水族箱—购买水族箱付费";
    public const string Event_AquariumBuySuc = "水族箱—购买水族箱成功";
    public const string Event_AquariumIncrease = "水族箱—点击扩充";
    public const string Event_AquariumIncreasePay = "水族箱—扩充付费";
    public const string Event_AquariumIncreaseSuc = "水族箱—成功扩充";
    public const string Event_AquariumSellAll = "水族箱—全部出售";
    public const string Event_AquariumSellBig = "水族箱—出售成年鱼";
    /*
     * ⑥	背包不足统计 
     */
    public const string Event_BagPopVCount = "背包不足—弹出次数";
    /// <summary>
    /// These events follow the bag-full popup: quick expand, sort, close and buying a new bag.
    /// </summary>
    public const string Event_BagIncreaseBtn = "背包不足—快速扩充按钮";
    public const string Event_BagIncreaseSuc = "背包不足—成功快速扩充";
    public const string Event_BagArrangeBtn = "背包不足—整理背包按钮";
    public const string Event_BagCloseBtn = "背包不足—关闭按钮";
    public const string Event_BagBuyNew = "背包不足—点击购买新的背包";
    public const string Event_BagBuyPay = "背包不足—点击购买新的背包付费";
    public const string Event_BagBuySuc = "背包不足—成功购买新的背包";
    /*
     * ⑦	体力统计 
     */
    public const string Event_SpiritManual = "体力—手动弹出";
    /// <summary>
    /// The energy, gold and jewel popup groups share one layout: manual, automatic and total
    /// popups, then click, buy, confirm and the phone back key.
    /// </summary>
    public const string Event_SpiritAuto = "体力—自动弹出";
    public const string Event_SpiritAll = "体力—总弹出";
    public const string Event_SpiritClick = "体力—点击";
    public const string Event_SpiritBuy = "体力—补充";
    public const string Event_SpiritSure = "体力—点击确定按钮";
    public const string Event_SpiritCancel = "体力—点击手机返回键";
    /*
     * ⑧	金币统计 
     */
    public const string Event_CoinManual = "金币—手动弹出";
    public const string Event_CoinAuto = "金币—自动弹出";
    public const string Event_CoinAll = "金币—总弹出";
    public const string Event_CoinClick = "金币—点击";
    public const string Event_CoinBuy = "金币—购买";
    public const string Event_CoinSure = "金币—点击确定按钮";
    public const string Event_CoinCancel = "金币—点击手机返回键";

    /*
     * ⑨	钻石统计 
     */
    public const string Event_JewelManual = "钻石—手动弹出";
    public const string Event_JewelAuto = "钻石—自动弹出";
    public const string Event_JewelAll = "钻石—总弹出";
    public const string Event_JewelClick = "钻石—点击";
    public const string Event_JewelBuy = "钻石—购买";
    public const string Event_JewelSure = "钻石—点击确定按钮";
    public const string Event_JewelCancel = "钻石—点击手机返回键";

    /// <summary>
    /// These jewel click and buy events are kept apart from the in-game jewel popup events.
    /// </summary>
    public const string Event_OnlineJewelClick = "网银钻石—点击";
    public const string Event_OnlineJewelBuy = "网银钻石—购买";
    /*
     * ⑩	任务部分跳过统计
     */
    public const string Event_MissionInto = "任务—菜单进入";
    /// <summary>
    /// These quest events track skipping main quests and refreshing daily quests, each as tap, pay
    /// and success.
    /// </summary>
    public const string Event_MainSkipBtn = "主线任务—点击跳过";
    public const string Event_MainSkipPay = "主线任务—点击跳过付费";
    public const string Event_MainSkipSuc = "主线任务—成功跳过";
    public const string Event_DailySkipBtn = "每日任务—点击刷新";
    public const string Event_DailySkipPay = "每日任务—点击刷新付费";
    public const string Event_DailySkipSuc = "每日任务—成功刷新";
    /*
     * ⑪	限时任务统计
     */
    public const string Event_TMissionManual = "限时任务—手动弹出";
    /// <summary>
    /// These timed-quest events cover manual, automatic and total popups, the refresh steps, reward
    /// collection and closing.
    /// </summary>
    public const string Event_TMissionAuto = "限时任务—自动弹出";
    public const string Event_TMissionAll = "限时任务—总弹出";
    public const string Event_TMissionFresh = "限时任务—点击刷新任务";
    public const string Event_TMissionFreshPay = "限时任务—点击刷新任务付费";
    public const string Event_TMissionFreshSuc = "限时任务—成功刷新任务";
    public const string Event_TMissionGet = "限时任务—成功领取奖励";
    public const string Event_TMissionClose = "限时任务—点击关闭按钮";
    /*
     * ①	断线统计
     */
    public const string Event_FailOverTension = "张力条太高断线";
    /// <summary>
    /// These are the three ways a hooked fish is lost: tension too high, tension too low, line
    /// length exceeded.
    /// </summary>
    public const string Event_FailLooseTension = "张力条太低脱钩";
    public const string Event_FailLineBreak = "超过鱼线长度断线";
    /*
     * ②	拽钓使用统计
     */
    public const string Event_PopDrag = "拽钓—弹出拽钓";
    /// <summary>
    /// The drag-fishing and rage-skill events each count how often the option was shown and how
    /// often it was used.
    /// </summary>
    public const string Event_UseDrag = "拽钓—使用拽钓";
    /*
     * ③	怒技使用统计
     */
    public const string Event_PopAngry = "怒技—弹出怒技";
    public const string Event_UseAngry = "怒技—使用怒技";
    /*
     * ⑤	资源更新统计
     */
    public const string Event_VerUpdatePop = "资源更新—界面弹出";
    /// <summary>
    /// These version update events cover popup, confirm, success, cancel and the phone back key.
    /// </summary>
    public const string Event_VerUpdateSure = "资源更新—点击确定";
    public const string Event_VerUpdateSuc = "资源更新—更新成功";
    public const string Event_VerUpdateCancel = "资源更新—点击取消";
    public const string Event_VerUpdateEsc = "资源更新—手机返回键";
    /*
     * ⑥	提前解锁统计
     */
    public const string Event_PopUnlockPop = "提前解锁—界面弹出";
    /// <summary>
    /// These early-unlock events cover popup, pay, close, back key and success.
    /// </summary>
    public const string Event_PopUnlockPay = "提前解锁—点击付费";
    public const string Event_PopUnlockClose = "提前解锁—点击关闭";
    public const string Event_PopUnlockEsc = "提前解锁—手机返回键";
    public const string Event_PopUnlockSuc = "提前解锁—成功解锁";
    /*
     * ⑦	客服统计
     */
    public const string Event_KeFuIconClick = "客服—点击ICON";
    /// <summary>
    /// These customer service events cover the icon and each copy button, then confirm and close.
    /// </summary>
    public const string Event_KeFuCopyPhone = "客服—复制客服电话";
    public const string Event_KeFuCopyQQ = "客服—复制客服QQ";
    public const string Event_KeFuCopyQQGroup = "客服—复制玩家交流群";
    public const string Event_KeFuCopyWeChat = "客服—复制公众号";
    public const string Event_KeFuClickSure = "客服—点击确定按钮";
    public const string Event_KeFuClickClose = "客服—点击关闭按钮";
    /*
     * ⑬	钓鱼成功奖励统计
     */
    public const string Event_FishingSuc = "钓鱼成功奖励";
    /*
     * ⑭	兑换码统计
     */
    public const string Event_CDKPopUp = "兑换码—弹出";
    /// <summary>
    /// These redeem code events cover popup, wrong input, a repeated code and a successful claim.
    /// </summary>
    public const string Event_CDKInputError = "兑换码—输入错误";
    public const string Event_CDKRepeat = "兑换码—号码重复";
    public const string Event_CDKGetSuc = "兑换码—领取成功";
    #endregion

    #region Table_变量
    /// <summary>
    /// These are the display names of the paid packs. GetMoneyGiftName indexes this array by the
    /// integer value of PayItemType_SanWang, so the order of the entries must follow that enum.
    /// </summary>
    string[] m_strPayArray =
    {
        "0.1元礼包",
        "4元付费",
        "8元付费",
        "15元付费",
        "20元付费",
        "30元付费",
        "10元限时礼包",
        "15元失败礼包1级",
        "20元失败礼包16级"
    };
    /// <summary>
    /// Awake sets this static handle to the awakening object. If more than one object wakes, the
    /// last one is the one callers reach.
    /// </summary>
    public static DataEyeSDK Instance = null;
    
    /// <summary>
    /// Holds start times in seconds since startup, keyed by event id, for OnEventBegin_Time and
    /// OnEventEnd_Time. An entry exists only between a begin call and its end call.
    /// </summary>
    Dictionary<string, float> m_DicTime = new Dictionary<string, float>();
    /// <summary>
    /// Holds the parameters of the current fishing session. OnEventBegin clears and fills it, and
    /// OnEventEnd adds the result before sending it.
    /// </summary>
    public Dictionary<string, string> m_DicFishParam = new Dictionary<string, string>();
    public string m_strStartLevel = null;     //level begin 开始钓鱼的关卡
    /// <summary>
    /// Holds the realtime start of the current fishing session. It is 0 when no session is open,
    /// because OnEventEnd resets it.
    /// </summary>
    public float m_fFishingStart = 0f;
    #endregion



    #region Table_初始化

    /// <summary>
    /// When true, the map overload of OnEvent returns without reporting. That also mutes
    /// OnAquariumEvent and OnSecurityEvent, which report through it.
    /// </summary>
    public static bool bDataLock = false;
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 初始化DataEyeSDK
    /// </summary>
    /// <param name="strVersion"></param>
    public void Init(string strVersion)
    {
        DCAgent.setVersion(strVersion);
        // Debug mode is always switched on here, whatever version string is passed.
        DCAgent.setDebugMode(true);
        // The channel id passed to the agent is always empty.
        DCAgent.getInstance().initWithAppIdAndChannelId("YOUR_DATAEYE_APP_ID", string.Empty);

        // Age, gender, account type and game server are fixed values, not player data. SetLevel is
        // the only account field that changes later.
        DCAccount.setAge(1);
        DCAccount.setGender(DCGender.DC_UNKNOWN);
        DCAccount.setAccountType(DCAccountType.DC_Registered);
        DCAccount.setGameServer("1");

        // Reports the first flow step through StatisticsUIProc once the agent is configured, so
        // this call comes last in Init.
        Singleton<StatisticsUIProc>.Instance.EnterUI(StatisticUI.BeginGame);
    }

    /// <summary>
    /// 设置玩家等级
    /// </summary>
    /// <param name="nLevel"></param>
    public void SetLevel(int nLevel)
    {
        // Passes the player level straight to the SDK account. Call it again whenever the level
        // changes, because nothing here caches it.
        DCAccount.setLevel(nLevel);
    }

    #endregion
	
    #region Table_统计虚拟货币

    //---------------------------虚拟金币-----------------------------

    /// <summary>
    /// 统计虚拟金币增减
    /// </summary>
    /// <param name="reason"></param>
    /// <param name="coinType"></param>
    /// <param name="lost"></param>
    /// <param name="left"></param>
    public void OnVirtualMoneyChanged(
        string reason, string coinType, long lost, long left)
    {
        // The sign of the parameter picks the report despite its name: a positive value is a gain.
        // For example, 100 becomes a gain of 100.
        if (lost > 0)
        {
            GainVirtualMoney(reason, coinType, lost, left);
        }
        else
        {
            // Zero and negative values become a loss with the sign flipped, so -50 is reported as
            // a loss of 50 and 0 as a loss of 0.
            LostVirtualMoney(reason, coinType, -lost, left);
        }
    }

    //* 虚拟币增加
    private void GainVirtualMoney(string reason, string coinType, long gain, long left)
    {
        DCCoin.gain(reason, coinType, gain, left);
    }

    //* 虚拟币减少
    private void LostVirtualMoney(string reason, string coinType, long lost, long left)
    {
        DCCoin.lost(reason, coinType, lost, left);
    }

    /// <summary>
    /// 购买道具时的统计
    /// </summary>
    /// <param name="itemId">itemId</param>
    /// <param name="itemCount">该购买道具的个数</param>
    /// <param name="virturalCurrency">购买该道具时所用的虚拟货币总数量</param>
    /// <param name="currencyType">虚拟货币类型名称</param>
    /// <param name="consumePoint">消费点</param>
    public void BuyItem(string itemId, int itemCount,
        long virturalCurrency, string currencyType, string consumePoint)
    {
        // Turns the item id into a category label and a shop name before reporting. An id that
        // matches no category sends empty strings for both.
        string strItemType = GetItemType(itemId);
        string strItemName = GetItemName(itemId);
        DCItem.buy(strItemName, strItemType, itemCount, virturalCurrency, currencyType, consumePoint);
    }

    //* 充值成功统计
    public void PaymentSuccess(string orderId, string strGiftName, double currencyAmount, string currencyType, string paymentType)
    {
        // Forwards a completed payment unchanged. The gift name is whatever the caller passes, for
        // example a text from GetMoneyGiftName.
        DCVirtualCurrency.paymentSuccess(orderId, strGiftName, currencyAmount, currencyType, paymentType);
    }
    #endregion

    #region Table_钓鱼统计
    public string GetGoldEventName(int nAdd, int nPrice)
    {
        // Builds the name from the price, a fixed middle text and the amount. A price of 10 and
        // nAdd of 1000 give 10钻石兑1000金币.
        string strParam = nPrice.ToString() + "钻石兑" + nAdd + VirMoney_Gold;
        return strParam;
    }

    public string GetEnergyEventName(int nAdd, int nPrice)
    {
        // The same pattern ends in the energy currency name: a price of 5 and nAdd of 20 give
        // 5钻石兑20体力.
        string strParam = nPrice.ToString() + "钻石兑" + nAdd + VirMoney_Energy;
        return strParam;
    }

    public string GetMoneyGiftName(PayItemType_SanWang eType)
    {
        // The enum value is used directly as the array index. A value of 2 gives 8元付费, and a value
        // outside 0 to 8 throws IndexOutOfRangeException.
        string strName = m_strPayArray[(int)eType];
        return strName;
    }

    #endregion

    #region Table_道具统计

    /// <summary>
    /// 获取道具的类型
    /// </summary>
    /// <param name="strItemID"></param>
    /// <returns></returns>
    public static string GetItemType(string strItemID)
    {
        // The checks run in a fixed order and the first match wins. The returned labels are the
        // shared button and parameter texts declared above.
        if (GameData.IsRod(strItemID))
        {
            return EventInGameUIParam_BtnRod;
        }
        else if (GameData.IsLure(strItemID))
        {
            return EventInGameUIParam_BtnLure;
        }
        else if (GameData.IsLine(strItemID))
        {
            return EventInGameUIParam_BtnLine;
        }
        else if (GameData.IsEtc(strItemID))
        {
            // Etc items are reported with the booster label, the same text the fishing session
            // uses for booster keys.
            return Event_FishingParam_Boster;
        }
        else if (GameData.IsReel(strItemID))
        {
            return EventInGameUIParam_BtnReel;
        }
        else if (GameData.IsKey(strItemID))
        {
            return EventInGameUIParam_BtnKey;
        }

        // An id that matches no category gets an empty type.
        return string.Empty;
    }

    /// <summary>
    /// 获得道具名称
    /// </summary>
    /// <param name="strItemID"></param>
    /// <returns></returns>
    public static string GetItemName(string strItemID)
    {
        // Unlike GetItemType, these checks are separate ifs. If an id matches more than one
        // category, the later match overwrites the name.
        string strItemName = string.Empty;
        if (GameData.IsRod(strItemID))
        {
            ItemRodData pItemData = GameData.GetItemRod(strItemID);

            // Each category's data is wrapped in ShopItemData so that every category reads its
            // name from the same m_strName field.
            ShopItemData shopData = new ShopItemData(pItemData);
            strItemName = shopData.m_strName;
        }
        if (GameData.IsLure(strItemID))
        {
            ItemBaitData pItemData = GameData.GetItemLure(strItemID);

            ShopItemData shopData = new ShopItemData(pItemData);
            strItemName = shopData.m_strName;
        }
        if (GameData.IsLine(strItemID))
        {
            ItemLineData pItemData = GameData.GetItemLine(strItemID);

            ShopItemData shopData = new ShopItemData(pItemData);
            strItemName = shopData.m_strName;
        }
        if (GameData.IsEtc(strItemID))
        {
            ItemEtcData pItemData = GameData.GetItemEtc(strItemID);

            ShopItemData shopData = new ShopItemData(pItemData);
            strItemName = shopData.m_strName;
        }
        if (GameData.IsReel(strItemID))
        {
            ItemReelData pItemData = GameData.GetItemReel(strItemID);

            ShopItemData shopData = new ShopItemData(pItemData);
            strItemName = shopData.m_strName;
        }
        // Key ids return the key tier text at once. A key that matches none of the three tiers
        // falls through and keeps the name from any earlier branch, otherwise an empty string.
        if (GameData.IsKey(strItemID))
        {
            if (GameData.IsKey_King(strItemID))
            {
                return Event_ChestParamKing;
            }
            else if (GameData.IsKey_Silver(strItemID))
            {
                return Event_ChestParamSilver;
            }
            else if (GameData.IsKey_Copper(strItemID))
            {
                return Event_ChestParamCopper;
            }
        }

        return strItemName;
    }

    public void GetItem(string itemId, int itemCnt, string reason)
    {
        // Reports an item gained for the given reason. The name and type come from the same
        // lookups that BuyItem and ConsumeItem use.
        string strItemType = GetItemType(itemId);
        string strItemName = GetItemName(itemId);

        DCItem.get(strItemName, strItemType, itemCnt, reason);
    }

    public void ConsumeItem(string itemId, int itemCnt, string reason)
    {
        // Reports an item used up for the given reason. The two lookups can run in either order
        // because neither changes state.
        string strItemName = GetItemName(itemId);
        string strItemType = GetItemType(itemId);
        DCItem.consume(strItemName, strItemType, itemCnt, reason);
    }

    #endregion

    #region Table_关卡和任务统计

    //----------------------任务统计-----------------------
    /// <summary>
    /// 任务开始时的统计
    /// </summary>
    /// <param name="taskId"></param>
    /// <param name="type"></param>
    public void TaskBegin(string taskId, DCTaskType type)
    {
        // The task methods pass through to DCTask and, unlike the level methods, leave this
        // object's fields untouched.
        DCTask.begin(taskId, type);
    }
    /// <summary>
    /// 任务完成时的统计
    /// </summary>
    /// <param name="taskId"></param>
    public void TaskComplete(string taskId)
    {
        DCTask.complete(taskId);
    }
    /// <summary>
    /// 任务失败时的统计
    /// </summary>
    /// <param name="taskId"></param>
    /// <param name="reason"></param>
    public void TaskFail(string taskId, string reason)
    {
        DCTask.fail(taskId, reason);
    }

    //----------------------关卡统计-----------------------

    /// <summary>
    /// 关卡开始时的统计
    /// </summary>
    /// <param name="levelId"></param>
    public void LevelBegin(string levelId)
    {
        // Stores the level id so StartLevel can tell other code which level is running until it
        // completes or fails.
        m_strStartLevel = levelId;

        DCLevels.begin(levelId);
    }

    /// <summary>
    /// 关卡完成时的统计
    /// </summary>
    /// <param name="levelId"></param>
    public void LevelComplete(string levelId)
    {
        // Clears the stored level no matter which id is passed, so completing any level ends the
        // tracked one.
        m_strStartLevel = null;
        DCLevels.complete(levelId);
    }
    /// <summary>
    /// 关卡失败时的统计
    /// </summary>
    /// <param name="levelId"></param>
    /// <param name="reason"></param>

    public void LevelFail(string levelId, string reason)
    {
        m_strStartLevel = null;
        // Failure also clears the stored level and reports the reason text, such as one of the
        // LevelFail_ values.
        DCLevels.fail(levelId, reason);
    }

    #endregion

    #region Table_通用统计
    /// <summary>
    /// Forwards the count unchanged. This call does not check bDataLock.
    /// </summary>
    public void OnEventCount(string eventId, int nCount)
    {
        DCEvent.onEventCount(eventId, nCount);
    }

    public void OnAquariumEvent(string eventId, string strAquaID)
    {
        // Looks up the aquarium by id and adds its localized base name to every report. The name
        // is always the first parameter.
        AquariumData pAqua = GameData.GetAquarium(strAquaID);
        Dictionary<string, string> map = new Dictionary<string, string>();
        map.Add(Event_ParamName, LocalizationFish.Get(pAqua.m_strBaseID));
        // The buy and set-main cases add nothing beyond the name.
        if (eventId == Event_AquariumBuy)
        {
        }
        else if (eventId == Event_AquariumSetMain)
        {

        }
        else if (eventId == Event_AquariumIncreaseSize)
        {
            map.Add(Event_AquariumIncreaseSize_CurSize, pAqua.m_iMaxSize.ToString());
        }
        // Sends through the map overload of OnEvent, so bDataLock applies here.
        OnEvent(eventId, map);
    }

    public void OnSecurityEvent(string eventId)
    {
        Dictionary<string, string> map = new Dictionary<string, string>();
        // Attaches the current time, the machine id and the phone number to any security event id.
        map.Add(Event_Param_CurTime, UnityUtil.GetTime8Now());
        map.Add(Event_Param_MachineID, Singleton<UpdateVerManager>.Instance.GetMachineID());
        map.Add(Event_Param_MobileID, Singleton<UpdateVerManager>.Instance.GetPhone());
        OnEvent(eventId, map);
    }

    #endregion

    #region Table_自定义事件统计

    /// <summary>
    /// 自定义事件，统计次数（不带参数的事件）
    /// </summary>
    /// <param name="eventId"></param>
    public void OnEvent(string eventId, Dictionary<string, string> map = null)
    {
        // The lock is checked before anything is sent, so nothing is queued while it is set.
        if (bDataLock == true)
            return;
        // With no map, the plain event call is used rather than sending an empty parameter set.
        if (map == null)
        {
            DCEvent.onEvent(eventId);
        }
        else
        {
            DCEvent.onEvent(eventId, map);
        }
    }

    /// <summary>
    /// 自定义事件，统计次数（带参数的事件）
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="strLabel"></param>
    /// 
    public void OnEvent(string eventId, object strLabel)
    {
        // The label overload goes straight to DCEvent without checking bDataLock.
        DCEvent.onEvent(eventId, strLabel as string);
    }

    /// <summary>
    /// 自定义事件，统计时长，结合onEventBegin( String eventId )和onEventEnd ( String eventId )使用。
    /// </summary>
    /// <param name="eventId"></param>
    public void OnEventEnd(string eventId, string strReason = "")
    {
        // The fishing session is the only id sent as a duration with parameters. Every other id is
        // ended with the SDK's own end call.
        if (eventId == Event_Fishing)
        {
            // Realtime since startup keeps counting while Time.timeScale is changed, so pausing
            // does not shorten the measured session.
            float fCur = Time.realtimeSinceStartup;
            float fDura = fCur - m_fFishingStart;
            // Resetting the start to 0 marks the session as closed for FishingStartTime.
            m_fFishingStart = 0f;

            // The result key is present only if End already ran since the last Begin, because
            // Begin clears the map. The old result is removed so Add does not throw on the
            // duplicate key.
            if (m_DicFishParam.ContainsKey(Event_FishingParam_Ret))
            {
                Debug.LogError("事件统计错误：Begin和End不匹配");
                m_DicFishParam.Remove(Event_FishingParam_Ret);
            }
            m_DicFishParam.Add(Event_FishingParam_Ret, strReason);
            // The duration in seconds is truncated toward zero when cast to long, so a session
            // from 12.0 to 47.9 seconds is reported as 35.
            DCEvent.onEventDuration(eventId, m_DicFishParam, (long)fDura);
        }
        else
        {
            // Other ids close the timing that OnEventBegin opened through DCEvent.onEventBegin.
            DCEvent.onEventEnd(eventId);
        }
    }

    /// <summary>
    /// 按照时间统计的事件 Begin
    /// </summary>
    /// <param name="eventId"></param>
    public void OnEventBegin_Time(string eventId)
    {
        // A repeated begin for the same id replaces the earlier start, so only the latest begin
        // counts.
        float fCur = Time.realtimeSinceStartup;
        if (m_DicTime.ContainsKey(eventId))
            m_DicTime.Remove(eventId);

        m_DicTime.Add(eventId, fCur);
    }

    public void OnEventEnd_Time(string eventId)
    {
        float fOldTime = 0;
        // An end without a matching begin finds no entry and reports nothing.
        if (m_DicTime.TryGetValue(eventId, out fOldTime) == true)
        {
            float fCur = Time.realtimeSinceStartup;
            float fDis = fCur - fOldTime;
            m_DicTime.Remove(eventId);

            // Reports the stay under StayTime with the id as label. A begin at 30.2 and an end at
            // 95.9 give (long)65.7, which is 65.
            DCEvent.onEventDuration(StayTime, eventId, (long)fDis);
        }
    }

    /// <summary>
    /// 自定义事件，统计时长，结合onEventEnd ( String eventId )使用。
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="map"></param>  后台参数列表排序将按该mapping表数据顺序展现
    public void OnEventBegin(string eventId, Dictionary<string, string> map = null)
    {
        // The fishing session is not started in the SDK here. Its parameters and start time are
        // kept locally and sent once by OnEventEnd.
        if (eventId == Event_Fishing)
        {
            m_fFishingStart = Time.realtimeSinceStartup;
            // Clearing first keeps parameters from an earlier session out of this one.
            m_DicFishParam.Clear();

            ShopItemData currentLine = new ShopItemData(EquipInfo.currentLine);
            ShopItemData currentLure = new ShopItemData(EquipInfo.currentLure);
            ShopItemData currentReel = new ShopItemData(EquipInfo.currentReel);
            ItemEtcData[] boosterItems = EquipInfo.currentBoosters;
            // The fish name comes from UserInfo.LastFishRes, localized through LocalizationFish.
            m_DicFishParam.Add(Event_FishingParam_Fish, LocalizationFish.Get(UserInfo.LastFishRes.m_strFishID));
            m_DicFishParam.Add(Event_FishingParam_Line, currentLine.m_strName);
            m_DicFishParam.Add(Event_FishingParam_Lure, currentLure.m_strName);
            m_DicFishParam.Add(Event_FishingParam_Reel, currentReel.m_strName);
            // Boosters are numbered from 1 in array order, so two boosters add the keys 汽水1 and
            // 汽水2. An empty array adds none.
            for (int i = 0; i < boosterItems.Length; i++)
            {
                ShopItemData boosterItemShop = new ShopItemData(boosterItems[i]);
                string strBosterIdx = Event_FishingParam_Boster + (i + 1).ToString();
                m_DicFishParam.Add(strBosterIdx, boosterItemShop.m_strName);
            }
        }
        else
        {
            // For other ids the map argument is not forwarded; only the id starts the SDK timing.
            DCEvent.onEventBegin(eventId);
        }
    }



    #endregion

    #region Table_Get
    public string StartLevel
    {
        // Holds the id passed to LevelBegin, or null after LevelComplete or LevelFail, or if no
        // level has begun.
        get { return m_strStartLevel; }
    }
    public float FishingStartTime
    {
        // Holds the realtime start of the open fishing session, or 0 when none is open.
        get { return m_fFishingStart; }
    }
    #endregion


    #region Table_释放处理
    void OnDestroy()
    {
        // Tells the agent the process is exiting when this object is destroyed, which ends
        // reporting for the session.
        DCAgent.onKillProcessOrExit();
    }
    #endregion


}
