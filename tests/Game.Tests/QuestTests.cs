// NPC dialog, tutorial, quests, missions, achievements, daily sign and stage-up: each job
// as a player reaches it, then the rules they rest on (lesson stage order, quest states, reward
// sums, mission completion and time-out). A fish is landed the way the landing state does it:
// the hooked fish is set and its record goes to the server through PhantomOfService.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the game through the GameTest helpers (Boot, Tap, Wait, View, Screen, Restart) and checks
/// two things: what the screens show, and the state held in UserInfo, QuestInfo, MissionInfo and
/// AchievementInfo. The private helpers set up states that many tests share: a game past its
/// lessons, a landed fish, a quest looked up by id, and the first map reached. A landed fish moves
/// quests, missions and achievements forward through one FishingReqFishReward request. Many tests
/// call Restart near their end, so the checks after it show which state is saved and which is
/// rebuilt on the next start.
/// </summary>
public class QuestTests : GameTest
{
    /// <summary>Skips the lessons from the main screen as a player would.</summary>
    void BootPastLessons()
    {
        // Boot leaves the main screen up, and SkipTutorial works from there; tests that play the
        // lessons themselves call Boot alone.
        Boot();
        SkipTutorial();
    }

    static void Land(string strFishID, float fLength = 0.2f)
    {
        // The hooked fish id is set before the reward request is sent, matching the landing state;
        // the empty callback ignores the reply.
        TargetFishInfo.m_strFishID = strFishID;
        // The length only matters to quests that track size: Q01010_04 stores it and completes
        // somewhere between 0.25 and 0.35, so the 0.2 default never completes it.
        PhantomOfService.Instance.SendRequest(new FishingReqFishReward { m_strFishID = strFishID, m_fFishLength = fLength }, res => { });
    }

    static QuestDataAndParam Quest(string strID)
    {
        // The returned object pairs the quest's table data with its saved param, and several tests
        // write m_param.m_strParam directly to put a quest into a chosen state.
        return QuestInfo.Instance.GetQuest_ByID(strID);
    }

    /// <summary>From the main screen past the lessons, to the first map: the loading, then its story.</summary>
    static void GoToFirstMap()
    {
        // The waits cover the world map opening and then the map's loading, so the map's first
        // story is up when this returns.
        Tap("btnGoFishing", 3f);
        Tap("Map_0001_01", 8f);
    }

    // ---- NPC dialog ----

