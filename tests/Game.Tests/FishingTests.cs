// The fishing scene and the gear: gear slots, the cast, the fight the reel button
// drives, landing, the line-break and casting-fail popups, the upgrade popup, the in-game menu,
// the scene's sound and scenery, the fish and map models and the aquarium; then the rules of
// gear stats, retry price, the day/night phase and the fever timer.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives one running game through GameTest's helpers, and the fishing ones share one
/// path: GoFishing, then CastAndHook, then either ReelIn or a wait for the fail popup.
/// </summary>
public class FishingTests : GameTest
{
    /// <summary>
    /// A property, not a cached field, so each read returns the current InGameProc.Instance,
    /// including after Restart has reset the statics and rebooted.
    /// </summary>
    static InGameProc Proc { get { return InGameProc.Instance; } }

    /// <summary>A player past the tutorial who has fished the first map before goes fishing
    /// there from the main screen's boat and the world map, until the rod is ready.</summary>
    void GoFishing()
    {
        Boot();
        // The lesson is set to LessonEnd in two places: through the save call and on the static
        // current-lesson field.
        UserInfo.Instance.SaveLessonInGame(UserInfo.LessonInGame.LessonEnd);
        UserInfo.eCurrLesson_InGame = UserInfo.LessonInGame.LessonEnd;
        // Marks Map1_1 as entered before, which gives the "fished the first map before" player
        // described above.
        UserInfo.Instance.AppendFirstEnter(MapInfo.Map1_1);
        // Three seconds of play after the boat tap let the world map come up before the map tile
        // is tapped.
        Tap("btnGoFishing", 3f);
        Tap("Map_0001_01");
        // All three conditions must hold together within 15 s. If they do not, the screen dump
        // becomes the failure message.
        Assert.True(RunUntil(() => Proc.m_eFishingState == FISHING_STATE.Ready && UI_InGame.Instance.Running && !ViewMask.IsLock, 15f), Screen());
    }

    /// <summary>
    /// The popup counts as ready only once its view is listed and the view mask is unlocked, so the
    /// taps that follow can reach its buttons.
    /// </summary>
    static void WaitFailPopup()
    {
        Assert.True(RunUntil(() => Screen().Contains("[view] ViewInGame_FailV2") && !ViewMask.IsLock, 15f), Screen());
    }

    /// <summary>Casts, has the given fish bite (the map's most common one unless said) and waits
    /// for the fight.</summary>
    static void CastAndHook(string strFishID = "Fish_01_01_01")
    {
        // Taps with zero seconds of play, so the Waiting check starts at once instead of after a
        // second of frames.
        Tap("ReelIcon", 0f);
        Assert.True(RunUntil(() => Proc.m_eFishingState == FISHING_STATE.Waiting, 3f), Proc.m_eFishingState.ToString());
        // Sets the fish ID only after Waiting has been reached, and then allows up to 10 s for the
        // bite and hook to lead into Fighting.
        TargetFishInfo.m_strFishID = strFishID;
        Assert.True(RunUntil(() => Proc.m_eFishingState == FISHING_STATE.Fighting, 10f), Proc.m_eFishingState.ToString());
    }

    /// <summary>Reels as a player keeping the tension low: a press whenever it has eased off.</summary>
    static void ReelIn()
    {
        // At most 200 presses. The loop ends as soon as the state leaves Fighting, whether the
        // fish was landed or the line broke.
        for (int i = 0; i < 200 && Proc.m_eFishingState == FISHING_STATE.Fighting; i++)
        {
            // The result of RunUntil is ignored, so if the tension stays at or above 0.35 for 5 s
            // the press happens anyway.
            RunUntil(() => EquipInfo.m_fCurrTensionRatio < 0.35f, 5f);
            Do("tap ReelIcon");
        }
    }

