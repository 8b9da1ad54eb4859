// The main screen and what it opens: its buttons, the bottom bar and the menu open their
// screens; going fishing; the tutorial's black screen and skip; the settings; the popups' shared
// stack, gray background and queue; the back key and the exit dialog; badges and the top bar.
using System.IO;
using Android;
using UnityEngine;
using Xunit;

public class MainScreenTests : GameTest
{
    /// <summary>
    /// Sends the Escape key, then lets the engine run for the given time (one second by default) so
    /// that the back key's handling and any closing animation finish before the next check.
    /// </summary>
    static void Key(float seconds = 1f)
    {
        Do("key Escape");
        Wait(seconds);
    }

    /// <summary>
    /// Builds the header that the screen dump gives a view instance: "View_About" becomes "[view]
    /// View_About(Clone)".
    /// </summary>
    static string ViewTitle(string name)
    {
        return "[view] " + name + "(Clone)";
    }

    /// <summary>
    /// Each row gives a button path, the view it should open, and a text that must appear in the
    /// dump after that view's header. An empty text is contained in any string, so those rows only
    /// check that the view opened.
    /// </summary>
    [Theory]
    [InlineData("btnSign", "ViewTiny_DailySign", "days/day01")]
    [InlineData("btnGift", "ViewTiny_CDK", "")]
    [InlineData("btnAbout", "View_About", "btnPhone")]
    [InlineData("btnFishTank", "UI_Aquarium", "row01/lblName label \"小鱼缸\"")]
    [InlineData("FishTank01", "UI_Aquarium", "row01/lblName label \"小鱼缸\"")]
    [InlineData("Grid/0", "UI_Achievement", "")]
    [InlineData("Grid/1", "UI_FishBook", "")]
    [InlineData("Grid/2", "ViewTiny_TreasureChest", "")]
    [InlineData("Grid/3", "ShopInfo", "bagPage/lblLevel")]
    [InlineData("Grid/4", "ShopInfo", "shopPage/items")]
    [InlineData("Event_yifenChest/reParent/tmSprParent", "ViewTiny_FirstChest", "")]
    [InlineData("Event_TimeChest/reParent/tmSprParent", "ViewTiny_TimeChest", "")]
    public void AMainScreenButtonOpensItsScreen(string button, string view, string shows)
    {
        Boot();
        Tap(button);

        string screen = Screen();
        Assert.Contains(ViewTitle(view), screen);
        // Cutting the dump at the view's header means the expected text only counts if it comes
        // after that header, so a match elsewhere on the main screen does not pass.
        Assert.Contains(shows, screen.Substring(screen.IndexOf(ViewTitle(view))));
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Theory]
    [InlineData("btnAbout", "View_About", "400-000-0000")]
    [InlineData("btnKeFu", "View_KeFu", "100000000")]
    public void TheServiceNumberIsCopiedThroughThePhone(string button, string view, string number)
    {
        Boot();
        // The customer service button is absent until the tutorial is skipped, which is why
        // SkipTutorial comes before the tap in both rows.
        Assert.DoesNotContain("btnKeFu", Screen());
        SkipTutorial();
        Tap(button);
        // The phone button lives inside the opened view's clone, so its path is prefixed with the
        // view name from the row.
        Tap(view + "(Clone)/btnPhone");

        Assert.Equal(number, TextEditor.clipboard);
        Assert.Contains("已复制到剪贴板", Java.Activity.Toasts);
    }

    [Fact]
    public void MoreGamesReachesTheTelecomPlugin()
    {
        Boot();
        Tap("btnMoreGame");

        // The tap is checked only by the entry it leaves in the Java activity's call log, not by
        // any view.
        Assert.Contains(Java.Activity.Calls, c => c.Contains("MethodInvokerTelecomPayment.moreGame"));
        Assert.Equal(0, Engine.ExceptionCount);
    }