    [Fact]
    public void TheFirstMapsStoryShowsItsLinesOnTapsThenFishingBegins()
    {
        BootPastLessons();
        // Skipping the lessons leaves the WorldMapGuide first-enter mark set, and no story is up
        // on the main screen.
        Assert.NotNull(UserInfo.GetFirstEnter("WorldMapGuide"));
        Assert.DoesNotContain("NPCDialog", Screen());

        GoToFirstMap();
        string dialog = View("NPCDialog(Ctrl)");
        Assert.Contains("sprNpcFace sprite NPC01", dialog);
        Assert.Contains("lblLeftContent label \"欢迎来到海湾码头！新手钓手都从这里出发。\"", dialog);
        // While the story shows, the fishing state waits in FirstReady; it only becomes Ready once
        // the last line is closed.
        Assert.Equal(FISHING_STATE.FirstReady, InGameProc.Instance.m_eFishingState);
        Assert.NotNull(UserInfo.GetFirstEnter("Map_0001_01"));

        // The story has two lines, and each tap on the black background moves on by one line; the
        // second tap closes the dialog.
        Tap("sprBlackBg", 2f);
        Assert.Contains("lblLeftContent label \"完成教练的任务，就能去更远的海域了。\"", View("NPCDialog(Ctrl)"));
        Tap("sprBlackBg", 2f);
        Assert.DoesNotContain("NPCDialog", Screen());
        Assert.Equal(FISHING_STATE.Ready, InGameProc.Instance.m_eFishingState);
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void ACustomDialogTakesTheCallersStyleAndRunsItsCloseAction()
    {
        BootPastLessons();
        bool bHidden = false;
        // The style gives the float layout, a black-screen input, the water-man face (shown as
        // NPC04) and 0.5f, and the dialog takes these in place of its own.
        View_DialogCtrl.Instance.ShowDialog_Custom("_Intro_BossFail", new NpcDialogUISytle(Dialog_Style.Float, Dialog_InputType.BlackScreen, Dialog_ContentPlace.Left, Dialog_NpcType.WaterMan, 0.5f));
        // ActHide is set after the dialog is shown and still runs when the dialog hides, so the
        // callback is read at hide time.
        View_DialogCtrl.Instance.ActHide = () => bHidden = true;
        Wait(2f);

        string dialog = View("NPCDialog(Ctrl)");
        Assert.Contains("TypeFloat/bg/bg/float_sprNpcFace sprite NPC04", dialog);
        Assert.Contains("float_lblContent label \"黑鲷王力气很大，先用这根碳素鱼竿试试吧！\"", dialog);
        Tap("sprBlackBg");
        Assert.True(bHidden);
        Assert.DoesNotContain("NPCDialog", Screen());
    }

    // ---- tutorial ----

    [Fact]
    public void TheFirstLessonPromptsTheCastWithTextAndArrow()
    {
        Boot();
        // Lessons are not skipped here, so going fishing starts the casting lesson's first step.
        Tap("btnGoFishing", 8f);

        string screen = Screen();
        Assert.Contains("Lesson_ArrowTextP/ViewFloatText(Clone)/lblContent label \"按住按钮，松开时抛竿\"", screen);
        Assert.Contains("MainCtrl/ReelIcon/ArrowBlue(Clone)/arrow sprite arrow_blue", screen);
        Assert.Equal(UserInfo.LessonInGame.LessonCasting, UserInfo.eCurrLesson_InGame);
        Assert.Equal(UserInfo.LessonInGameCasting.Casting, UserInfo.eCurrLesson_InGameCasting);
        Assert.Equal(0, Engine.ExceptionCount);
    }

    /// <summary>Plays the lessons as a player following their prompts: a tap on a page goes
    /// on; where told to hold the reel, to reel into the power zone or to use the stun, quick
    /// presses; where told to let go, none; else presses keeping the tension in the middle.</summary>
    [Fact]
    public void TheLessonsArePlayedThroughTheirStepsAndEndBackOnTheMainScreen()
    {
        Boot();
        Tap("btnGoFishing", 8f);
        var lessons = new System.Collections.Generic.List<UserInfo.LessonInGame>();
        var pages = new System.Text.StringBuilder();
        string prompt = "";
        // Each press taps the reel button; the wait after it lets the game react before the next
        // read of the screen.
        Action<float> Press = seconds => { Do("tap ReelIcon"); Wait(seconds); }; // the button hides while a fish's state blinks
        // The loop ends once the lessons are done and the main view is back, with 1000 steps as a
        // cap against a stuck lesson.
        for (int step = 0; step < 1000 && !(UserInfo.LessonEnd && Screen().Contains("[view] UI_Main(")); step++)
        {
            // A lesson is recorded only when it differs from the last one recorded, so the list
            // holds each lesson once, in the order reached.
            if (lessons.Count == 0 || lessons[lessons.Count - 1] != UserInfo.eCurrLesson_InGame) lessons.Add(UserInfo.eCurrLesson_InGame);
            string dialog = Screen();
            // Only the text from the NPC_Dialog view onwards is searched, so labels on other views
            // are not read as prompts.
            dialog = dialog.Contains("[view] NPC_Dialog") ? dialog.Substring(dialog.IndexOf("[view] NPC_Dialog")) : "";
            foreach (string line in dialog.Split('\n'))
            {
                // Each enabled content line that differs from the current prompt becomes the new
                // prompt and is kept in pages for the checks below.
                if (line.Contains("Content label") && !line.Contains("(disabled)") && line != prompt) pages.AppendLine(prompt = line);
            }
            // fRatio is the tension as a share of its full amount; for example, a gauge of 30 out
            // of 100 gives 0.3.
            float fRatio = EquipInfo.m_fCurrTensionGage / EquipInfo.m_fTensionQuantity;
            // A fish counts as on the line in every fishing state except Ready, TutReady and
            // Waiting.
            bool bFish = InGameProc.Instance != null && InGameProc.Instance.m_eFishingState != FISHING_STATE.Ready &&
                InGameProc.Instance.m_eFishingState != FISHING_STATE.TutReady && InGameProc.Instance.m_eFishingState != FISHING_STATE.Waiting;
            // The branches are tried in order. First, an enabled dialog page is tapped through.
            // Next, a let-go prompt waits while tension is above 0.3; the cast prompt contains
            // "松开时" and is excluded. Next, hold, power-zone, keep-reeling and use-stun prompts, or
            // a hooked fish below 0.35, get quick presses. Next, a hooked fish above 0.5 gets a
            // wait. Otherwise the player presses and waits 0.3 seconds. For example, at 0.4 with a
            // fish and no such prompt, the final branch runs.
            if (dialog.Contains("sprBlackBg sprite") && !dialog.Contains("sprBlackBg sprite black (disabled)") && dialog.Contains("Content label")) Tap("sprBlackBg", 0.3f);
            else if (prompt.Contains("松开") && !prompt.Contains("松开时")) { if (fRatio > 0.3f) Wait(0.3f); else Press(0.3f); }
            else if (new[] { "按住", "力量区", "继续收线", "点击使用" }.Any(prompt.Contains) || bFish && fRatio < 0.35f) Press(0f);
            else if (bFish && fRatio > 0.5f) Wait(0.3f);
            else Press(0.3f);
        }

        // The lessons must come in this order, each once, ending in LessonEnd.
        Assert.Equal(new[] { UserInfo.LessonInGame.LessonCasting, UserInfo.LessonInGame.LessonReeling, UserInfo.LessonInGame.LessonPowerZone,
            UserInfo.LessonInGame.LessonStun, UserInfo.LessonInGame.LessonEnd }, lessons);
        foreach (string page in new[] { "按住收线", "张力条的高处是力量区", "张力满了，快松开收线！", "试着打出连击！", "眩晕值满了，点击使用！", "教学完成，这是给你的奖励。", "你已经是一名钓手了，出海去吧！" })
        {
            Assert.Contains(page, pages.ToString());
        }
        // Finishing the lessons records the TutComplete funnel flag as "1".
        Assert.Equal("\"1\"", DECustomEvent.Instance.rootJsonObj.GetField("TutComplete").ToString());
        Assert.NotNull(UserInfo.GetFirstEnter("WorldMapGuide"));
        Assert.Equal(0, Engine.ExceptionCount);
        // After a restart, LessonEnd still holds, so the finished lessons are saved.
        Restart();
        Assert.True(UserInfo.LessonEnd);
    }

    [Theory]
    [InlineData(UserInfo.LessonInGame.LessonCasting, (int)UserInfo.LessonInGameCasting.Max)]
    [InlineData(UserInfo.LessonInGame.LessonReeling, (int)UserInfo.LessonInGameReeling.Max)]
    [InlineData(UserInfo.LessonInGame.LessonPowerZone, (int)UserInfo.LessonInGamePowerZone.Max)]
    [InlineData(UserInfo.LessonInGame.LessonStun, (int)UserInfo.LessonInGameStun.Max)]
    public void ALessonsLastStepLeadsToTheNextLesson(UserInfo.LessonInGame eLesson, int iMax)
    {
        Boot();
        Tap("btnGoFishing", 8f);
        ViewTiny_Dialog dialog = InGameProc.Instance.m_npcDialog;
        UserInfo.eCurrLesson_InGame = eLesson;
        // Each step enum is set to two below its lesson's Max, whichever lesson is current. The
        // first GoNext then reaches the last step (Max - 1) and keeps the lesson; the second
        // passes the end. For example, LessonCasting moves on to LessonReeling, and
        // ePrevLesson_InGame records LessonCasting.
        UserInfo.eCurrLesson_InGameCasting = (UserInfo.LessonInGameCasting)(iMax - 2);
        UserInfo.eCurrLesson_InGameReeling = (UserInfo.LessonInGameReeling)(iMax - 2);
        UserInfo.eCurrLesson_InGamePowerZone = (UserInfo.LessonInGamePowerZone)(iMax - 2);
        UserInfo.eCurrLesson_InGameStun = (UserInfo.LessonInGameStun)(iMax - 2);

        dialog.GoNext();
        Assert.Equal(eLesson, UserInfo.eCurrLesson_InGame);
        dialog.GoNext();
        Assert.Equal(eLesson + 1, UserInfo.eCurrLesson_InGame);
        Assert.Equal(eLesson, UserInfo.ePrevLesson_InGame);
    }

    [Fact]
    public void UnfinishedLessonsStartAgainFromTheCastOnTheNextStart()
    {
        Boot();
        // Saving a mid-way lesson and some gold, then restarting, shows that an unfinished
        // tutorial starts over at the cast. The saved lesson's first-enter mark is cleared and
        // gold goes back to 0.
        UserInfo.Instance.SaveLessonInGame(UserInfo.LessonInGame.LessonReeling);
        UserInfo.Data.m_iGold = 300;
        UserInfo.SaveNow();
        Restart();

        Assert.Equal(UserInfo.LessonInGame.LessonCasting, UserInfo.eCurrLesson_InGame);
        Assert.Null(UserInfo.GetFirstEnter("LessonReeling"));
        Assert.Equal(0, UserInfo.Data.m_iGold);
    }

    // ---- quests ----

    [Fact]
    public void ADoneQuestPopsUpItsRewardIsTakenAndItsStoriesFollow()
    {
        BootPastLessons();
        // Three landings of this fish meet Q01010_01's count of 3, and its finished pop-up shows
        // after the wait.
        for (int i = 0; i < 3; i++)
        {
            Land("Fish_01_01_01");
        }
        Wait(2f);

        string des = View("ViewTiny_QuestDes");
        Assert.Contains("lblTitle label \"初次钓鱼\"", des);
        Assert.Contains("lblDes label \"做得好！你已经会钓鱼了。\"", des);
        Assert.Contains("Reward/Currency/lblGold label \"+ 100\"", des);
        Tap("btnGetReward", 2f);

        // Taking the reward pays 100 gold and 10 exp.
        Assert.Equal(100, UserInfo.Data.m_iGold);
        Assert.Equal(10, UserInfo.Data.m_iExp);
        // "c" is the param of a quest whose reward has been taken; the quest's follow-up stories
        // then play, one per tap.
        Assert.Equal("c", Quest("Q01010_01").m_param.m_strParam);
        Assert.Contains("lblLeftContent label \"干得漂亮！你已经掌握钓鱼的诀窍了。\"", View("NPCDialog(Ctrl)"));
        Tap("sprBlackBg", 2f);
        Assert.Contains("lblLeftContent label \"码头边常有鲭鱼游过，去钓两条吧。\"", View("NPCDialog(Ctrl)"));
        Tap("sprBlackBg", 2f);
        Assert.Contains("lblCenterContent label \"鲭鱼力气不小，注意张力。\"", View("NPCDialog(Ctrl)"));
        Tap("sprBlackBg", 2f);
        Assert.DoesNotContain("NPCDialog", Screen());

        // After a restart, the taken state is kept and Q01010_02 is the running quest on the first
        // map.
        Restart();
        Assert.Equal("c", Quest("Q01010_01").m_param.m_strParam);
        Assert.Equal("Q01010_02", QuestInfo.Instance.GetQuestRunning_MapId("Map_0001_01").m_data.m_strID);
    }

    [Fact]
    public void SkippingAQuestCostsJewelsAfterAConfirmAndShortJewelsOpenTheShop()
    {
        BootPastLessons();
        Tap("btnMainMenu");
        Tap("btnQuest");
        Assert.Contains("btnDaily01/lbl label \"每日垂钓\"", View("ViewTiny_Quest(Clone)"));
        Tap("btnMainQuest");
        Assert.Contains("lblTitle label \"初次钓鱼 (1/5)\"", View("ViewTiny_QuestDes"));

        // Each skip costs 5 jewels. The checks below go from 5 to 0 jewels over the first two
        // skips, so 10 are held at the start. The third skip finds 0 jewels, opens the jewel shop
        // and leaves Q01010_03 at "0".
        for (int i = 0; i < 3; i++)
        {
            Tap("ReviewBtns/btnSkip");
            Assert.Contains("lblContent label \"花费5钻石跳过任务“" + (i == 0 ? "初次钓鱼" : i == 1 ? "码头的鲭鱼" : "攒点金币") + "”吗？\"", View("ViewTiny_Buy"));
            Tap("btnBuy");
            Tap("btnYes1", 2f);
            // Only the first two skips succeed, so only they have a next quest to move to.
            if (i < 2)
            {
                Assert.Equal(5 - 5 * i, UserInfo.Data.m_iCash);
                Assert.Contains("ReviewBtns/btnNext button", View("ViewTiny_QuestDes"));
                Tap("ReviewBtns/btnNext");
            }
        }
        Assert.Contains("[view] UI_BuyJewel", Screen());
        Assert.Equal(0, UserInfo.Data.m_iCash);
        Assert.Equal("0", Quest("Q01010_03").m_param.m_strParam);
    }

    [Theory]
    [InlineData("0", false, "钓到3条竹荚鱼。 (0/3)")]
    [InlineData("3", true, "做得好！你已经会钓鱼了。")]
    [InlineData("c", true, "做得好！你已经会钓鱼了。")]
    public void AQuestsStateStringSaysHowFarItIs(string strParam, bool bComplete, string strCondition)
    {
        Boot();
        QuestDataAndParam qp = Quest("Q01010_01");
        // "0" is a count of 0 out of 3; "3" meets the count; "c" is a taken reward, which still
        // counts as complete. Entry 1 of the condition text is the progress line or the done line.
        qp.m_param.m_strParam = strParam;

        Assert.Equal(bComplete, qp.IsComplete);
        Assert.Equal(strCondition, qp.GetConditionText(qp.IsComplete)[1]);
    }

    [Fact]
    public void LandedFishMoveOnOnlyTheRunningQuestsTheyMatch()
    {
        BootPastLessons();
        // Marking the first three quests taken makes Q01010_04 the running main quest.
        foreach (string strID in new[] { "Q01010_01", "Q01010_02", "Q01010_03" })
        {
            Quest(strID).m_param.m_strParam = "c";
        }
        Land("Fish_01_01_01", 0.25f);
        Land("Fish_01_01_02", 0.9f);
        Land("Fish_01_01_01", 0.2f);

        // Q01010_04 keeps the longest length landed: 0.25 stays after the 0.2 landing. Q01010_05
        // is not running, so it stays "0", while the daily QD0001 counts all three landings across
        // both kinds of fish.
        Assert.Equal("0.25", Quest("Q01010_04").m_param.m_strParam);
        Assert.False(Quest("Q01010_04").IsComplete);
        Assert.Equal("0", Quest("Q01010_05").m_param.m_strParam);
        Assert.Equal("3", Quest("QD0001").m_param.m_strParam);
        Land("Fish_01_01_01", 0.35f);
        Assert.True(Quest("Q01010_04").IsComplete);
    }

    [Fact]
    public void DailyQuestsStartOverOnANewDay()
    {
        Boot();
        Quest("QD0001").m_param.m_strParam = "4";
        Quest("Q01010_01").m_param.m_strParam = "2";
        // Loading again on the same day keeps the daily param.
        QuestInfo.Instance.Load();
        Assert.Equal("4", Quest("QD0001").m_param.m_strParam);

        // An old daily date makes Load reset only the daily quests; the main quest keeps its "2".
        UserInfo.Data.m_strDailyQuestDate = "20000101";
        QuestInfo.Instance.Load();
        Assert.Equal("0", Quest("QD0001").m_param.m_strParam);
        Assert.Equal("2", Quest("Q01010_01").m_param.m_strParam);
    }

    [Theory]
    [InlineData("Q01010_04", "0.35", 0, 0, 250, 25, 0, 1)]
    [InlineData("Q01010_03", "500", 0, 0, 200, 20, 2, 0)]
    [InlineData("Q01010_04", "0.1", 0, -1, 0, 0, 0, 0)]
    [InlineData("Q01010_04", "c", 0, -1, 0, 0, 0, 0)]
    [InlineData("Q01010_04", "0.1", 5, 0, 250, 25, -5, 1)]
    [InlineData("Q01010_04", "0.1", 11, -2, 0, 0, 0, 0)]
    public void AQuestRewardPaysOnceAndASkipPaysItsPriceFirst(string strID, string strParam, int iPrice, int iCode, int iGold, int iExp, int iCash, int iItem)
    {
        Boot();
        Quest(strID).m_param.m_strParam = strParam;
        int iCash0 = UserInfo.Data.m_iCash;
        FishingResEventReward result = null;

        // The result is read straight after SendRequest, so the reply's callback has run before
        // SendRequest returns.
        PhantomOfService.Instance.SendRequest(new FishingReqEventReward { m_strEventID = strID, m_iCashPrice = iPrice }, res => result = res);

        Assert.Equal(iCode, result.m_iReturnCode);
        Assert.Equal(iGold, UserInfo.Data.m_iGold);
        Assert.Equal(iExp, UserInfo.Data.m_iExp);
        Assert.Equal(iCash0 + iCash, UserInfo.Data.m_iCash);
        FishingItem item = UserInfo.Instance.FindItem("Drink_0005_01");
        Assert.Equal(iItem, item == null ? 0 : item.m_iCount);
    }

    // ---- missions ----

    [Fact]
    public void TodaysMissionPopsUpAndItsCaughtFishAreSavedUntilAllThreeAreDone()
    {
        BootPastLessons();
        // The restart after the lessons brings up the start-of-day pop-ups: the daily sign first,
        // then today's mission once the sign is closed.
        Restart();
        Tap("ViewTiny_DailySign(Clone)/btnClose");
        string popup = View("ViewTiny_Mission");
        string[] arrFish = { MissionInfo.GetFishID(0), MissionInfo.GetFishID(1), MissionInfo.GetFishID(2) };
        Assert.Contains("fishes/fish01/sprIcon sprite " + arrFish[0], popup);
        // A mission ends at midnight after today.
        Assert.Contains("lblFinish label \"" + DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") + " 00:00:00\"", popup);
        Tap("ViewTiny_Mission(Clone)/btnClose");

        // Only the mission's second fish is marked. The other fish landed here is not one of the
        // three, and the first fish stays false.
        Land(arrFish[1]);
        Land("Fish_01_01_07");
        Assert.True(MissionInfo.GetGotFishState(1));
        Assert.False(MissionInfo.GetGotFishState(0));
        // The mission pop-up shows once a day, and the caught state survives the restart;
        // m_bCatch_2 is the flag for fish index 1.
        Restart();
        Tap("ViewTiny_DailySign(Clone)/btnClose");
        Assert.DoesNotContain("ViewTiny_Mission", Screen());
        Assert.Equal(arrFish[1], MissionInfo.GetFishID(1));
        Assert.True(MissionInfo.Data.m_bCatch_2);
        Assert.False(MissionInfo.CheckMissionComplete());

        Land(arrFish[0]);
        Land(arrFish[2]);
        // The mission completes only after all three fish are caught, and the saved mission param
        // holds the third catch too.
        Assert.True(MissionInfo.CheckMissionComplete());
        Assert.True(UserInfo.Data.m_listMissionParam[0].m_bCatch_3);
    }

    [Fact]
    public void AMissionTimesOutAtMidnightAndTheNextRequestGivesANewOne()
    {
        BootPastLessons();
        Restart();
        // A finish time of today's midnight is already past, so the mission has timed out and a
        // landed mission fish no longer counts.
        MissionInfo.Data.m_dateFinish = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss");
        Assert.True(MissionInfo.CheckTimeOver());
        Land(MissionInfo.GetFishID(1));
        Assert.False(MissionInfo.GetGotFishState(1));

        MissionParam param = UserInfo.Data.m_listMissionParam[0];
        param.m_bCatch_1 = true;
        // Yesterday's date on a saved mission with a catch makes the next request replace it. The
        // new mission ends at the next midnight, starts with no catches, is the only one in the
        // list and carries today's date.
        param.m_strMissionDate = DateTime.Today.AddDays(-1).ToString("yyyyMMdd");
        FishingResMissionFish mission = null;
        PhantomOfService.Instance.SendRequest(new FishingReqMissionFish(), res => mission = res);
        Assert.Equal(DateTime.Today.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"), mission.m_dateFinish);
        Assert.False(mission.m_bCatch_1);
        Assert.Single(UserInfo.Data.m_listMissionParam);
        Assert.Equal(UnityUtil.GetDate8Now(), UserInfo.Data.m_listMissionParam[0].m_strMissionDate);
    }

    // ---- achievements, daily sign, stage-up ----

    [Fact]
    public void ADoneAchievementShowsOnTheBadgeAndItsRewardIsTakenOnce()
    {
        BootPastLessons();
        // Landing this fish completes the achievement at index 2, and the badge on the bottom bar
        // counts 1 new one.
        Land("Fish_01_01_07");
        Wait(1f);
        Assert.Contains("Grid/0/0 label \"1\"", View("View_BarBottom"));

        Tap("Grid/0");
        // Taking the reward marks the row done, removes its get button, gives one Drink_0003_01
        // and clears the badge count; after a restart the state is RewardComplete.
        Tap("grid/2/btnGet");
        Assert.Contains("grid/2/sprDone sprite", View("UI_Achievement"));
        Assert.DoesNotContain("btnGet", View("UI_Achievement"));
        Assert.Equal(1, UserInfo.Instance.FindItem("Drink_0003_01").m_iCount);
        Assert.Equal(0, AchievementInfo.GetNewAchieveCount());

        Restart();
        Assert.Equal(AchieveItemState.RewardComplete, AchievementInfo.GetAchieveState(GameData.ListAchievement[2]));
    }

    [Fact]
    public void SigningPaysTheDaysRewardOnceADayAndTheRoundStartsAgainAfterTheLastDay()
    {
        BootPastLessons();
        Restart();
        Tap("ViewTiny_DailySign(Clone)/btnSign");
        // The first day's sign pays 500 gold and disables the button; after a restart the same
        // day, the sign view no longer opens by itself.
        Assert.Equal(500, UserInfo.Data.m_iGold);
        Assert.Contains("days/day01/sprComplete sprite", View("ViewTiny_DailySign"));
        Assert.Contains("btnSign button,sprite (disabled)", View("ViewTiny_DailySign"));
        Restart();
        Assert.DoesNotContain("ViewTiny_DailySign", Screen());

        // A count of 7 with an old last day means the last day of a round has been signed, so the
        // next sign pays day one's 500 again and sets the count to 1.
        PlayerPrefs.SetInt(ViewTiny_DailySign.DAILYSIGN_COUNT, 7);
        PlayerPrefs.SetString(ViewTiny_DailySign.DAILYSIGN_LASTDAY, "2000/01/01");
        Tap("btnSign");
        Tap("ViewTiny_DailySign(Clone)/btnSign");
        Assert.Equal(1000, UserInfo.Data.m_iGold);
        Assert.Equal(1, PlayerPrefs.GetInt(ViewTiny_DailySign.DAILYSIGN_COUNT));
    }

    [Fact]
    public void ALevelThatOpensAMapOffersToGoThere()
    {
        BootPastLessons();
        GoToFirstMap();
        // Two taps close the first map's two-line story before the exp is added.
        Tap("sprBlackBg", 2f);
        Tap("sprBlackBg", 2f);
        // 120 exp gives a level-up that opens no map, so no stage-up offer follows; 200 more
        // reaches level 3, which opens the next map.
        Singleton<MsgManager>.Instance.AddExp(120);
        Wait(4f);
        Tap("ViewTiny_LevelUpMain(Clone)/btnClose");
        Assert.DoesNotContain("ViewTiny_StageUp", Screen());

        Singleton<MsgManager>.Instance.AddExp(200);
        Wait(4f);
        Tap("ViewTiny_LevelUpMain(Clone)/btnClose");
        string popup = View("ViewTiny_StageUp");
        Assert.Contains("lblContent label \"恭喜你升到[6fe8ff]3级[ffffff],可以前往[6fe8ff]礁石海岸[ffffff]了.\"", popup);
        Assert.Contains("btnWait button", popup);
        // Go leads to the world map; the offer also has a wait button.
        Tap("btnGo", 5f);
        Assert.Contains("[view] UI_WorldMap", Screen());
    }

    [Fact]
    public void TheArrowTextStandsAtItsOffsetEachTimeItIsShown()
    {
        Boot();
        Lesson_ArrowText.Instance.Show("Lesson_Power_Casting_01", new Vector3(0f, 40f, 0f));
        // Showing twice keeps the position at the offset, so the second Show does not add the
        // offset to the first.
        Lesson_ArrowText.Instance.Show("Lesson_Power_Casting_01", new Vector3(0f, 40f, 0f));
        Assert.Equal(new Vector3(0f, 40f, 0f), Lesson_ArrowText.Instance.transform.localPosition);
    }

    [Fact]
    public void AMainQuestAskedForWhileItsDescriptionIsShownLeavesInputUnlocked()
    {
        BootPastLessons();
        Tap("btnMainMenu");
        Tap("btnQuest");
        Tap("btnDaily01");
        Assert.Contains("[view] ViewTiny_QuestDes", Screen());

        // A main quest is asked for while the daily quest's description is already up.
        ViewTiny_QuestDes.Instance.ShowMainQuest(Quest("Q01010_01"));
        Wait(1f);

        // The input mask must not be left locked, so Escape still reaches the view and closes it.
        Assert.False(ViewMask.IsLock);
        Do("key Escape");
        Wait(1f);
        Assert.DoesNotContain("[view] ViewTiny_QuestDes", Screen());
    }
}