    [Fact]
    public void ACastFishIsFoughtWithTheReelAndLanded()
    {
        GoFishing();
        Assert.Contains("Equip/rod/duration label \"100/100\"", View("UI_InGame"));
        // Energy and gold are snapshotted before the cast, so the cast's cost and the catch's
        // reward can be checked as differences.
        int iEnergy = UserInfo.Data.m_iEnergy;
        int iGold = UserInfo.Data.m_iGold;

        Tap("ReelIcon", 0f);
        Assert.True(RunUntil(() => Proc.m_eFishingState == FISHING_STATE.Waiting, 3f));
        TargetFishInfo.m_strFishID = "Fish_01_01_02";
        // Waits for Hooking, not Fighting, so the strike effect can be caught after 0.1 s before
        // the fight begins.
        Assert.True(RunUntil(() => Proc.m_eFishingState == FISHING_STATE.Hooking, 10f));
        Wait(0.1f);
        Assert.Contains("SomeEffectCtrl/FishStrike", View("UI_InGame"));
        Assert.True(RunUntil(() => Proc.m_eFishingState == FISHING_STATE.Fighting, 2f));
        Assert.Contains("Tension/barTension bar", View("UI_InGame"));
        Assert.Equal(iEnergy - MapInfo.currentMap.m_iRequiresCastingEnergy, UserInfo.Data.m_iEnergy);
        string strFish = TargetFishInfo.currentFish.m_strID;
        ReelIn();

        Assert.Equal(FISHING_STATE.Landing, Proc.m_eFishingState);
        string ui = View("UI_InGame");
        Assert.Contains("LandingResult/lblName label \"" + LocalizationFish.Get(strFish) + "\"", ui);
        Assert.Contains("LandingResult/lblGold label \"+" + TargetFishInfo.m_iFishGold + "\"", ui);
        Assert.Equal(iGold + TargetFishInfo.m_iFishGold, UserInfo.Data.m_iGold);
        // The newest record is the last entry of m_listRecord, and it must name the fish that was
        // just landed.
        Assert.Equal(strFish, UserInfo.Data.m_listRecord[UserInfo.Data.m_listRecord.Count - 1].m_strFishID);

        // After 3.5 s of play the landing result is over and the rod is Ready again.
        Wait(3.5f);
        Assert.Equal(FISHING_STATE.Ready, Proc.m_eFishingState);
        Assert.Contains("Equip/rod/duration label \"99/100\"", View("UI_InGame"));
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void ReelingInTheSafeBandShowsCombosThatFillTheStunGauge()
    {
        GoFishing();
        CastAndHook();
        // Both HP fields are set to 1e6, so three presses cannot land the fish and end the fight
        // before the combo is read.
        TargetFishInfo.m_fCurrHP = TargetFishInfo.m_fHP = 1e6f;
        for (int i = 0; i < 3; i++)
        {
            // A press happens only while the tension ratio is strictly between 0.3 and 0.4. Three
            // such presses should read as "x3".
            RunUntil(() => EquipInfo.m_fCurrTensionRatio < 0.4f && EquipInfo.m_fCurrTensionRatio > 0.3f, 5f);
            Do("tap ReelIcon");
        }

        Assert.Contains("ComboCtrl/lblCombo label \"收线连击 x3\"", View("UI_InGame"));
        // The stun gauge sprite is expected at 0.05 after those three presses.
        Assert.Contains("Tension/sprStunGage sprite  0.05", View("UI_InGame"));
    }

    [Theory]
    [InlineData(TargetFishInfo.LineBreakReason.TensionLow, "张力太低，鱼跑掉了。")]
    [InlineData(TargetFishInfo.LineBreakReason.TensionHigh, "张力太高，鱼线断了。")]
    [InlineData(TargetFishInfo.LineBreakReason.MaxLineLength, "")]
    public void ALineBreakOpensTheFailPopupWithItsReason(TargetFishInfo.LineBreakReason eReason, string strDesc)
    {
        GoFishing();
        CastAndHook();
        // Only the current HP is raised. That keeps the fish from being landed while the chosen
        // break happens.
        TargetFishInfo.m_fCurrHP = 1e6f;
        if (eReason == TargetFishInfo.LineBreakReason.TensionHigh)
        {
            // Up to 20 presses with no play between them push the tension up. The loop stops once
            // the fight ends.
            for (int i = 0; i < 20 && Proc.m_eFishingState == FISHING_STATE.Fighting; i++) Do("tap ReelIcon");
        }
        else if (eReason == TargetFishInfo.LineBreakReason.MaxLineLength)
        {
            // Putting the fish's virtual distance at the full line length gives the MaxLineLength
            // break. The TensionLow row does nothing and just waits.
            TargetFishInfo.m_fVirtualDist = EquipInfo.m_fTotalLineLength;
        }
        WaitFailPopup();

        Assert.Equal(eReason, TargetFishInfo.LastLineBreakReason);
        string popup = View("ViewInGame_FailV2");
        Assert.Contains("lblFishName label \"" + LocalizationFish.Get(TargetFishInfo.currentFish.m_strID) + "\"", popup);
        Assert.Contains("lblPageNum label \"1/3\"", popup);
        // The check has no closing quote. For the MaxLineLength row, whose text is empty, any
        // description passes.
        Assert.Contains("lblDesc label \"" + strDesc, popup);
        // Page two of the three-page popup shows the retry text.
        Tap("btnPageRight");
        Assert.Contains("lblDesc label \"" + LocalizationFish.Get("_LandingFail_Retry_01") + "\"", View("ViewInGame_FailV2"));

        // Quit closes the popup and returns the rod to Ready.
        Tap("btnQuit", 1f);
        Assert.Equal(FISHING_STATE.Ready, Proc.m_eFishingState);
        Assert.DoesNotContain("ViewInGame_FailV2", Screen());
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void RetryPaysTheFishsJewelsAndFightsItAgain()
    {
        GoFishing();
        // There is no reeling, so the fight ends on its own and the fail popup comes up.
        CastAndHook();
        string strFish = TargetFishInfo.currentFish.m_strID;
        WaitFailPopup();
        // The retry price is read from the current map's fish list entry for the same fish. The
        // button must show that number.
        int iPrice = MapInfo.currentMap.m_fishes.Find(f => f.m_strFishID == strFish).m_iRetryCashPrice;
        Assert.Contains("btnAgain/lblRetryCost label \"" + iPrice + "\"", View("ViewInGame_FailV2"));
        int iCash = UserInfo.Data.m_iCash;

        Tap("btnAgain", 1f);

        // Cash drops by exactly that price, and the same fish is fought again with m_bRetry set.
        Assert.Equal(iCash - iPrice, UserInfo.Data.m_iCash);
        Assert.True(RunUntil(() => Proc.m_eFishingState == FISHING_STATE.Fighting, 3f));
        Assert.Equal(strFish, TargetFishInfo.currentFish.m_strID);
        Assert.True(TargetFishInfo.m_bRetry);
    }

    [Fact]
    public void RetryWithTooFewJewelsOpensTheJewelShopAndKeepsThePopup()
    {
        GoFishing();
        CastAndHook();
        WaitFailPopup();
        // Adding the negative of the current cash brings the jewels to zero.
        Singleton<MsgManager>.Instance.AddCash("test", -UserInfo.Data.m_iCash);

        Tap("btnAgain", 1f);

        // With no jewels, the state stays at LineBreakingNoti and the fail popup stays open under
        // the jewel shop.
        Assert.Equal(FISHING_STATE.LineBreakingNoti, Proc.m_eFishingState);
        Assert.Contains("[view] ViewInGame_FailV2", Screen());
        Assert.True(Screen().Contains("[view] UI_BuyJewel"), Screen());
    }

    [Fact]
    public void TheFirstBossFailOnTheBossQuestGivesATrialRodAndRetries()
    {
        GoFishing();
        foreach (string strQuest in new[] { "Q01010_01", "Q01010_02", "Q01010_03", "Q01010_04" })
        {
            // The four quests' param is set to "c" before the boss fish bites.
            QuestInfo.Instance.GetQuest_ByID(strQuest).m_param.m_strParam = "c";
        }
        CastAndHook("Fish_01_01_07");
        // Either the boss-fail intro or the trial rod's name counts as the start of the sequence.
        Assert.True(RunUntil(() => Screen().Contains("_Intro_BossFail") || Screen().Contains("碳素鱼竿"), 15f), Screen());
        // Taps the black background up to five times, 1 s apart, until the "BossFail" first-enter
        // mark exists.
        for (int i = 0; i < 5 && UserInfo.GetFirstEnter("BossFail") == null; i++)
        {
            Do("tap TypeFull/sprBlackBg");
            Wait(1f);
        }

        Assert.True(RunUntil(() => Proc.m_eFishingState == FISHING_STATE.Fighting, 3f), Screen());
        FishingItem rod = UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nRodUID);
        Assert.Equal("Rod_0012_01", rod.m_strItemID);
        // The trial rod is expected with a count of 15 and an upgrade level somewhere from 1 to 5.
        Assert.Equal(15, rod.m_iCount);
        Assert.InRange(rod.m_iUpgrade, 1, 5);
        Assert.Equal("Fish_01_01_07", TargetFishInfo.currentFish.m_strID);
        Assert.DoesNotContain("ViewInGame_FailV2", Screen());
    }

    [Fact]
    public void FromTheFailPopupTheShopDetourLoadsTheGearChangedThere()
    {
        GoFishing();
        FishingItem rod = new FishingItem { m_strItemID = "Rod_0012_01", m_iCount = 10, m_strAttr = "" };
        UserInfo.Instance.AddItem_Enhance(rod);
        CastAndHook();
        WaitFailPopup();

        Tap("btnGoShop", 1f);
        Assert.Contains("[view] ShopInfo", Screen());
        // Equips straight through UserInfo rather than the shop's buttons. Only the result after
        // closing the shop is checked.
        UserInfo.Instance.Equip(rod.m_nItemUID);
        Tap("ShopInfo(Clone)/btnClose", 1f);

        // After the shop closes, the last rod ID has changed and the driving distance equals the
        // new rod's length, with the fail popup still shown.
        Assert.Equal("Rod_0012_01", UserInfo.Data.m_equipment.m_strLastRodID);
        Assert.Equal(GameData.GetItemRod("Rod_0012_01").m_fLength, EquipInfo.m_fDrivingDist);
        Assert.Contains("[view] ViewInGame_FailV2", Screen());
    }

    [Fact]
    public void AfterLevelTwoTheFailChestComesBeforeTheFailPopupOnceADay()
    {
        GoFishing();
        // Level 3 puts the player past level two, so the fail chest is shown first.
        Singleton<MsgManager>.Instance.SetLevel(3);
        CastAndHook();
        Assert.True(RunUntil(() => Screen().Contains("[view] ViewTiny_FailChest") && !ViewMask.IsLock, 15f), Screen());
        Assert.DoesNotContain("[view] ViewInGame_FailV2", Screen());

        // Closing the chest opens the normal fail popup.
        Tap("ViewTiny_FailChest(Clone)/btnClose", 2f);
        Assert.Contains("[view] ViewInGame_FailV2", Screen());
        Tap("btnQuit", 1f);

        // A second fail in the same session brings no chest, which is the once-a-day rule.
        CastAndHook();
        WaitFailPopup();
        Assert.DoesNotContain("[view] ViewTiny_FailChest", Screen());
    }

    [Fact]
    public void AWornOutRodStopsTheCastAndTheCheckButtonOpensTheBagAtIt()
    {
        GoFishing();
        FishingEquipment equip = UserInfo.Data.m_equipment;
        // The rod's count is set to 0. Re-entering Ready then lets the UI show the red warning.
        UserInfo.Instance.SetItemCount(equip.m_nRodUID, 0);
        Proc.ChangeFishingState(FISHING_STATE.Ready);
        Wait(0.2f);
        Assert.Contains("Equip/rod/redWarning", View("UI_InGame"));

        // The cast is refused with a popup that gives its reason instead of moving to Waiting.
        Tap("ReelIcon", 1f);

        string popup = View("ViewTiny_CastingFail");
        Assert.Contains("lblCastingFailReason label \"鱼竿耐久度为0\"", popup);
        Assert.Contains("btnEnsure/lblBtnClose label \"" + LocalizationFish.Get("_Check_Casting") + "\"", popup);
        Tap("btnEnsure", 1f);
        // The check button opens the bag page showing the upgrade button, and the worn rod's count
        // stays 0.
        Assert.Contains("bagPage/btnUpgrade", View("ShopInfo"));
        Assert.Equal(FISHING_STATE.Ready, Proc.m_eFishingState);
        Assert.Equal(0, UserInfo.Instance.GetItem(equip.m_nRodUID).m_iCount);
    }

    [Fact]
    public void TheRodUpgradesForGoldAfterAConfirmAndShowsTheResultThenItsNextStep()
    {
        GoFishing();
        // The price of 500 must leave exactly 500, so this expects 1000 gold in hand after the
        // add.
        Singleton<MsgManager>.Instance.AddGold("test", 1000);
        FishingItem rod = UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nRodUID);
        Tap("Equip/rod", 1f);
        Tap("bagPage/btnUpgrade", 1f);
        string popup = View("ViewTiny_Upgrade");
        Assert.Contains("Base/lblEquipName label \"" + LocalizationFish.Get(rod.m_strItemID) + "\"", popup);
        Assert.Contains("Base/btnUseGold/lbl label \"500\"", popup);

        Tap("btnUseGold");
        // The gold upgrade asks for confirmation in a common dialog. The 5 s cover the upgrade's
        // result.
        Tap("ViewTiny_Common(Clone)/btnYes1", 5f);

        Assert.Equal(1, rod.m_iUpgrade);
        Assert.Equal(500, UserInfo.Data.m_iGold);
        popup = View("ViewTiny_Upgrade");
        Assert.Contains("Upgrade/lblTitle label \"强化成功\"", popup);
        Assert.Contains("Upgrade/btnYes", popup);
        // The result's yes button leads back to the base page for the next upgrade step, with the
        // gold button still enabled.
        Tap("Upgrade/btnYes", 1f);
        popup = View("ViewTiny_Upgrade");
        Assert.Contains("Base/Attr1/lblOld label \"11 →\"", popup);
        Assert.DoesNotContain("btnUseGold button,sprite (disabled)", popup);
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void AJewelUpgradeAlwaysSucceedsAndRaisesTheRodOptions()
    {
        GoFishing();
        FishingItem rod = UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nRodUID);
        // The rod is given "Big,1;" at upgrade 5 and 10 jewels, and a jewel upgrade is expected to
        // turn it into "Big,2;".
        rod.m_strAttr = "Big,1;";
        rod.m_iUpgrade = 5;
        Singleton<MsgManager>.Instance.AddCash("test", 10);
        Tap("Equip/rod", 1f);
        Tap("bagPage/btnUpgrade", 1f);

        Tap("btnUseCash", 5f);

        Assert.Equal("Big,2;", rod.m_strAttr);
        Assert.Contains("Upgrade/AddAttr1/lblNew", View("ViewTiny_Upgrade"));
    }

