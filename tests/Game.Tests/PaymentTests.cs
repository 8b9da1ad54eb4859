// Money, shops, payments and the channel SDKs: the build's channel comes from the SDKType resource
// at boot; the shops sell through MsgManager, SinglePay and the channel's plugin to the phone's
// billing, which answers unpaid unless a test gives it its own billing; gift packs, the item
// shop and bag, exp and level up, and the developer console.
using System;
using Android;
using UnityEngine;
using Xunit;

public class PaymentTests : GameTest
{
    /// <summary>
    /// Holds the SDKType text as it was before BootAs changed it. It stays null when a test boots
    /// the shipped channel, and Dispose then leaves the resource alone.
    /// </summary>
    string m_strShippedSDK;

    public override void Dispose()
    {
        // The channel is restored before the base teardown so that the next test boots with the
        // shipped SDKType text.
        if (m_strShippedSDK != null) SDKType.text = m_strShippedSDK;
        base.Dispose();
    }

    /// <summary>
    /// Loads the resource on every read; BootAs and Dispose both write the text through it.
    /// </summary>
    static TextAsset SDKType { get { return (TextAsset)Resources.Load("SDKType", typeof(TextAsset)); } }

    /// <summary>Boots a build of another channel: its SDK type in the SDKType resource.</summary>
    void BootAs(string sdk)
    {
        // BootAs is called at most once per test, since a second call would record the first
        // call's text as the one to restore.
        m_strShippedSDK = SDKType.text;
        // The channel becomes the first of the three semicolon-separated parts, for example
        // "cm;official;Fishing".
        SDKType.text = sdk + ";official;Fishing";
        Boot();
    }

    /// <summary>A channel's billing of a test: every pay answers the given state.</summary>
    public class Billing
    {
        /// <summary>
        /// The state that every pay answer reports; 0 stands for paid in the tests that bill with
        /// it.
        /// </summary>
        readonly int m_iState;
        public Billing(int state) { m_iState = state; }
        /// <summary>
        /// Both the SMS-style pay and the online doSdkPay answer at once with the fixed state, so a
        /// buy resolves within the wait that follows the tap.
        /// </summary>
        public void pay(JSONObject args, Action<int, string> answer) { answer(m_iState, "test billing"); }
        public void doSdkPay(JSONObject args, Action<int, string> answer) { answer(m_iState, "test billing"); }
    }

    static void Bill(string invoker, int state)
    {
        // Registers the Billing under the invoker's Java class name, so that channel's pay calls
        // reach it instead of the default billing.
        Java.Classes[Java.Invokers + invoker] = new Billing(state);
    }

    static bool Called(string call)
    {
        // Matches a whole log entry, that is the invoker, the method and its arguments, such as
        // "MethodInvokerTelecomPayment.pay [1,\"\"]".
        return Java.Activity.Calls.Contains(Java.Invokers + call);
    }

    public class CmMusicOff : MethodInvokerCmPayment
    {
        /// <summary>
        /// Only isMusicEnabled is overridden; it answers -1, which the China Mobile boot takes as
        /// music off.
        /// </summary>
        public override void isMusicEnabled(JSONObject args, Action<int, string> answer) { answer(-1, "music off"); }
    }