    /// <summary>
    /// Each row writes a channel string into the SDKType resource before boot. The two flags say
    /// whether the 360 login button and the time chest should appear for that channel.
    /// </summary>
    [Theory]
    [InlineData("telcom;official;Fishing", false, true)]
    [InlineData("qihoo;360;Fishing", true, true)]
    [InlineData("mi;xiaomi;Fishing", false, false)]
    public void TheChannelDecidesTheLoginButtonAndTheEventChests(string sdkType, bool login, bool chests)
    {
        // The resource's text is replaced before Boot so that the game reads the chosen channel at
        // start. The original text is kept in shipped.
        TextAsset sdk = (TextAsset)Resources.Load("SDKType", typeof(TextAsset));
        string shipped = sdk.text;
        sdk.text = sdkType;
        try
        {
            Boot();
            Wait(1f);
            Assert.Equal(login, Screen().Contains("btnLogin_Channel button,sprite login_360"));
            Assert.Equal(chests, Screen().Contains("Event_TimeChest/reParent/tmSprParent"));
            if (login)
            {
                Tap("btnLogin_Channel");
                Assert.Contains(Java.Activity.Calls, c => c.Contains("MethodInvokerQiHoo.doSdkLogin"));
                // The login button is still on the screen after its tap, so making the SDK login
                // call does not remove it here.
                Assert.Contains("btnLogin_Channel", Screen());
            }
        }
        finally
        {
            // Restored in finally so that later tests boot with the shipped channel even when an
            // assertion above fails.
            sdk.text = shipped;
        }
    }

    [Fact]
    public void ABoughtChestLeavesTheMainScreen()
    {
        Boot();
        Assert.Contains("Event_yifenChest/reParent/tmSprParent", Screen());
        // Setting the purchase flag alone changes nothing on screen. RefreshEventChest re-reads
        // it, and the short wait lets the one-cent chest give way to the time chest.
        UserInfo.Data.m_bFirstChestBuy = true;
        UI_Main.Instance.RefreshEventChest();
        Wait(0.5f);

        Assert.DoesNotContain("Event_yifenChest", Screen());
        Assert.Contains("Event_TimeChest/reParent/tmSprParent", Screen());
    }

    [Fact]
    public void GoingFishingInTheTutorialTakesTheLessonGearToTheFirstMap()
    {
        Boot();
        // A rod UID of 0 and a later map are set so the test can see the tutorial replace both:
        // afterwards the map is Map_0001_01 and the rod UID is -1.
        UserInfo.Data.m_equipment.m_nRodUID = 0;
        MapInfo.m_strMapID = "Map_0002_01";
        Tap("btnGoFishing", 0.5f);
        // Half a second after the tap, input is locked while the level loads, so a tap on the menu
        // button is refused with "input locked".
        Assert.Equal("input locked", Do("tap btnMainMenu"));
        Wait(5f);

        Assert.Contains(ViewTitle("UI_InGame"), Screen());
        Assert.Equal("Fishing", Application.loadedLevelName);
        Assert.Equal("Map_0001_01", MapInfo.currentMap.m_strID);
        Assert.Equal(-1, UserInfo.Data.m_equipment.m_nRodUID);
    }

    [Fact]
    public void GoingFishingAfterTheTutorialOpensTheWorldMap()
    {
        Boot();
        SkipTutorial();
        // After the tutorial the same button leads to the world map, and the main view is gone by
        // the end of the five-second wait.
        Tap("btnGoFishing", 5f);

        Assert.Contains(ViewTitle("UI_WorldMap"), Screen());
        Assert.DoesNotContain(ViewTitle("UI_Main"), Screen());
    }

    [Fact]
    public void SkippingTheTutorialAsksFirstAndNoKeepsIt()
    {
        Boot();
        Assert.Contains("PanelForTut/sprBlackScreen sprite black", Screen());
        Tap("btnSkip");
        string screen = Screen();
        Assert.Contains("lblTitle label \"跳过教学\"", screen);
        Assert.Contains("btnYes1/lblText label \"跳过\"", screen);

        // btnYes1 carries the skip label; tapping btnYes2 instead closes the confirm and leaves
        // the lessons running with the black screen still shown.
        Tap("ViewTiny_SimpleConfirm(Clone)/btnYes2");

        Assert.False(UserInfo.LessonEnd);
        Assert.DoesNotContain(ViewTitle("ViewTiny_SimpleConfirm"), Screen());
        Assert.Contains("PanelForTut/sprBlackScreen", Screen());
    }

    [Fact]
    public void SkippingTheTutorialEndsTheLessonsShowsTheGuideAndIsSaved()
    {
        Boot();
        SkipTutorial();

        // The world-map guide's dialog has no lines (ViewTiny_Dialog goes on at once); its close
        // shows the customer service button and the arrow to the boat.
        Assert.True(UserInfo.LessonEnd);
        string screen = Screen();
        Assert.DoesNotContain("sprBlackScreen", screen);
        Assert.DoesNotContain("btnSkip", screen);
        Assert.Contains("btnKeFu button", screen);
        Assert.Contains("Boat/ArrowRed(Clone)/arrow", screen);
        Assert.NotNull(UserInfo.GetFirstEnter("WorldMapGuide"));

        // The in-game lesson is set back before Restart. After the reload, LessonEnd is still true
        // and no skip button returns, so the saved end of the lessons holds.
        UserInfo.eCurrLesson_InGame = UserInfo.LessonInGame.LessonCasting;
        Restart();
        Assert.True(UserInfo.LessonEnd);
        Assert.DoesNotContain("btnSkip", Screen());
    }