    [Fact]
    public void TheInGameMenuWarnsBeforeLeavingAFightAndLeavesOnYes()
    {
        GoFishing();
        Tap("btnMenu");
        // Outside a fight, no menu button is disabled. During a fight the bag button is disabled.
        Assert.DoesNotContain("button,sprite (disabled)", View("View_MenuInGame"));
        Tap("btnClose");

        CastAndHook();
        Tap("btnMenu");
        Assert.Contains("Grid/btnBag button,sprite (disabled)", View("View_MenuInGame"));
        Tap("btnMainView");
        // Leaving for the main view during a fight first shows the "_Ingame_Out" warning. Yes then
        // reaches UI_Main after 4 s.
        Assert.Contains("lblContent label \"" + LocalizationFish.Get("_Ingame_Out") + "\"", View("ViewTiny_Common"));
        Tap("btnYes1", 4f);

        Assert.Contains("[view] UI_Main", Screen());
    }

    [Fact]
    public void TheScenePlaysItsMusicAndEffectsAtTheSettingsVolumes()
    {
        GoFishing();
        AudioSource[] sources = Proc.m_SoundObject.GetComponentsInChildren<AudioSource>(true);
        // The sea ambient source is found by clip name among the scene's sound children, including
        // inactive ones.
        AudioSource ambient = Array.Find(sources, a => a.clip != null && a.clip.name == "BGSea");
        // The failure message lists the BGM option, its volume, the source volume and the state.
        Assert.True(ambient.isPlaying, OptionInfo.m_bBGM + " " + OptionInfo.nVolumeBGM + " " + ambient.volume + " " + Proc.m_eFishingState);
        Assert.False(Array.Find(SoundManager.Instance.GetComponents<AudioSource>(), a => a.clip != null && a.clip.name == "BackGround_Main").isPlaying);
        Tap("btnMenu");
        Tap("Grid/btnSystem", 1f);
        Tap("togBGM");
        // Turning BGM off mutes the ambient source. Turning it on sets it to nVolumeBGM × 0.01, so
        // a setting of 80 gives 0.8.
        Assert.Equal(0f, ambient.volume);
        Tap("togBGM");
        Assert.Equal(OptionInfo.nVolumeBGM * 0.01f, ambient.volume, 3);
        Tap("ViewTiny_Settings(Clone)/btnClose", 1f);

        CastAndHook();
        // Once the fight starts, the ambient track stops and BackGround_Fish plays.
        Assert.False(ambient.isPlaying);
        Assert.True(Array.Find(sources, a => a.clip != null && a.clip.name == "BackGround_Fish").isPlaying);
        // The last one-shot played must be one of the names in m_strGameEffect.
        Assert.Contains(Array.Find(sources, a => a.lastOneShot != null).lastOneShot.name, SoundObject.m_strGameEffect);
    }