    /// <summary>
    /// Each row gives a channel, the carrier and online pay types it should set, and whether the
    /// telecom init call and the About and More Games buttons appear. Only qihoo expects the login
    /// button.
    /// </summary>
    [Theory]
    [InlineData("telcom", PayType_SanWang.telcom, PayType_Online.nil, true)]
    [InlineData("cm", PayType_SanWang.cm, PayType_Online.nil, false)]
    [InlineData("qihoo", PayType_SanWang.nil, PayType_Online.qihoo, false)]
    public void TheBootTakesTheChannelOfTheSDKTypeAndShowsAboutAndMoreGamesForTelecomOnly(string sdk, PayType_SanWang eSanWang, PayType_Online eOnline, bool bTelecom)
    {
        BootAs(sdk);
        Wait(1f);

        Assert.Equal(eSanWang, Singleton<SingleAndroidPluginSdk>.Instance.EPayTypeSanWang);
        Assert.Equal(eOnline, Singleton<SingleAndroidPluginSdk>.Instance.EPayTypeOnline);
        Assert.Equal(bTelecom, Called("MethodInvokerTelecomPayment.initPay []"));
        Assert.Equal(bTelecom, Screen().Contains("btnMoreGame button"));
        Assert.Equal(bTelecom, Screen().Contains("btnAbout button"));
        Assert.Equal(eOnline == PayType_Online.qihoo, Screen().Contains("btnLogin_Channel button"));
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void TheShippedBuildSellsJewelsByTelecomSmsAndAnUnpaidBuyAddsNoJewelsAndTellsThePlayer()
    {
        Boot();
        SkipTutorial();
        Do("tap btnBuyCash");
        Wait(1f);
        string shop = Screen();
        Assert.Contains("[view] UI_BuyJewel", shop);
        Assert.Contains("item01/lblValueDes label \"一小袋钻石\"", shop);
        Assert.Contains("item01/lblValueBase label \"40钻石\"", shop);
        Assert.Contains("item01/btnBuy/lblPrice label \"4\"", shop);
        Assert.Contains("Telcom_BG sprite", shop);
        Assert.DoesNotContain("item05", shop);

        // The shipped telecom build pays item01 through pay point 1. The default billing answers
        // unpaid, so a failure toast shows, the jewels stay at 10 and the shop stays open.
        Do("tap item01/btnBuy");
        Wait(1f);

        Assert.True(Called("MethodInvokerTelecomPayment.pay [1,\"\"]"));
        Assert.Contains("支付失败", Java.Activity.Toasts);
        Assert.Equal(10, UserInfo.Data.m_iCash);
        Assert.Contains("TopBar/lblCash label \"10\"", Screen());
        Assert.Contains("[view] UI_BuyJewel", Screen());
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void APaidSmsRowAddsItsJewelsAndItsGiftAndTheTopBarCountsThemUp()
    {
        Boot();
        SkipTutorial();
        Bill("MethodInvokerTelecomPayment", 0);
        Do("tap btnBuyCash");
        Wait(1f);

        // With billing answering 0, item02 gives 80 jewels plus a 5-jewel gift: 10 + 80 + 5 = 95,
        // which the top bar also reaches after counting up.
        Do("tap item02/btnBuy");
        Wait(2f);

        Assert.Equal(10 + 80 + 5, UserInfo.Data.m_iCash);
        Assert.Contains("TopBar/lblCash label \"95\"", Screen());
    }

    [Fact]
    public void TheGoldShopTradesJewelsForGoldAndTooFewJewelsOpenTheJewelShop()
    {
        Boot();
        SkipTutorial();
        Do("tap btnBuyGold");
        Wait(1f);

        // Gold item02 costs more than the 10 jewels held, so the jewel shop opens and nothing is
        // spent.
        Do("tap item02/btnBuy");
        Wait(1f);
        Assert.Contains("[view] UI_BuyJewel", Screen());
        Assert.Equal(10, UserInfo.Data.m_iCash);
        Assert.Equal(0, UserInfo.Data.m_iGold);

        Do("tap bg03Bottom/btnOk");
        Wait(1f);
        // Gold item01 takes all 10 jewels and gives 1000 gold.
        Do("tap item01/btnBuy");
        Wait(2f);
        Assert.Equal(0, UserInfo.Data.m_iCash);
        Assert.Equal(1000, UserInfo.Data.m_iGold);
        Assert.Contains("TopBar/lblGold label \"1,000\"", Screen());
    }

    [Fact]
    public void TheTimeChestIsUnpaidAndItsDontShowTodayToggleIsSaved()
    {
        Boot();
        SkipTutorial();
        Do("tap Event_TimeChest/reParent/tmSprParent");
        Wait(1f);
        Assert.Contains("bg/lblTitle label \"10元大礼包\"", Screen());

        // The time chest uses pay point 6. Unpaid, the jewels stay at 10 and the buy button
        // remains.
        Do("tap btnJudge");
        Wait(1f);
        Assert.True(Called("MethodInvokerTelecomPayment.pay [6,\"\"]"));
        Assert.Contains("支付失败", Java.Activity.Toasts);
        Assert.Equal(10, UserInfo.Data.m_iCash);
        Assert.Contains("bg/btnJudge button,sprite", Screen());

        // The toggle closes the popup, and its state survives Restart as TimeChest_NeedShow false.
        Do("tap togClose");
        Wait(1f);
        Assert.DoesNotContain("ViewTiny_TimeChest", Screen());
        Restart();
        Assert.False(UserInfo.TimeChest_NeedShow);
    }

    [Fact]
    public void APaidTimeChestGivesItsWholePackAndItsIconGoes()
    {
        Boot();
        SkipTutorial();
        Bill("MethodInvokerTelecomPayment", 0);
        Do("tap Event_TimeChest/reParent/tmSprParent");
        Wait(1f);

        Do("tap btnJudge");
        Wait(1f);

        // A paid time chest gives 120 jewels, 61000 gold, two king keys and 50 of Drink_0003_01.
        // It then marks the chest bought and removes its icon.
        Assert.Equal(10 + 120, UserInfo.Data.m_iCash);
        Assert.Equal(61000, UserInfo.Data.m_iGold);
        Assert.Equal(2, UserInfo.Data.m_iBoxKey_King);
        Assert.Equal(50, UserInfo.Instance.FindItem("Drink_0003_01").m_iCount);
        Assert.True(UserInfo.TimeChest_AlreadyBuy);
        Assert.DoesNotContain("Event_TimeChest", Screen());
    }

    [Fact]
    public void APaidOneCentChestOnChinaMobileGivesItsPackAndItsIconGoes()
    {
        // On China Mobile the one-cent chest uses pay point 0 and gives 20 jewels, 10000 gold and
        // one king key.
        BootAs("cm");
        SkipTutorial();
        Bill("MethodInvokerCmPayment", 0);
        Do("tap Event_yifenChest/reParent/tmSprParent");
        Wait(1f);
        Assert.Contains("lblPrice label \"0.01元\"", Screen());

        Do("tap btnJudge");
        Wait(1f);

        Assert.True(Called("MethodInvokerCmPayment.pay [0,\"\"]"));
        Assert.Equal(10 + 20, UserInfo.Data.m_iCash);
        Assert.Equal(10000, UserInfo.Data.m_iGold);
        Assert.Equal(1, UserInfo.Data.m_iBoxKey_King);
        Assert.True(UserInfo.Data.m_bFirstChestBuy);
        Assert.DoesNotContain("Event_yifenChest", Screen());
    }

    [Fact]
    public void ARodBoughtInTheShopRevealsItsOptionsAndYesEquipsIt()
    {
        Boot();
        SkipTutorial();
        Do("tap Grid/4");
        Wait(1f);
        Do("tap items/item01");
        Wait(1f);
        Assert.Contains("buttons/btnBuyGold/lblPrice label \"800\"", Screen());

        // The rod costs 800 gold; with none, the gold shop opens instead. After 1000 is added,
        // buying leaves 200.
        Do("tap btnBuyGold");
        Wait(1f);
        Assert.Contains("[view] UI_BuyGod", Screen());
        Do("tap UI_BuyGod(Clone)/btnClose");
        Singleton<MsgManager>.Instance.AddGold("test", 1000);
        // The item count is taken before the buy, so the new rod is found at that index once it is
        // appended.
        int iItems = UserInfo.Data.m_listItem.Count;
        Do("tap items/item01");
        Wait(1f);
        Do("tap btnBuyGold");
        // The four-second wait covers the option reveal before the dump is read.
        Wait(4f);

        string reveal = Screen();
        Assert.Equal(200, UserInfo.Data.m_iGold);
        Assert.Equal(iItems + 1, UserInfo.Data.m_listItem.Count);
        FishingItem rod = UserInfo.Data.m_listItem[iItems];
        Assert.Contains("bg/bg1/equipName label \"" + GameData.LocalizationRodFullName("Rod_0001_01", 0, rod.m_strAttr) + "\"", reveal);
        Assert.Contains("starMark/star1 sprite", reveal);
        Assert.DoesNotContain("starMark/star2 sprite", reveal);
        foreach (RodOptionData option in GameData.ListRodOption)
        {
            // One label per rod option, named by its order as three digits: order 7 gives
            // "(Clone)_007 label".
            Assert.Contains(string.Format("(Clone)_{0:000} label", option.m_iOrder), reveal);
        }
        Assert.Contains("bg/bg3/btnYes/lbl label \"装备\"", reveal);

        Do("tap btnYes");
        Wait(1f);
        Assert.Equal(rod.m_nItemUID, UserInfo.Data.m_equipment.m_nRodUID);
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void BuyingARodWithAFullBagOffersMoreRoomForItsPrice()
    {
        Boot();
        SkipTutorial();
        // Setting the rod slots to the current item count makes the bag full, so the buy offers an
        // expansion instead of the rod.
        UserInfo.Data.m_iSlotRod = UserInfo.Data.m_listItem.Count;
        int iSlot = UserInfo.Data.m_iSlotRod;
        Singleton<MsgManager>.Instance.AddGold("test", 6000);
        Do("tap Grid/4");
        Wait(1f);
        Do("tap items/item01");
        Wait(1f);
        Do("tap btnBuyGold");
        Wait(1f);
        Assert.Contains("背包已满。", Screen());

        Do("tap btnYes2");
        Wait(1f);

        // The bag grows to the size GetBuySlot gives for the old slot count. Gold drops from 6000
        // to 1000, so the 5000 went to the room and the rod was not bought.
        Assert.Equal(GameData.GetBuySlot(iSlot).m_iAfterBagSize, UserInfo.Data.m_iSlotRod);
        Assert.Equal(1000, UserInfo.Data.m_iGold);
        Assert.Contains("背包扩充完成", Screen());
        Do("tap btnYes1");
        Wait(1f);
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void TheBagPageBuysTheNextBagSizeAndTooLittleGoldOpensTheGoldShop()
    {
        Boot();
        SkipTutorial();
        Do("tap Grid/3");
        Wait(1f);
        Do("tap btnBuyBag");
        Wait(1f);
        string popup = Screen();
        // A new save shows the item count out of 20 and offers 25 slots for 5,000 gold. With no
        // gold, the gold shop opens and the size stays at 20.
        Assert.Contains("lblMyBagSlot label \"[#6fe8ff]我的背包 [#ffffff](" + UserInfo.Data.m_listItem.Count + "/20)\"", popup);
        Assert.Contains("lblMyBagDes label \"扩充后背包容量为25格。\"", popup);
        Assert.Contains("btnEnsure/lblBuyPrice label \"5,000\"", popup);

        Do("tap btnEnsure");
        Wait(1f);
        Assert.Contains("[view] UI_BuyGod", Screen());
        Assert.Equal(20, UserInfo.Data.m_iSlotRod);

        Do("tap UI_BuyGod(Clone)/btnClose");
        Singleton<MsgManager>.Instance.AddGold("test", 5000);
        Do("tap btnBuyBag");
        Wait(1f);
        Do("tap btnEnsure");
        Wait(1f);
        // With exactly 5000 gold added, the purchase goes through: 25 slots and 0 gold.
        Assert.Equal(25, UserInfo.Data.m_iSlotRod);
        Assert.Equal(0, UserInfo.Data.m_iGold);
    }

    /// <summary>
    /// Each row gives the channel, the shop tab, the row tapped and the exact call with its pay
    /// point arguments. The failure message lists every logged call.
    /// </summary>
    [Theory]
    [InlineData("mm", "btnSMS", "ContainerBase/item04", "MethodInvokerMmPayment.pay [4]")]
    [InlineData("qihoo", "btnInternetbank", "ContainerBase/item02", "MethodInvokerQiHoo.doSdkPay [\"\",1]")]
    [InlineData("oppo", "btnInternetbank", "ContainerBase/item05", "MethodInvokerOppoPayment.pay [4,\"\"]")]
    [InlineData("mi", "btnSMS", "ViewInner_MiCashShop(Clone)/item01", "MethodInvokerMi.pay [2]")]
    public void EachJewelShopRowPaysItsOwnPayPointOfTheChannel(string sdk, string tab, string row, string call)
    {
        BootAs(sdk);
        SkipTutorial();
        Do("tap btnBuyCash");
        Wait(1f);
        Do("tap " + tab);
        Wait(1f);

        Do("tap " + row + "/btnBuy");
        Wait(1f);

        Assert.True(Called(call), string.Join("\n", Java.Activity.Calls));
        Assert.Contains("支付失败", Java.Activity.Toasts);
        Assert.Equal(10, UserInfo.Data.m_iCash);
        Assert.Equal(0, Engine.ExceptionCount);
    }

    /// <summary>
    /// Each row gives the billing state, the jewels expected afterwards and the DC failure event,
    /// or null when paid. Paid rows differ in their gift: 80 + 5 for mm and 80 + 30 for qihoo.
    /// </summary>
    [Theory]
    [InlineData("cm", "MethodInvokerCmPayment", -2, 10, "付费取消")]
    [InlineData("cm", "MethodInvokerCmPayment", -3, 10, "付费失败")]
    [InlineData("mm", "MethodInvokerMmPayment", 0, 10 + 80 + 5, null)]
    [InlineData("union", "MethodInvokerUnionPayment", 1, 10, "付费失败")]
    [InlineData("qihoo", "MethodInvokerQiHoo", 0, 10 + 80 + 30, null)]
    [InlineData("oppo", "MethodInvokerOppoPayment", -2, 10, "付费失败")]
    [InlineData("mi", "MethodInvokerMi", -1, 10, "付费失败")]
    public void EachChannelMapsItsBillingsAnswerToAPayResultAndOnlyPaidAddsJewels(string sdk, string invoker, int state, int cash, string failEvent)
    {
        BootAs(sdk);
        SkipTutorial();
        Bill(invoker, state);
        Do("tap btnBuyCash");
        Wait(1f);
        // Cleared after the shop opens so that only events from this buy are counted.
        DCAgent.Told.Clear();

        Do("tap ContainerBase/item02/btnBuy");
        Wait(1f);

        Assert.Equal(cash, UserInfo.Data.m_iCash);
        // With a null failEvent the prefix becomes "DCEvent.onEvent(, ", and the check expects no
        // such line.
        Assert.Equal(failEvent != null, DCAgent.Told.Exists(l => l.StartsWith("DCEvent.onEvent(" + failEvent + ", ")));
    }

    [Fact]
    public void ABuildWithoutACarrierSellsBySmsOnlyAndABuyFailsAtOnceWithTheNoSimToast()
    {
        // A baidu build has no online tab. Its buy fails with the no-SIM toast before any pay
        // call, and ".pay " with its space matches every invoker's pay entry.
        BootAs("baidu");
        SkipTutorial();
        Do("tap btnBuyCash");
        Wait(1f);
        Assert.DoesNotContain("btnInternetbank", Screen());

        Do("tap item01/btnBuy");
        Wait(1f);

        Assert.Contains("未检测到SIM卡，无法支付", Java.Activity.Toasts);
        Assert.DoesNotContain(Java.Activity.Calls, c => c.Contains(".pay "));
        Assert.Equal(10, UserInfo.Data.m_iCash);
    }

    [Theory]
    [InlineData("qihoo", true)]
    [InlineData("baidu", true)]
    [InlineData("telcom", false)]
    public void TheBackKeyOnTheMainScreenExitsThroughTheChannelsOwnExitElseTheGamesDialog(string sdk, bool bChannelExit)
    {
        // qihoo and baidu quit at once through the channel without the game's dialog; telecom
        // shows the dialog and does not quit.
        BootAs(sdk);
        SkipTutorial();

        Do("key Escape");
        Wait(1f);

        Assert.Equal(bChannelExit, Engine.QuitRequested);
        Assert.Equal(!bChannelExit, Screen().Contains("确定要退出游戏吗？"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AChinaMobileBuildTakesItsSoundSwitchesFromTheMusicSwitchAtBoot(bool bOn)
    {
        // Only the off case replaces the invoker. The default's answer is read as music on, so
        // both sound switches follow it.
        if (!bOn) Java.Classes[Java.Invokers + "MethodInvokerCmPayment"] = new CmMusicOff();
        BootAs("cm");
        Wait(1f);

        Assert.True(Called("MethodInvokerCmPayment.isMusicEnabled []"));
        Assert.Equal(bOn, OptionInfo.m_bBGM);
        Assert.Equal(bOn, OptionInfo.m_bSFX);
    }

    [Fact]
    public void MoneyChangesKeepTotalsAtZeroOrAboveAndSpendingNeedsTheWholePrice()
    {
        Boot();
        MsgManager msg = Singleton<MsgManager>.Instance;

        // Spending 11 of the 10 jewels is refused and changes nothing; spending exactly 10
        // succeeds and leaves 0.
        Assert.False(msg.AddCash("test", -11));
        Assert.True(msg.AddCash("test", -10));
        Assert.Equal(0, UserInfo.Data.m_iCash);
        msg.AddGold("test", 300);
        bool bBought = false;
        // With no jewels BuyEnergy does not call back. After one jewel is added it does, leaving 0
        // jewels and the 300 gold untouched.
        msg.BuyEnergy(5, 1, () => bBought = true);
        Assert.False(bBought);
        msg.AddCash("test", 1);
        msg.BuyEnergy(5, 1, () => bBought = true);
        Assert.True(bBought);
        Assert.Equal(0, UserInfo.Data.m_iCash);
        Assert.Equal(300, UserInfo.Data.m_iGold);
    }

    [Fact]
    public void GainedExpFillsTheBarAndTheNextLevelRefillsEnergyGivesTwoJewelsAndShowsTheLevelUp()
    {
        Boot();
        Do("tap btnGoFishing");
        // Polls for up to 20 seconds until the exp checker exists in the fishing scene; the
        // failure message is the screen dump.
        Assert.True(RunUntil(() => ExpAutoCheck.Instance != null && UISceneManager.IsInGame, 20f), Screen());
        Wait(2f);
        int iCash = UserInfo.Data.m_iCash;
        // Energy is set low so the refill to 30 on level up is visible.
        UserInfo.Data.m_iEnergy = 3;

        // Half of level 1's exp shows 50%. The second half raises the level to 2, refills energy,
        // adds 2 jewels and opens the level-up.
        Singleton<MsgManager>.Instance.AddExp(GameData.GetMaxExp(1) / 2);
        Wait(3f);
        Assert.Contains("lblLevelPercent label \"50%\"", Screen());

        Singleton<MsgManager>.Instance.AddExp(GameData.GetMaxExp(1) / 2);
        Wait(3f);
        Assert.Equal(2, UserInfo.Data.m_iLevel);
        Assert.Equal(30, UserInfo.Data.m_iEnergy);
        Assert.Equal(iCash + 2, UserInfo.Data.m_iCash);
        Assert.Contains("[view] ViewTiny_LevelUpMain", Screen());
    }

    [Fact]
    public void TheDeveloperConsoleSetsTheLevelAndAddsGold()
    {
        Boot();
        // What PreTest.Awake adds when its console switch is on (off as shipped).
        PreStart.Instance.gameObject.AddComponent<EnableCMD>();
        // Opens the TestLevel console; each typed command sets the field it names.
        Do("gui TestLevel");

        Do("type Input money 500");
        Do("type Input level 3");

        Assert.Equal(500, UserInfo.Data.m_iGold);
        Assert.Equal(3, UserInfo.Data.m_iLevel);
    }

    [Fact]
    public void ExpGainedOnAFullBarLevelsUp()
    {
        Boot();
        // A full bar shows 100% without levelling up; the next 10 exp brings level 2 and the
        // level-up view.
        UserInfo.Data.m_iExp = GameData.GetMaxExp(1);
        Do("tap btnGoFishing");
        Assert.True(RunUntil(() => ExpAutoCheck.Instance != null && UISceneManager.IsInGame, 20f), Screen());
        Wait(2f);
        Assert.Contains("lblLevelPercent label \"100%\"", Screen());

        Singleton<MsgManager>.Instance.AddExp(10);
        Wait(3f);
        Assert.Equal(2, UserInfo.Data.m_iLevel);
        Assert.Contains("[view] ViewTiny_LevelUpMain", Screen());
    }

    [Fact]
    public void ExpIsStillCountedAfterTheConsoleSetsALevelAlreadyReached()
    {
        Boot();
        // The exp checker is added by hand, since no fishing scene is loaded.
        PreStart.Instance.gameObject.AddComponent<ExpAutoCheck>();
        PreStart.Instance.gameObject.AddComponent<EnableCMD>();
        Do("gui TestLevel");
        Do("type Input level 9");
        Wait(2f);
        Tap("ViewTiny_LevelUpMain(Clone)/btnClose");
        // The second command sets level 9 again, a level already reached, after the first level-up
        // has been closed.
        Do("type Input level 9");
        Wait(2f);

        Singleton<MsgManager>.Instance.AddExp(10);
        Wait(2f);
        // After the 10 exp, the checker's count matches the saved exp.
        Assert.Equal(UserInfo.Data.m_iExp, ExpAutoCheck.Instance.m_CurrExp);
    }

    public class OppoLoginOk : MethodInvokerOppoPayment
    {
        /// <summary>
        /// Answers every login with the OK code, so a login started by the plugin after a cancel
        /// succeeds.
        /// </summary>
        public override void SDK_doLogin(JSONObject args, Action<int, string> answer) { answer((int)OppoApiResultState.GLOBAL_CODE_OK, "logged in"); }
    }

    [Fact]
    public void AFailedOppoLoginReportsFailureAndACancelLogsInAgainAndReportsThatResult()
    {
        Java.Classes[Java.Invokers + "MethodInvokerOppoPayment"] = new OppoLoginOk();
        BootAs("oppo");
        AndroidPaymentOppoPlugin oppo = Singleton<SingleAndroidPluginSdk>.Instance.AndriodPluginSdk.AndroidPaymentOppoPlugin;
        var results = new System.Collections.Generic.List<bool>();

        // A network error reports false once. A cancel reports false and logs in again, whose OK
        // reports true, giving false, false, true.
        oppo.OnLoginResult((int)OppoApiResultState.GLOBAL_CODE_NET_ERROR, results.Add);
        oppo.OnLoginResult((int)OppoApiResultState.GLOBAL_CODE_USER_CANCEL, results.Add);
        Wait(1f);

        Assert.Equal(new[] { false, false, true }, results);
    }

    [Fact]
    public void TheBackKeyWaitsForTheRodOptionsToBeRevealed()
    {
        Boot();
        SkipTutorial();
        Singleton<MsgManager>.Instance.AddGold("test", 1000);
        Do("tap Grid/4");
        Wait(1f);
        Do("tap items/item01");
        Wait(1f);
        Do("tap btnBuyGold");
        // Waits until the rod's name shows and the mask has unlocked, then presses back. After
        // four seconds the reveal's Yes button is still there.
        Assert.True(RunUntil(() => Screen().Contains("bg/bg1/equipName") && !ViewMask.IsLock, 3f), Screen());

        Do("key Escape");
        Wait(4f);

        Assert.Contains("bg/bg3/btnYes", Screen());
        Assert.False(ViewMask.IsLock);
    }

    [Fact]
    public void TheBuyBagPopupWithoutDataOffersTheNextBagSize()
    {
        Boot();
        SkipTutorial();
        // Init without data offers the same next size and price as the bag page: 25 slots for
        // 5,000.
        ViewTiny_BuyBag popup = ViewTiny_BuyBag.Instance;
        popup.Init();
        popup.Show();
        Wait(1f);

        Assert.Contains("lblMyBagDes label \"扩充后背包容量为25格。\"", Screen());
        Assert.Contains("btnEnsure/lblBuyPrice label \"5,000\"", Screen());
    }

    [Fact]
    public void TheBuyManagersFinalizerPassesShopsNeverOpenedOrClosed()
    {
        Boot();
        SkipTutorial();
        Tap("btnBuyGold");
        Tap("UI_BuyGod(Clone)/btnClose");
        UIBuyManager manager = Singleton<UIBuyManager>.Instance;

        // Runs the manager's finalizer by reflection after a gold shop has opened and closed; the
        // test passes if it throws nothing. SuppressFinalize stops the garbage collector from
        // running it again.
        typeof(UIBuyManager).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(manager, null);
        GC.SuppressFinalize(manager);
    }
}