    [Theory]
    [InlineData("btnAqua", "UI_Aquarium")]
    [InlineData("btnShop", "ShopInfo")]
    [InlineData("btnBag", "ShopInfo")]
    [InlineData("btnAchievement", "UI_Achievement")]
    [InlineData("btnFishBook", "UI_FishBook")]
    [InlineData("btnQuest", "ViewTiny_Quest")]
    [InlineData("btnChest", "ViewTiny_TreasureChest")]
    [InlineData("btnSystem", "ViewTiny_Settings")]
    public void AMenuButtonClosesTheMenuAndOpensItsScreen(string button, string view)
    {
        Boot();
        Tap("btnMainMenu");
        Assert.Contains(ViewTitle("View_MenuMain"), Screen());
        Tap("View_MenuMain(Clone)/" + button);

        Assert.DoesNotContain(ViewTitle("View_MenuMain"), Screen());
        Assert.Contains(ViewTitle(view), Screen());
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void TheMenuClosesByItsButtonAndTheBackKey()
    {
        Boot();
        Tap("btnMainMenu");
        // Both ways of closing are checked. The back key on the menu must close only the menu and
        // not raise the exit dialog (ViewTiny_Common).
        Tap("View_MenuMain(Clone)/btnClose");
        Assert.DoesNotContain(ViewTitle("View_MenuMain"), Screen());

        Tap("btnMainMenu");
        Key();
        Assert.DoesNotContain(ViewTitle("View_MenuMain"), Screen());
        Assert.DoesNotContain(ViewTitle("ViewTiny_Common"), Screen());
    }

    [Fact]
    public void SettingsChangeTheOptionsTakeEffectAndAreSaved()
    {
        Boot();
        // The sound manager's audio sources are taken first so their volumes can be checked after
        // the changes: the BGM toggle leaves one at 0, and the SFX slider dragged 50 to the left
        // sets 50, seen as a 0.5 volume.
        AudioSource[] sources = SoundManager.Instance.GetComponents<AudioSource>();
        Tap("btnMainMenu");
        Tap("View_MenuMain(Clone)/btnSystem");
        Do("tap togBGM");
        Do("drag sliderSFX -50 0");
        Tap("viber");
        // The settings are confirmed with btnYes before the options are read.
        Tap("ViewTiny_Settings(Clone)/btnYes");

        Assert.False(OptionInfo.m_bBGM);
        Assert.Equal(50, OptionInfo.nVolumeSFX);
        Assert.False(OptionInfo.bDeviceVib);
        Assert.Contains(sources, s => s.volume == 0f);
        Assert.Contains(sources, s => s.volume == 0.5f);

        // Restart reloads from the save, so the toggle, slider and vibration values seen
        // afterwards are the ones that were written.
        Restart();
        Wait(1f);
        Tap("btnMainMenu");
        Tap("View_MenuMain(Clone)/btnSystem");

        string screen = Screen();
        Assert.Contains("togBGM toggle,sprite off", screen);
        Assert.Contains("sliderSFX slider 0.50", screen);
        Assert.False(OptionInfo.bDeviceVib);
    }

    [Fact]
    public void TheBackKeyClosesTheTopPopupElseAsksToExitAndYesSavesAndQuits()
    {
        Boot();
        Tap("btnAbout");
        // The first back key only closes the About view. The second, with no popup left, opens the
        // exit dialog.
        Key();
        Assert.DoesNotContain(ViewTitle("View_About"), Screen());
        Assert.DoesNotContain(ViewTitle("ViewTiny_Common"), Screen());

        Key();
        Assert.Contains("lblContent label \"确定要退出游戏吗？\"", Screen());
        Tap("ViewTiny_Common(Clone)/btnNo");
        Assert.DoesNotContain(ViewTitle("ViewTiny_Common"), Screen());
        Assert.False(Engine.QuitRequested);

        // The save file is deleted before the exit dialog opens; its return before Yes is tapped
        // shows that opening the dialog writes the save.
        File.Delete(Path.Combine(SaveDir, "Save", "UserData.json"));
        Key();
        Assert.True(File.Exists(Path.Combine(SaveDir, "Save", "UserData.json")));
        Tap("ViewTiny_Common(Clone)/btnYes1");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PopupsStackTenApartWithTheGrayBackgroundUnderTheTopOneThatWantsIt()
    {
        Boot();
        Wait(1f);
        // The popup queue starts empty, so the counts below come only from the popups made here.
        Assert.Equal(0, TinyPanelMgr.QueueSize);
        ViewGrayBg gray = ViewGrayBg.Instance;
        ViewTiny_Common first = ViewTiny_Common.InstantiateSimple("一");
        ViewTiny_Common second = ViewTiny_Common.InstantiateSimple("二");
        ViewTiny_WhiteWhite.Instance.ShowOnce(0.1f, 0.5f, 0.2f);
        Wait(0.2f);

        // Each new popup sits ten depths above the one before: 25, 35, 45.
        Assert.Equal(new[] { 25, 35, 45 }, new[] { first.mPanel.depth, second.mPanel.depth, ViewTiny_WhiteWhite.Instance.mPanel.depth });
        // The gray panel is at 34, one under the second popup (35) and not under the white flash
        // (45), so it goes under the highest popup that uses it, at alpha 0.45.
        Assert.Equal(34, gray.m_panel.depth);
        Assert.Equal(0.45f, gray.m_sprN1.alpha);

        second.Hide();
        Wait(0.2f);
        // With the second popup hidden, the gray drops to 24, under the first popup at 25. The
        // queue still counts the first popup and the white flash.
        Assert.Equal(24, gray.m_panel.depth);
        Assert.Equal(2, TinyPanelMgr.QueueSize);

        Wait(1f);
        // The white flash leaves the queue by itself within this wait. The back key then closes
        // the first popup, empties the queue and deactivates the gray background.
        Assert.Equal(1, TinyPanelMgr.QueueSize);
        Assert.DoesNotContain(ViewTitle("ViewTiny_WhiteWhite"), Screen());
        Key();
        Assert.Equal(0, TinyPanelMgr.QueueSize);
        Assert.False(gray.gameObject.activeSelf);
    }

    [Fact]
    public void QueuedPopupsShowOneAtATimeInTheirOrder()
    {
        // After the skip and the restart, the boot opens the daily sign, which holds the front
        // until it is closed.
        Boot();
        SkipTutorial();
        Restart();
        Wait(1f);
        Assert.Contains(ViewTitle("ViewTiny_DailySign"), Screen());
        Assert.Equal(0.45f, ViewGrayBg.Instance.m_sprN1.alpha);

        var book = IView_Tiny.InstantiateIt("ViewTiny_FishBookComplete") as ViewTiny_FishBookComplete;
        // The fish book goes in through a show request and the level-up through its own Show.
        // Neither appears while the daily sign is open.
        PopupPriorityManager.ShowRequest(book);
        ViewTiny_LevelUpMain levelUp = ViewTiny_LevelUpMain.InstantiateIt();
        levelUp.Init(null);
        levelUp.UserLevel = 2;
        levelUp.Show();
        Wait(1f);
        Assert.DoesNotContain(ViewTitle("ViewTiny_LevelUpMain"), Screen());

        // Closing the sign brings the level-up even though the fish book was requested first.
        Tap("ViewTiny_DailySign(Clone)/btnClose");
        Assert.Contains(ViewTitle("ViewTiny_LevelUpMain"), Screen());
        Assert.DoesNotContain(ViewTitle("ViewTiny_FishBookComplete"), Screen());

        // The day's mission, queued at the start, comes after the level-up and before the fish book.
        Tap("ViewTiny_LevelUpMain(Clone)/btnClose");
        Assert.Contains(ViewTitle("ViewTiny_Mission"), Screen());
        Assert.DoesNotContain(ViewTitle("ViewTiny_FishBookComplete"), Screen());
        // The back key closes the mission, and only then does the fish book appear.
        Key();
        Assert.Contains(ViewTitle("ViewTiny_FishBookComplete"), Screen());
    }

    [Fact]
    public void BadgesCountTheKeysUpToNinetyNineAndGoAtZero()
    {
        Boot();
        // The fish tank button carries a badge of 5 at boot.
        Assert.Contains("btnFishTank/btnFishTank label \"5\"", Screen());
        UserInfo.Data.m_iBoxKey_Copper = 2;
        UserInfo.Data.m_iBoxKey_King = 1;
        MarkMgr.Instance.SetAlive_NumMarkUp(NumMarkType.TreasureChest);
        Tap("btnMainMenu");
        // Two copper keys and one king key give a badge of 3, both on the grid button and on the
        // menu's chest button.
        Assert.Contains("Grid/2/2 label \"3\"", Screen());
        Assert.Contains("btnChest/btnChest label \"3\"", Screen());

        // Adding 200 silver keys pushes the count past 200, but the badge stops at 99.
        UserInfo.Data.m_iBoxKey_Silver = 200;
        MarkMgr.Instance.SetAlive_NumMarkUp(NumMarkType.TreasureChest);
        Wait(0.1f);
        Assert.Contains("btnChest/btnChest label \"99\"", Screen());

        UserInfo.Data.m_iBoxKey_Copper = UserInfo.Data.m_iBoxKey_Silver = UserInfo.Data.m_iBoxKey_King = 0;
        // With every key count at zero, SetAlive_NumMarkDown removes both badges rather than
        // showing 0.
        MarkMgr.Instance.SetAlive_NumMarkDown(NumMarkType.TreasureChest);
        Wait(0.1f);
        Assert.DoesNotContain("btnChest/btnChest", Screen());
        Assert.DoesNotContain("Grid/2/2", Screen());
    }

    [Fact]
    public void AQuestMarkStaysOnItsButtonUntilTheQuestIsDone()
    {
        Boot();
        Assert.Contains("btnFishTank/QuestMark(Clone) sprite quest_mark", Screen());
        Assert.Contains("Grid/4/QuestMark(Clone) sprite quest_mark", Screen());

        // Buying the aquarium and refreshing the marks clears the fish tank's mark, while the mark
        // on Grid/4 stays.
        Singleton<MsgManager>.Instance.BuyAqua("Aqua_0002_01", false, 0, null);
        QuestInfo.Instance.UpdateQuestMark();
        Wait(0.1f);

        Assert.DoesNotContain("btnFishTank/QuestMark", Screen());
        Assert.Contains("Grid/4/QuestMark(Clone) sprite quest_mark", Screen());
    }

    [Fact]
    public void TheTopBarShowsTheMoneyAndEnergyAndCountsUpAndDown()
    {
        Boot();
        Wait(1f);
        Assert.Contains("TopBar/energy/lblEnergy label \"30/30\"", Screen());

        Singleton<MsgManager>.Instance.AddGold("test", 1000);
        var seen = new System.Collections.Generic.HashSet<string>();
        // Adding 1000 gold does not jump the label: over 60 frames, more than five distinct values
        // show, ending at "1,000" with a thousands separator. The failure message lists the values
        // seen.
        for (int i = 0; i < 60; i++)
        {
            Engine.Frame();
            seen.Add(Label("TopBar/lblGold"));
        }
        Assert.True(seen.Count > 5, string.Join(" ", seen));
        Assert.Equal("1,000", Label("TopBar/lblGold"));

        // 1000 - 400 leaves 600 gold, and the 10 jewels at boot plus 5 gives 15; the two-second
        // wait lets both counters finish.
        Singleton<MsgManager>.Instance.AddGold("test", -400);
        Singleton<MsgManager>.Instance.AddCash("test", 5);
        Wait(2f);
        Assert.Equal("600", Label("TopBar/lblGold"));
        Assert.Equal("15", Label("TopBar/lblCash"));
    }

    /// <summary>
    /// Finds the first dump line whose trimmed text starts with the path followed by " label", then
    /// returns the text from its first quote with the quotes trimmed: `TopBar/lblGold label "600"`
    /// gives 600. If no line matches, Array.Find returns null and Substring throws.
    /// </summary>
    static string Label(string path)
    {
        string line = System.Array.Find(Screen().Split('\n'), l => l.TrimStart().StartsWith(path + " label"));
        return line.Substring(line.IndexOf('"')).Trim('"');
    }

    [Fact]
    public void AViewsOnceActionsRunAtTheNextBringInAndDismissOnly()
    {
        Boot();
        Tap("btnGift");
        IView view = GameObject.Find("ViewTiny_CDK(Clone)").GetComponent<IView>();
        int broughtIn = 0, dismissed = 0;
        // The first back key runs the dismiss action and the first reopen runs the bring-in
        // action. The second cycle runs neither, so both counts end at 1.
        view.SetOnceAct_BringIn(() => broughtIn++);
        view.SetOnceAct_DisMissAfter(() => dismissed++);
        for (int i = 0; i < 2; i++)
        {
            Key();
            Tap("btnGift");
        }

        Assert.Equal(new[] { 1, 1 }, new[] { broughtIn, dismissed });
    }
}