    /// <summary>The phase of the day the clock gives on the first map (page 0): the hour's
    /// minutes and seconds folded into 1800 s, day to 720, sunset from 730 to 1090, night from
    /// 1100 to 1790, with 10 s blends between.</summary>
    static string PhaseNow()
    {
        // Seconds into the hour, from 0 to 3599.
        int iSec = DateTime.Now.Minute * 60 + DateTime.Now.Second;
        // Folds the hour into two half-hours. For example, 45:00 gives 2700, minus 1800, which is
        // 900, so SunsetTime. Exactly 1800 is not folded and reads as NightToNextDay.
        iSec = iSec > 1800 ? iSec - 1800 : iSec;
        return iSec < 720 ? "DayTime" : iSec < 730 ? "DayToSunset" : iSec < 1090 ? "SunsetTime"
            : iSec < 1100 ? "SunsetToNight" : iSec < 1790 ? "NightTime" : "NightToNextDay";
    }

    [Fact]
    public void TheSceneryFollowsTheClockAndTheMapAndFishModelsLoad()
    {
        GoFishing();
        Wait(1.5f);

        string strBefore = PhaseNow();
        // Strips "Start" from the cycle's name, so StartNightTime compares as NightTime.
        string strState = Proc.m_DayNightCycle.GetDayNightState().ToString().Replace("Start", "");
        // Either the phase before or after the read is accepted, in case the clock crosses a
        // boundary in between.
        Assert.Contains(strState, new[] { strBefore, PhaseNow() });
        Texture texSky = Proc.m_tmSky.GetComponent<Renderer>().material.GetTexture("_MainTex");
        // The prefix follows the phase's first word, so DayToSunset still expects tex_day_ and
        // SunsetToNight expects tex_sunset_.
        Assert.StartsWith(strState.StartsWith("Day") ? "tex_day_" : strState.StartsWith("Sunset") ? "tex_sunset_" : "tex_night_", texSky.name);
        Assert.NotNull(Proc.m_objMap.transform.Find("House_001(Clone)"));

        CastAndHook();
        Wait(0.5f);
        Assert.NotNull(Proc.m_objFish.transform.Find(TargetFishInfo.currentFish.m_strID + "(Clone)"));
    }

    [Fact]
    public void ALandedFishGoesIntoTheMainAquariumAndStaysThere()
    {
        GoFishing();
        CastAndHook();
        string strFish = TargetFishInfo.currentFish.m_strID;
        ReelIn();
        // Restart boots again on the same saves, so finding the fish afterwards shows it was
        // saved.
        Restart();

        FishingAquarium aqua = UserInfo.m_AquaData.GetAqua(UserInfo.m_AquaData.m_strMainAquaID);
        bool bFound = false;
        foreach (FishingAquaFish fish in aqua.m_listAquaFish) bFound |= fish.m_strFishID == strFish;
        Assert.True(bFound);
    }

    [Fact]
    public void TheAquariumListsEachTanksFishAndSellsMovesBuysAndEnlargesThem()
    {
        GoFishing();
        MsgManager msg = Singleton<MsgManager>.Instance;
        // Each fish goes into whichever tank GetPutAquaID returns. After five, the ID is empty and
        // the tank later reads 5/5.
        foreach (string strFish in new[] { "Fish_01_01_01", "Fish_01_01_07", "Fish_01_01_02", "Fish_01_01_01", "Fish_01_01_01" })
            msg.RequesetPutAqua(msg.GetPutAquaID(), new FishingAquaFish { m_strFishID = strFish, m_fFishLength = 0.3f });
        Assert.Equal(string.Empty, msg.GetPutAquaID());
        msg.AddGold("test", 3000);
        Tap("btnMenu");
        Tap("Grid/btnAqua", 1f);
        Tap("row01/btnFish");
        string list = View("UI_Aquarium");
        Assert.Contains("fishes/lblAqua label \"小鱼缸 5/5\"", list);
        Assert.Contains("fish02/lblName label \"" + LocalizationFish.Get("Fish_01_01_07") + "\"", list);
        // The boss fish sells for 60. Moving is disabled while there is only one tank.
        Assert.Contains("fish02/btnSell/lbl label \"60\"", list);
        Assert.Contains("fish01/btnMove button,sprite (disabled)", list);

        Tap("fish01/btnSell");
        // Selling one fish frees a place, so the first tank can take fish again.
        Assert.Equal("Aqua_0001_01", msg.GetPutAquaID());
        Tap("btnBuy");
        Assert.Contains("row02/lblSize label \"6\"", View("UI_Aquarium"));
        Tap("row02/btnMain");
        Tap("fish01/btnMove");
        // After one sale and one move, the enlarged first tank holds 3 of 8.
        Tap("row01/btnSize");
        Assert.Contains("fishes/lblAqua label \"小鱼缸 3/8\"", View("UI_Aquarium"));
        Tap("btnSellAll");
        Restart();

        Assert.Equal(new[] { "Aqua_0001_02", "Aqua_0002_01" }, UserInfo.m_AquaData.GetUserAqua().ToArray());
        Assert.Equal("Aqua_0002_01", UserInfo.m_AquaData.m_strMainAquaID);
        Assert.Equal(0, UserInfo.m_AquaData.GetAqua("Aqua_0001_02").m_listAquaFish.Count);
        Assert.Equal(1, UserInfo.m_AquaData.GetAqua("Aqua_0002_01").m_listAquaFish.Count);
        // 3000 − 2000 − 1000 + 4 × 20 = 1080 gold after the buy, the enlargement and four sales.
        Assert.Equal(3000 - 2000 - 1000 + 20 + 20 + 20 + 20, UserInfo.Data.m_iGold);
        foreach (string strEvent in new[] { "打开鱼列表", "移动鱼到其他水族箱", "出售鱼", "出售全部" })
            Assert.Contains("DCEvent.onEvent(水族箱里面, " + strEvent + ")", DCAgent.Told);
    }

    // ---------------- rules ----------------

    [Fact]
    public void TheAbilityIsRebuiltFromTheEquippedGearWhenAnItemChanges()
    {
        Boot();
        EquipAbilityInfo first = EquipInfo.currentAbility;
        // Reading twice gives the same object, so the ability is cached until an item changes.
        Assert.Same(first, EquipInfo.currentAbility);
        // The starting gear gives a base rod plus reel damage of 15.
        Assert.Equal(10 + 5, first.BaseRodDamage + first.BaseReelDamage);

        FishingItem rod = new FishingItem { m_strItemID = "Rod_0012_01", m_iCount = 1, m_iUpgrade = 2, m_strAttr = "Stun,2;" };
        UserInfo.Instance.AddItem_Enhance(rod);
        FishingItem soda = new FishingItem { m_strItemID = "Drink_0006_01", m_iCount = 1 };
        UserInfo.Instance.AddItem_Enhance(soda);
        UserInfo.Instance.Equip(rod.m_nItemUID);
        UserInfo.Instance.Equip(soda.m_nItemUID);

        EquipAbilityInfo now = EquipInfo.currentAbility;
        Assert.NotSame(first, now);
        // The rod at upgrade 2 is expected at its base damage × 1.2, truncated to an int.
        Assert.Equal((int)(GameData.GetItemRod("Rod_0012_01").m_fDamage * 1.2f), now.BaseRodDamage);
        // The common stun bonus is expected at 0.07, and the booster bonus at 0.1 once the drink
        // is equipped.
        Assert.Equal(0.05f + 0.02f, now.CommonOptionStunGaugeBonus, 4);
        Assert.Equal(0.1f, now.BoosterStrunGaugeBonus, 4);
    }

    [Theory]
    [InlineData("Rod_0001_01", 0, "Sr_0001_01", "Line_0001_01", 1, 300f, 150f, 3.672f, 0.534f, 100f)]
    [InlineData("Rod_0012_01", 5, "Sr_0002_01", "Line_0002_01", 10, 2324f, 1162f, 6f, 1f, 168f)]
    [InlineData("Rod_0001_01", 0, "Sr_0001_01", null, 1, 0f, 20f, 3f, 0.4f, 0f)]
    public void GearTurnsIntoTensionPowerAndClampedGearRatios(string strRod, int iUpgrade, string strReel, string strLine, int iLevel,
        float fQuantity, float fPower, float fGear, float fInvGear, float fLineLength)
    {
        Boot();
        UserInfo.Data.m_iLevel = iLevel;
        foreach (string strID in new[] { strRod, strReel, strLine })
        {
            if (strID == null) continue;
            // Only the rod gets the row's upgrade level. The reel and line stay at 0.
            FishingItem item = new FishingItem { m_strItemID = strID, m_iCount = 1, m_iUpgrade = strID == strRod ? iUpgrade : 0, m_strAttr = "" };
            UserInfo.Instance.AddItem_Enhance(item);
            UserInfo.Instance.Equip(item.m_nItemUID);
        }
        // The third row clears the line's UID, which gives an expected tension quantity of 0 and a
        // line length of 0.
        if (strLine == null) UserInfo.Data.m_equipment.m_nLineUID = 0;

        // Rebuilds EquipInfo from the equipped gear before any value is read.
        EquipUtil.SetEquipInfo();

        Assert.Equal(fQuantity, EquipInfo.m_fTensionQuantity, 2);
        // The current gauge starts at half the quantity, for example 300 × 0.5 = 150.
        Assert.Equal(fQuantity * 0.5f, EquipInfo.m_fCurrTensionGage, 2);
        Assert.Equal(fPower, EquipInfo.m_fPower, 2);
        Assert.Equal(fGear, EquipInfo.m_fGearRatio, 2);
        Assert.Equal(fInvGear, EquipInfo.m_fInvGearRatio, 2);
        // The geared power is the product, for example 150 × 3.672 = 550.8, compared to zero
        // decimals.
        Assert.Equal(fPower * fGear, EquipInfo.m_fGearRatioPower, 0);
        Assert.Equal(GameData.GetItemRod(strRod).m_fLength, EquipInfo.m_fDrivingDist);
        Assert.Equal(fLineLength, EquipInfo.m_fTotalLineLength);
    }

    [Fact]
    public void TheFeverLastsItsKeepTimeFromItsStart()
    {
        FeverTimeInfo fever = new FeverTimeInfo();
        // Started 30 s ago with a keep time of 90 s, so 60 s remain.
        fever.SetFeverInfo(DateTime.Now.AddSeconds(-30), DateTime.Today.AddDays(1), 90, 5, 5, 1);

        Assert.True(fever.isActive());
        // "59s" is accepted because a second may pass between the set and the read.
        Assert.Matches("^(1m 0s|59s)$", fever.GetFeverRemainTime());
        // 60 of 90 s remaining is about 0.667.
        Assert.InRange(fever.GetFeverRemainTimePercent(), 0.64f, 0.67f);
        Assert.False(fever.isEndFever(DateTime.Now));
        // 61 s from now is past the end, which is 60 s from now.
        Assert.True(fever.isEndFever(DateTime.Now.AddSeconds(61)));

        fever.SetFeverInfo(DateTime.Now, DateTime.Today.AddDays(1), 60, 3, 5, 0);
        Assert.Equal("0s", fever.GetFeverRemainTime());
        Assert.Equal(1f, fever.FeverDamagePercent);
        // The expected gauge of 0.6 equals 3 ÷ 5 from the call's arguments.
        Assert.Equal(0.6f, fever.GetFeverRemainGaugePercent(), 3);
    }

    [Theory]
    [InlineData(SCENE_PROC.InGame, "file:///missing")]
    [InlineData(SCENE_PROC.Intro, "file://")]
    public void TheSceneSoundReportsItsLoadWhenTheAmbientBundleFailsOrTheSceneHasNoSounds(SCENE_PROC eProc, string strURL)
    {
        TSinglePath.PathURL = strURL;
        bool bDone = false;
        new GameObject("SoundObject").AddComponent<SoundObject>().Init(eProc, (bool bResult) => bDone = true);
        Assert.True(RunUntil(() => bDone, 2f));
    }

    [Fact]
    public void ANightFlashEndsInThunder()
    {
        Boot();
        Tap("btnGoFishing", 8f);
        // Forces the cycle into night so a flash can happen, then waits up to 15 s for the thunder
        // clip on EffectSound.
        Proc.m_DayNightCycle.InitCheatDayNightCycle(SCENE_PROC.InGame, DAY_NIGHT_CYCLE.StartNightTime);
        AudioSource effect = GameObject.Find("EffectSound").GetComponent<AudioSource>();
        Assert.True(RunUntil(() => effect.lastOneShot != null && effect.lastOneShot.name == "conduct_thunder_1", 15f));
    }
}
