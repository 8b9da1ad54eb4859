// The developer test scenes (started as `run -- NAME` starts them), the tools (XClass, CSV, build
// info, file-list diffs, patch lists, timers, vibration), localization and the protocol records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEditor.XCodeEditor;
using UnityEngine;
using Xunit;

/// <summary>
/// Most tests build a developer scene, drive it with Do commands or UICamera taps and drags, and
/// read the outcome either from Screen's text dump or from the objects themselves.
/// </summary>
public class DevToolsTests : GameTest
{
    static GameObject Scene(string name)
    {
        GameObject scene = GameHost.BuildTestScene(name);
        // The short wait lets the scene's components start before a test reads them.
        Wait(0.2f);
        return scene;
    }

    /// <summary>The list row (a clone of the scene's prefab) whose "lbl" shows the text.</summary>
    static GameObject Row(GameObject parent, string text)
    {
        // First throws when no label matches, so a missing row fails the test at once; the row is
        // the label's parent.
        return parent.GetComponentsInChildren<UILabel>().First(l => l.name == "lbl" && l.text == text).transform.parent.gameObject;
    }

    static void LoadStrings()
    {
        // Strings come from the packet's font file, and simplified Chinese is the language the
        // localization tests expect unless they switch.
        LocalizationData.LoadFontFromJson(File.ReadAllText(Application.streamingAssetsPath + "/FishPatches/font.unity3d"));
        LocalizationFish.ChangeLocalization(LANGUAGE_OPTION.China_Hans);
    }

    // ---- test scenes ----

    [Theory]
    [InlineData("TestRod")]
    [InlineData("TestFishingData")]
    public void SceneStartsRunsAndQuitsCleanly(string name)
    {
        GameObject scene = Scene(name);
        // Each listed scene carries a component with the scene's own name.
        Assert.NotNull(scene.GetComponent(name));
        // Shutdown runs the scene's teardown, so the exception count also covers anything thrown
        // while quitting.
        Engine.Shutdown();
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void TestAnimateReadGivesTheFishItsClipsAndJumpSceneLeavesIt()
    {
        Scene("EnableFishAnimate");
        // Do's gui command must name the button exactly as Screen lists it.
        Assert.Contains("[gui] TestAniamte", Screen());
        Do("gui TestAniamte");
        Wait(0.1f);
        Assert.Equal("TestFishAnimate", Application.loadedLevelName);
        Assert.Contains("[gui] JumpScene | Read", Screen());

        Do("gui Read");
        Animation fish = GameObject.Find("Fish_01_01_01").GetComponentInChildren<Animation>();
        // Read gives the fish's Animation exactly the clip list in FishAni.strAni.
        Assert.Equal(FishAni.strAni, fish.clips);
        Do("gui JumpScene");
        // JumpScene loads level "4", and the TestAnimate object does not survive that load.
        Assert.Equal("4", Application.loadedLevelName);
        Assert.Null(GameObject.Find("TestAnimate"));
    }

    [Theory]
    [InlineData("TestAroundUpdate", "Around")]
    [InlineData("TestCubeAround", "Cube")]
    public void DragTurnsTheCarouselAThirdEachWay(string name, string around)
    {
        Transform tm = Scene(name).transform.Find(around);
        Do("drag " + name + " 10 0");
        // Two seconds lets the carousel finish its turn before the angle is read.
        Wait(2f);
        // A drag of +10 ends at 240, which is 120 degrees, a third of a turn, the other way; the
        // last argument is the number of decimal places compared.
        Assert.Equal(240f, tm.localRotation.eulerAngles.y, 1);
        Do("drag " + name + " -10 0");
        Wait(2f);
        // (y + 180) % 360 - 180 maps the angle into -180..180 so a result just under 360 counts as
        // 0; e.g. 359.9 gives 539.9 % 360 - 180 = -0.1.
        Assert.Equal(0f, (tm.localRotation.eulerAngles.y + 180f) % 360f - 180f, 1);
    }

    [Fact]
    public void TestDragReleaseCentersTheNextChestAndLocksInput()
    {
        GameObject scene = Scene("TestDrag");
        Transform target = scene.transform.Find("Target");
        Do("drag TestDrag 30 0");
        Wait(2f);
        // Target's children are positioned so that, after the drag, Copper lies within 0.1 units
        // of Center; sqrMagnitude 0.01 is that distance squared.
        Assert.Equal(200f, target.localPosition.x, 1);
        Assert.True((target.Find("Copper").position - target.Find("Center").position).sqrMagnitude <= 0.01f);
        // No OnFinish is set in the scene, so nothing lifts the lock the release put on.
        Assert.Equal("input locked", Do("drag TestDrag 30 0"));
    }

    [Fact]
    public void TestChargeOpensTheThreeShops()
    {
        Scene("TestCharge");
        Assert.Contains("[gui] Charge | BuyGod | BuyJewel", Screen());
        // All three taps go in before a single wait, and each shop view then shows as a clone of
        // its prefab.
        foreach (string shop in new[] { "Charge", "BuyGod", "BuyJewel" }) Do("gui " + shop);
        Wait(0.5f);
        foreach (string view in new[] { "UI_BuyCharge", "UI_BuyGod", "UI_BuyJewel" }) Assert.Contains("[view] " + view + "(Clone)", Screen());
    }

    [Fact]
    public void TestEffectSoundPlaysEachSoundAndSetsItsVolume()
    {
        GameObject scene = Scene("TestEffectSound");
        Wait(1f);
        // Each row carries a slider, so the slider count pins how many rows the scene built.
        Assert.Equal(51, scene.GetComponentsInChildren<UISlider>().Length);
        UICamera.Tap(Row(scene, "Nice"));
        AudioSource effect = GameObject.Find("EffectSound").GetComponent<AudioSource>();
        // Tapping the Nice row plays, through the EffectSound source, the clip that
        // m_strGameEffect holds at the Nice index.
        Assert.Equal(SoundObject.m_strGameEffect[(int)INGAME_EFFECT_SOUND.Nice], effect.lastOneShot.name);

        // Dragging the row's slider 50 left leaves it at 0.50, shown on the row's label and
        // applied to the source's volume.
        UICamera.Drag(Row(scene, "Nice").transform.Find("Slider").gameObject, new Vector2(-50f, 0f));
        Assert.Contains("Item(Clone)/Slider/lbl label \"0.50\"", Screen());
        Assert.Equal(0.5f, effect.volume, 2);
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void TestUISoundPlaysEachUISoundAndSetsTheVolume()
    {
        GameObject scene = Scene("TestUISound");
        Wait(1f);
        // As in the effect scene, the slider count pins the number of UI sound rows.
        Assert.Equal(30, scene.GetComponentsInChildren<UISlider>().Length);
        UICamera.Tap(Row(scene, "BtnConfirm"));
        AudioSource ui = SoundManager.Instance.GetComponent<AudioSource>();
        // The confirm row plays its clip on SoundManager's own AudioSource, not on a separate
        // effect source.
        Assert.Equal("together_button02", ui.lastOneShot.name);

        UICamera.Drag(Row(scene, "BtnConfirm").transform.Find("Slider").gameObject, new Vector2(-50f, 0f));
        Assert.Contains("Item(Clone)/Slider/lbl label \"0.50\"", Screen());
        Assert.Equal(0.5f, ui.volume, 2);
    }

    [Fact]
    public void TestFPSCtrlTogglesSetTheFrameRate()
    {
        Scene("TestFPSCtrl");
        try
        {
            Do("tap tog60");
            // The toggles act as one group: turning on tog60 leaves tog30 off.
            Assert.Equal(60, Application.targetFrameRate);
            Assert.Contains("TestFPSCtrl/tog30 toggle off", Screen());
            Do("tap tog45");
            Assert.Equal(45, Application.targetFrameRate);
            Assert.Contains("TestFPSCtrl/tog45 toggle on", Screen());
        }
        finally
        {
            // targetFrameRate is global, so it is set back to 30 even when an assertion fails.
            Application.targetFrameRate = 30;
        }
    }

    [Fact]
    public void TestFishForTopBarListsTheFishAndPicksTheTestFish()
    {
        Scene("TestFishForTopBar");
        Do("tap TestFishForTopBar");
        string screen = Screen();
        // Each row shows the fish id and its localized name, joined by a slash.
        Assert.Contains("Grid/Item(Clone)/lbl label \"Fish_01_03_14/金枪鱼\"", screen);
        // Screen prints one Grid row line per fish in FishManager's list.
        Assert.Equal(Singleton<FishManager>.Instance.GetFishList().Count, screen.Split('\n').Count(l => l.Contains("Grid/Item(Clone)/lbl")));

        UICamera.Tap(Row(GameObject.Find("Grid"), "Fish_01_03_14/金枪鱼"));
        // Picking a row alone does not set the test fish; lblOpen confirms the pick and relabels
        // itself TestOpen.
        Assert.Null(TestFishingData.GetFishID());
        Do("tap lblOpen");
        Assert.Contains("TestFishForTopBar/curr label \"Fish_01_03_14\"", Screen());
        Assert.Contains("TestFishForTopBar/lblOpen label \"TestOpen\"", Screen());
        Assert.Equal("Fish_01_03_14", TestFishingData.GetFishID());

        // A second tap on the scene closes the list again.
        Do("tap TestFishForTopBar");
        Assert.DoesNotContain("Grid/Item(Clone)", Screen());
    }

    [Fact]
    public void TestGodBlackTapSplitsTheFourQuartersFadesThemThenPutsThemBack()
    {
        GameObject scene = Scene("TestGodBlack");
        TestGodBlack god = scene.GetComponent<TestGodBlack>();
        Transform quarter = scene.transform.Find("Temp0");
        Do("tap bgCollider");
        // The tap starts the run at once; _bRunning stays true until the quarters are back.
        Assert.True(god._bRunning);
        Wait(0.5f);
        // Half a second in, Temp0 has moved out to (-128, 128) and its sprite is part way through
        // its fade.
        Assert.Equal(new Vector3(-128f, 128f, 0f), quarter.localPosition);
        Assert.InRange(quarter.GetChild(0).GetComponent<UISprite>().alpha, 0.01f, 0.49f);
        Wait(0.5f);
        Assert.False(god._bRunning);
        // After a second the run has ended, Temp0 sits on Anchor0 again and its sprite is back at
        // 0.5 alpha.
        Assert.Equal(scene.transform.Find("Anchor0").localPosition, quarter.localPosition);
        Assert.Equal(0.5f, quarter.GetChild(0).GetComponent<UISprite>().alpha);
    }

    [Fact]
    public void RenderTextureScenesPutTheCameraImagesOnThePlanes()
    {
        GameObject mesh = Scene("TestRTMesh");
        TestRTCamera rt = mesh.GetComponent<TestRTMesh>().m_rt;
        // The camera renders into the same RenderTexture that the plane shows as its main texture.
        Assert.Same(rt.m_RenderTexture, rt.GetComponent<Camera>().targetTexture);
        Assert.Same(rt.m_RenderTexture, mesh.GetComponent<Renderer>().material.GetTexture("_MainTex"));

        // BuildScene builds the second scene, whose planes read the shader objects' textures after
        // the wait.
        TestShaderResult result = GameHost.BuildScene("TestShaderResult").GetComponent<TestShaderResult>();
        Wait(0.5f);
        Assert.Same(result.shader1.tex2, result.plain1.GetComponent<Renderer>().material.GetTexture("_MainTex"));
        Assert.Same(result.shader2.tex0, result.plain2.GetComponent<Renderer>().material.GetTexture("_MainTex"));
        // A non-zero _AccumOrig shows the depth-of-field material got its value set.
        Assert.NotEqual(0f, result.shader1.dof.GetFloat("_AccumOrig"));
    }

    [Fact]
    public void CheckChannelShowsTheBuildsChannel()
    {
        Scene("CheckChannel");
        // SDKType.txt holds semicolon-separated fields; the label shows them joined by slashes,
        // ending in a newline that Screen prints as \n.
        string[] sdk = File.ReadAllText(Application.dataPath + "/Resources/SDKType.txt").Trim().Split(';');
        Assert.Contains("CheckChannel label \"TelecomChannelId:", Screen());
        Assert.Contains(string.Join("/", sdk) + "\\n\"", Screen());
    }

    [Fact]
    public void ToggleClickLogsTheTappedObject()
    {
        Scene("ToggleClick");
        // Console output is captured for the tap and always restored, even when Do throws.
        TextWriter stdout = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { Do("tap ToggleClick"); }
        finally { Console.SetOut(stdout); }
        Assert.Contains("Click:ToggleClick", log.ToString());
    }

    [Fact]
    public void TestRenameFileCopiesThePicturesIntoTheNewOrder()
    {
        string cwd = Directory.GetCurrentDirectory();
        Directory.CreateDirectory(SaveDir);
        // The scene works on fixed paths, so the working directory is moved to SaveDir and
        // restored in finally.
        Directory.SetCurrentDirectory(SaveDir);
        try
        {
            Directory.CreateDirectory("E:/worker/job/March/4-7-4.11/Image/new");
            Directory.CreateDirectory("E:/worker/job/March/4-7-4.11/Image/NewOK");
            // Twenty-five pictures, each holding its own number as text, so the copies show where
            // each one went.
            for (int i = 1; i <= 25; i++) File.WriteAllText("E:/worker/job/March/4-7-4.11/Image/new/" + i + ".png", "picture " + i);
            Scene("TestRenameFile");
            // Picture 2 becomes 1.png and picture 1 becomes 25.png.
            Assert.Equal("picture 2", File.ReadAllText("E:/worker/job/March/4-7-4.11/Image/NewOK/1.png"));
            Assert.Equal("picture 1", File.ReadAllText("E:/worker/job/March/4-7-4.11/Image/NewOK/25.png"));
        }
        finally
        {
            Directory.SetCurrentDirectory(cwd);
        }
    }

    [Fact]
    public void TestUnUserInfoExtractsTheFishTable()
    {
        string dir = Application.streamingAssetsPath;
        try
        {
            // The scene writes FishData.txt and FishData-new.txt into the streaming assets;
            // finally deletes them so they never stay behind.
            Scene("TestUnUserInfo");
            // Each written file equals the FishData field of its source JSON, serialized again.
            Assert.Equal(new JSONObject(File.ReadAllText(dir + "/data.txt")).GetField("FishData").ToString(), File.ReadAllText(dir + "/FishData.txt"));
            Assert.Equal(new JSONObject(File.ReadAllText(dir + "/dataReal.txt")).GetField("FishData").ToString(), File.ReadAllText(dir + "/FishData-new.txt"));
        }
        finally
        {
            File.Delete(dir + "/FishData.txt");
            File.Delete(dir + "/FishData-new.txt");
        }
    }

    [Fact]
    public void UI_AnyCommandPlaysAClipThenHidesAndCallsBack()
    {
        Scene("UI_AnyCommand");
        // UI_AnyCommand hangs itself under PreStart.
        Assert.Same(PreStart.Instance.transform, UI_AnyCommand.Instance.transform.parent);
        var go = new GameObject("Chest");
        go.AddComponent<Animation>().AddClip(new AnimationClip { name = "open", length = 1f }, "open");
        go.SetActive(false);
        int ends = 0;
        // The clip lasts one second and the object starts inactive.
        UI_AnyCommand.Instance.PlayAnimation(go.transform, "open", () => ends++);
        Wait(0.5f);
        // Midway the object is shown and the callback has not run.
        Assert.True(go.activeSelf);
        Assert.Equal(0, ends);
        Wait(0.7f);
        // After the clip it is hidden again and the callback has run exactly once.
        Assert.False(go.activeSelf);
        Assert.Equal(1, ends);

        // A clip name the Animation does not hold neither shows the object nor calls back.
        UI_AnyCommand.Instance.PlayAnimation(go.transform, "close", () => ends++);
        Wait(1.5f);
        Assert.False(go.activeSelf);
        Assert.Equal(1, ends);
    }

    // ---- tools ----

    [Fact]
    public void XClassWritesBelowTheMarkedLineAndReplaces()
    {
        Directory.CreateDirectory(SaveDir);
        string file = Path.Combine(SaveDir, "UnityAppController.mm");
        File.WriteAllText(file, "#import <UIKit/UIKit.h>\n- (void)start\n{\n}\n");
        // The file is read back only after the using block has ended.
        using (var x = new XClass(file))
        {
            // The marker spans two lines; the text goes in after it followed by a newline, so
            // "{\n}" becomes "{\n    [Sdk init];\n\n}".
            x.WriteBelow("- (void)start\n{", "    [Sdk init];");
            // Replace changes every occurrence, both UIKit words in the import line.
            x.Replace("UIKit", "Foundation");
            // A marker that is not in the file writes nothing.
            x.WriteBelow("no such line", "lost");
        }
        Assert.Equal("#import <Foundation/Foundation.h>\n- (void)start\n{\n    [Sdk init];\n\n}\n", File.ReadAllText(file));
    }

    [Fact]
    public void CsvWritesAppendsAndReadsBackRows()
    {
        Directory.CreateDirectory(SaveDir);
        string file = Path.Combine(SaveDir, "FishingData--1.csv");
        // A file that does not exist reads as an empty list.
        Assert.Empty(CSVOperation.ReadCSV(file));
        CSVOperation.WriteCSV(file, new List<string[]> { new[] { "等级", "鱼", "" }, new[] { "1", "Fish_01_01_01", "0.5" } });
        CSVOperation.AddCSV(file, new List<string[]> { new[] { "2", "Fish_01_03_14", "" } });
        // The trailing blank line must not come back as a row.
        File.AppendAllText(file, "\n");
        List<string[]> rows = CSVOperation.ReadCSV(file);
        Assert.Equal(new[] { "等级,鱼,", "1,Fish_01_01_01,0.5", "2,Fish_01_03_14," }, rows.Select(r => string.Join(",", r)));
        // A trailing empty cell is kept, so the row still has three fields.
        Assert.Equal(3, rows[2].Length);

        CSVOperation.WriteCSV(file, new List<string[]> { new[] { "a", "b" } });
        // WriteCSV overwrites; only AddCSV appends.
        Assert.Single(CSVOperation.ReadCSV(file));
    }

    [Fact]
    public void BuildManagerReadsVersionAndChannelFromTheResources()
    {
        Assert.Equal("1.0.2", BuildManager.GetVersion());
        BuildManager.InitConfig();
        string[] sdk = File.ReadAllText(Application.dataPath + "/Resources/SDKType.txt").Trim().Split(';');
        // SDKType.txt's fields are, in order, the SDK type, the channel and the packet name.
        Assert.Equal(sdk, new[] { BuildManager.GetSDKType(), BuildManager.GetChannel(), BuildManager.GetPacketName() });
        // IsEditor is false under the test host.
        Assert.False(BuildManager.IsEditor());
    }

    static string List(params string[] lines)
    {
        // Builds a list in the "&entry&entry" form the list parsers read.
        return string.Concat(lines.Select(l => "&" + l));
    }

    [Fact]
    public void CompareListFileListsWhatIsNewChangedOrMissing()
    {
        string local = AssetBundleConfig.GetLocalFilePath(FileType.FishPatches, false);
        Directory.CreateDirectory(local);
        File.WriteAllText(local + "same.unity3d", "x");
        File.WriteAllText(local + "changed.unity3d", "x");
        string web = List("same.unity3d AA 0 0 0 0 0", "changed.unity3d BB 0 0 0 0 0", "gone.unity3d CC 0 0 0 0 0",
            "new.unity3d DD 0 0 0 0 1", "skipped.unity3d EE 0 0 0 0 1");
        // The local entries for changed and gone carry fewer numbers than the web ones.
        string mine = List("same.unity3d AA 0 0 0 0 0", "changed.unity3d AB 0 0 0 0", "gone.unity3d CC 0 0 0");

        var compare = new CompareListFile();
        // m_Compare decides which web entries count at all; false for EE keeps skipped.unity3d out
        // of both lists.
        compare.m_Compare = f => f.strFileMD5Content != "EE";
        compare.Compare(web, mine, true);

        // Only same is both present on disk and matching in MD5.
        Assert.Equal(new[] { "same.unity3d" }, compare.GetExistFileList());
        List<stDownFile> down = compare.GetDownFileList();
        // gone matches in MD5 but has no local file, so it is downloaded along with changed and
        // the unlisted new.
        Assert.Equal(new[] { "changed.unity3d", "gone.unity3d", "new.unity3d" }, down.Select(d => d.strFileName));
        Assert.Equal(FilePath.GetFileURL(EFileVersion.Packet, FileType.FishPatches, "new.unity3d"), down[2].strDownURL);
        // With no local list and false as the third argument, each of the four entries m_Compare
        // lets through is to download, same first, from the web URL.
        compare.Compare(web, null, false);
        Assert.Equal(FilePath.GetFileURL(EFileVersion.Web, FileType.FishPatches, "same.unity3d"), compare.GetDownFileList()[0].strDownURL);
        Assert.Equal(4, compare.GetDownFileList().Count);
    }

    [Fact]
    public void PatchInfoEncodesAndDecodesTheList()
    {
        // Lines without three fields, such as "broken line" and the blank lines, are skipped.
        Dictionary<string, PatchInfo> list = PatchInfo.Decode("data.unity3d 0A1B 2048\nbroken line\nfont.unity3d FF 12\n\n");
        Assert.Equal(new[] { "data.unity3d", "font.unity3d" }, list.Keys);
        Assert.Equal(2048, list["data.unity3d"].size);
        // Encode writes one line per entry, each ending in a newline, in the order the entries
        // were read.
        Assert.Equal("data.unity3d 0A1B 2048\nfont.unity3d FF 12\n", PatchInfo.Encode(list));
        // The water index is padded to three digits: 3 gives tex_wave003.
        Assert.Equal("tex_wave003", PatchInfo.GetWaterFileName(3));
        Assert.Equal("jar:file://" + Application.dataPath + "!/assets", PatchInfo.GetWWWFileDefaultPath());
    }

    [Fact]
    public void MyTimersFireStopResetAndRelease()
    {
        var timers = new MyTimerManager();
        int fired = 0, released = 0;
        timers.CreateTimer(MyTimerID.ID_GACHA_ARROW, 0.1f, () => fired++);
        // One engine frame runs first so the Updates below have a frame time to count with.
        Engine.Frame();
        for (int i = 0; i < 3; i++) timers.Update();
        Assert.Equal(0, fired);
        timers.Update();
        // The fourth Update after creation is the first to fire the 0.1-second timer.
        Assert.Equal(1, fired);
        timers.StopTimer("gacha_guide_arrow");
        timers.Update();
        Assert.Equal(1, fired);
        timers.ResetTimer(MyTimerID.ID_GACHA_ARROW);
        for (int i = 0; i < 4; i++) timers.Update();
        // After ResetTimer, four more Updates fire it a second time.
        Assert.Equal(2, fired);
        timers.ReleaseTimer(MyTimerID.ID_GACHA_ARROW, () => released++);
        timers.Update();
        timers.Update();
        Assert.Equal(1, released);
        // Releasing runs its callback once, and the timer fires one last time across the two
        // Updates that follow.
        Assert.Equal(3, fired);
    }

    [Fact]
    public void VibratorReachesThePhoneOnlyAfterInit()
    {
        // Vibrations records each call that reaches the phone's activity.
        List<string> phone = Android.Java.Activity.Vibrations;
        phone.Clear();
        var vibrator = new Vibrator();
        vibrator.Vibrate(100);
        // A vibrate before Init is dropped and never reaches the phone.
        Assert.False(vibrator.isInitialized());
        vibrator.Init();
        vibrator.Vibrate(200);
        vibrator.VibratePattern(new long[] { 0, 100, 50 }, -1);
        vibrator.Cancel();
        Assert.Equal(new[] { "vibrate 200", "pattern 0,100,50 repeat -1", "cancel" }, phone);
    }

    // ---- localization ----

    [Fact]
    public void LocalizationGetsKeysArgumentsNestedKeysAndFormatLists()
    {
        LoadStrings();
        string fish = LocalizationFish.Get("Fish_01_03_14");
        Assert.Equal("金枪鱼", fish);
        // {0} takes the argument and {Fish_01_03_14} is looked up as a nested key.
        Assert.Equal("x 3 金枪鱼 y", LocalizationFish.Get("x {0} {Fish_01_03_14} y", 3));
        // A missing key comes back as itself.
        Assert.Equal("No_Such_Key", LocalizationFish.Get("No_Such_Key"));
        // A nested key that does not exist is left in its braces.
        Assert.Equal("x {Missing}", LocalizationFish.Get("x {Missing}"));
        Assert.True(LocalizationFish.IsExists("Fish_01_03_14"));
        Assert.False(LocalizationFish.IsExists(""));
    }

    [Theory]
    [InlineData("|{0} fish|Fish_01_03_14|@ENG|{0} tuna|Fish_01_03_14", "金枪鱼 fish")]
    [InlineData("|@ZHS|{0}条|3|@ENG|{0} pieces|3", "3条")]
    [InlineData("|@ENG|only english", "")]
    [InlineData("|{0} {1}|a", "{0} {1}|a")]
    public void FormatListsPickTheLanguageSection(string key, string text)
    {
        LoadStrings();
        Assert.Equal(text, LocalizationFish.Get(key));
    }

    [Fact]
    public void FormattersGiveNumbersLengthsDatesAndMoney()
    {
        Assert.Equal("1,234,567", LocalizationFish.GetRealCurrency(1234567));
        Assert.Equal("45%", LocalizationFish.GetPercentInt(45));
        // Fish length is given in metres: 0.25 becomes 25.00 cm, and false drops the unit.
        Assert.Equal("25.00 cm", LocalizationFish.GetLengthOfFish(0.25f));
        Assert.Equal("25.00", LocalizationFish.GetLengthOfFish(0.25f, false));
        Assert.Equal("1,234.5m", LocalizationFish.GetLengthOfLineDistance(1234.5f));
        // 12.4 rounds down to 12.
        Assert.Equal("12m", LocalizationFish.GetLengthOfLineDistanceInt(12.4f));
        Assert.Equal("2014/06/05", LocalizationFish.GetShortDate("20140605"));
        Assert.Equal("2014/06/05", LocalizationFish.GetShortDate("2014-06-05"));
        // Text that parses as neither date form gives an empty string, and so does null.
        Assert.Equal("", LocalizationFish.GetShortDate("not a date"));
        Assert.Equal("", LocalizationFish.GetShortDate((string)null));
        Assert.Equal("2014/06/05", LocalizationFish.GetShortDate(new DateTime(2014, 6, 5)));
        // Seconds are cut, not rounded: 125.9 is 2 minutes and 5.9 seconds, shown as 05s; minutes
        // appear only when there are any.
        Assert.Equal("2m 05s", LocalizationFish.GetTime(125.9f));
        Assert.Equal("09s", LocalizationFish.GetTime(9f));
    }

    [Fact]
    public void LanguageSwitchChangesUnitsAndStrings()
    {
        LoadStrings();
        try
        {
            LocalizationFish.ChangeLocalization(LANGUAGE_OPTION.English);
            Assert.True(LocalizationFish.IsEN);
            // English uses inches or feet: 0.25 m / 0.0254 = 9.84 gives 9.8 in, 0.5 m / 0.3048 =
            // 1.640 gives 1.64 ft, and 10 m gives 32.8ft.
            Assert.Equal("9.8 in", LocalizationFish.GetLengthOfFish(0.25f));
            Assert.Equal("1.64 ft", LocalizationFish.GetLengthOfFish(0.5f));
            Assert.Equal("32.8ft", LocalizationFish.GetLengthOfLineDistance(10f));
            // The English strings lack this key, so the key itself comes back, and the format
            // list's argument stays untranslated too.
            Assert.Equal("Fish_01_03_14", LocalizationFish.Get("Fish_01_03_14"));
            Assert.Equal("Fish_01_03_14 tuna", LocalizationFish.Get("|{0} fish|Fish_01_03_14|@ENG|{0} tuna|Fish_01_03_14"));
        }
        finally
        {
            LocalizationFish.ChangeLocalization(LANGUAGE_OPTION.China_Hans);
        }
        Assert.True(LocalizationFish.IsZhHans);
        Assert.Equal("金枪鱼", LocalizationFish.Get("Fish_01_03_14"));
    }

    // ---- protocol ----

    [Fact]
    public void ProtocolListRegistersEveryPacket()
    {
        ProtocolList.Init();
        // Ids 101 to 136 alternate, with odd ids making requests and even ids making responses.
        for (ushort id = 101; id <= 136; id++)
        {
            BProtocolBase packet = BProtocolMaker.Make(id);
            Assert.Equal(id, packet.PacketID());
            Assert.StartsWith(id % 2 == 1 ? "FishingReq" : "FishingRes", packet.GetType().Name);
        }
        // Ids outside that range make nothing.
        Assert.Null(BProtocolMaker.Make(0));
        Assert.Null(BProtocolMaker.Make(137));
    }

    static T Stream<T>(BProtocolBase record) where T : BProtocolBase, new()
    {
        var write = new BProtocolStreamWrite();
        // Both the write and the read must report success for a round trip to count.
        Assert.True(record.Write(write));
        var copy = new T();
        Assert.True(copy.Read(new BProtocolStreamRead(write.ToArray())));
        return copy;
    }

    static T Json<T>(BProtocolBase record) where T : BProtocolBase, new()
    {
        JSONObject json = JSONObject.obj;
        record.Write(json);
        var copy = new T();
        // The copy is read from the JSON text, not from the object that was written.
        copy.Read(new JSONObject(json.ToString()));
        return copy;
    }

    static FishingPlayData PlayData()
    {
        var play = new FishingPlayData { m_fTotalPlayTime = 12.5f, m_iCastingCount = 7, m_iIndexCount = 3, m_iCatchCount = 4,
            m_iAchieveMillionG = 1000000, m_bAchieveSetLegendItem = true, m_bPutBoss_KUSUGUER = true };
        play.m_listNewItem.Add(new FishingKeyValue { m_strID = "Rod_0001_01" });
        // A non-ASCII id checks that multibyte text survives both forms.
        play.m_listNewItem.Add(new FishingKeyValue { m_strID = "鱼竿" });
        return play;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void PlayDataRoundTripsThroughStreamAndJson(bool crypt)
    {
        FishingPlayData play = PlayData();
        // With crypt set before writing, both forms must still give back the same values.
        if (crypt) play.SetCrypt();
        foreach (FishingPlayData copy in new[] { Stream<FishingPlayData>(play), Json<FishingPlayData>(play) })
        {
            Assert.Equal(12.5f, copy.m_fTotalPlayTime);
            Assert.Equal(7, copy.m_iCastingCount);
            Assert.Equal(3, copy.m_iIndexCount);
            Assert.Equal(4, copy.m_iCatchCount);
            Assert.Equal(1000000, copy.m_iAchieveMillionG);
            // m_bPutBoss_TAIYANG was never set and must come back false.
            Assert.True(copy.m_bAchieveSetLegendItem && copy.m_bPutBoss_KUSUGUER && !copy.m_bPutBoss_TAIYANG);
            Assert.Equal(new[] { "Rod_0001_01", "鱼竿" }, ToList(copy.m_listNewItem).Select(k => k.m_strID));
        }
    }

    /// <summary>
    /// BCryptList is copied into a List so LINQ and Assert.Single can use it.
    /// </summary>
    static List<T> ToList<T>(BCryptList<T> list) where T : BProtocolBase
    {
        var items = new List<T>();
        foreach (T item in list) items.Add(item);
        return items;
    }

    [Fact]
    public void AquariumAndQuestRecordsRoundTripAndKeepCryptOnSet()
    {
        var aqua = new FishingAquarium { m_strAquariumID = "Aqua_0001_01", m_nAquariumUpgrade = 2 };
        aqua.m_listAquaFish.Add(new FishingAquaFish { m_strFishID = "Fish_01_01_01", m_fFishLength = 0.25f });
        aqua.SetCrypt();
        foreach (FishingAquarium copy in new[] { Stream<FishingAquarium>(aqua), Json<FishingAquarium>(aqua) })
        {
            // Key gives the aquarium id.
            Assert.Equal("Aqua_0001_01", copy.Key);
            Assert.Equal(2, copy.m_nAquariumUpgrade);
            FishingAquaFish fish = Assert.Single(ToList(copy.m_listAquaFish));
            Assert.Equal(0.25f, fish.m_fFishLength);
        }

        var quests = new FishingQuestList();
        quests.m_quest1_Set(new FishingQuestParam { m_strQuestID = "Q01010_01", m_strParam = "3" });
        quests.m_quest3_Set(new FishingQuestParam { m_strQuestID = "Q01010_02" });
        var kept = new FishingQuestList();
        kept.SetCrypt();
        // Set copies the read values into kept while kept's quest keeps its crypt flag.
        kept.Set(Stream<FishingQuestList>(quests));
        Assert.True(kept.m_quest1.IsCrypt);
        Assert.Equal("3", kept.m_quest1.m_strParam);
        // The unset second quest has no id.
        Assert.Null(kept.m_quest2.m_strQuestID);
        Assert.Equal("Q01010_02", Json<FishingQuestList>(kept).m_quest3.Key);

        var done = new FishingQuestCompleteV2 { m_strDailyDate1 = "20261218", m_strDailyDate3 = "20261219" };
        FishingQuestCompleteV2 back = Stream<FishingQuestCompleteV2>(done);
        // The unset middle date comes back null through the stream.
        Assert.Equal(new[] { "20261218", null, "20261219" }, new[] { back.m_strDailyDate1, back.m_strDailyDate2, back.m_strDailyDate3 });
    }

    [Fact]
    public void MissionAndPayRecordsKeepTheirOwnForms()
    {
        var mission = new MissionParam { m_strMissionId = "M1", m_strMissionDate = "20261218", m_strFishID_1 = "Fish_01_01_01",
            m_bCatch_1 = true, m_strItemID = "Ie_gold_01", m_iItemCount = 500 };
        mission.SetCrypt();
        MissionParam copy = Json<MissionParam>(mission);
        Assert.Equal(new object[] { "M1", "Fish_01_01_01", true, false, 500 },
            new object[] { copy.m_strMissionId, copy.m_strFishID_1, copy.m_bCatch_1, copy.m_bCatch_2, copy.m_iItemCount });
        // A mission goes only to the save, never on the stream.
        Assert.False(mission.Write(new BProtocolStreamWrite()));

        var pay = new TPayMsg { m_nPayType = 3, m_nAddCash = 0, m_nAddEnergy = 3, m_strSrc = "10,40" };
        pay.SetCrypt();
        Assert.Equal(new object[] { 3, 3, "10,40" }, new object[] { pay.m_nPayType, pay.m_nAddEnergy, pay.m_strSrc });
        // m_strSrc is not carried on the stream, so the stream copy has it null.
        Assert.Null(Stream<TPayMsg>(pay).m_strSrc);
    }

    [Fact]
    public void StreamSkipsUnknownFieldsAndRejectsBrokenOnes()
    {
        var res = new FishingResBuyCashItem { m_iCash = 5, m_strAction = "BUY_ITEM", m_nItemUID = 1L << 40, m_iSlotSize = 30 };
        var write = new BProtocolStreamWrite();
        Assert.True(res.Write(write));
        byte[] data = write.ToArray();

        // A bare FishingResBase reads the same bytes, skipping the fields it does not have.
        Assert.True(new FishingResBase().Read(new BProtocolStreamRead(data)));
        // The 64-bit item UID survives the stream.
        Assert.Equal(1L << 40, Stream<FishingResBuyCashItem>(res).m_nItemUID);
        // Read as a different response, the bytes still give a return code that is not a failure.
        Assert.False(Stream<FishingResFishReward>(res).IsReturnFail);

        // A stream cut three bytes short is rejected.
        Assert.False(new FishingResBuyCashItem().Read(new BProtocolStreamRead(data.Take(data.Length - 3).ToArray())));
        data[12] = 9;    // the cash field (tag 2) claims 9 bytes
        Assert.False(new FishingResBuyCashItem().Read(new BProtocolStreamRead(data)));
        var backwards = new BProtocolStreamWrite();
        Assert.True(backwards.Write(new BCryptInt(), 2));
        // Writing tag 2 a second time is refused.
        Assert.False(backwards.Write(new BCryptInt(), 2));
    }

    static void Reply(FishingResBuyCashItem res)
    {
        var write = new BProtocolStreamWrite();
        res.Write(write);
        ProtocolList.Init();
        var got = (FishingResBuyCashItem)BProtocolMaker.Make(res.PacketID());
        Assert.True(got.Read(new BProtocolStreamRead(write.ToArray())));
        // The reply goes through its bytes and BProtocolMaker as a received packet would, then is
        // applied with a request carrying the same item id.
        PhantomLoadFromService.ParseData_BuyItem(got, new FishingReqBuyCashItem { m_strItemID = res.m_strItemID });
    }

    [Fact]
    public void ServerRepliesApplyBuysUpgradesSlotsRepairsAndFishRecords()
    {
        Boot();
        Singleton<MsgManager>.Instance.AddGold("test", 5000);
        Singleton<MsgManager>.Instance.AddCash("test", 100);
        int gold = UserInfo.Data.m_iGold, cash = UserInfo.Data.m_iCash;

        Reply(new FishingResBuyCashItem { m_strAction = "BUY_ITEM", m_strItemID = "Rod_0001_01", m_nItemUID = 9001, m_iItemCount = 1, m_iGold = 1000, m_strItemAttr = "Big" });
        FishingItem rod = UserInfo.Instance.GetItem(9001);
        // A buy creates item 9001 with the reply's count and attribute and takes the reply's gold.
        Assert.Equal(new object[] { "Rod_0001_01", 1, "Big", gold - 1000 }, new object[] { rod.m_strItemID, rod.m_iCount, rod.m_strAttr, UserInfo.Data.m_iGold });
        Reply(new FishingResBuyCashItem { m_strAction = "BUY_ITEM", m_strItemID = "Rod_0001_01", m_nItemUID = 9001, m_iItemCount = 2, m_iCash = 10 });
        // A second buy of the same UID adds its count, 1 + 2 = 3, rather than making a new item.
        Assert.Equal(3, UserInfo.Instance.GetItem(9001).m_iCount);
        Assert.Equal(cash - 10, UserInfo.Data.m_iCash);
        Assert.Equal("Rod_0001_01", UserInfo.Instance.LastBuyItemId);

        Reply(new FishingResBuyCashItem { m_strAction = "UPGRADE_ITEM", m_nItemUID = 9001, m_iItemUpgrade = 2, m_strItemAttr = "Rare", m_iGold = 500 });
        Assert.Equal(2, UserInfo.Instance.GetItem(9001).m_iUpgrade);
        Reply(new FishingResBuyCashItem { m_strAction = "REPAIR_ROD", m_nItemUID = 9001, m_iItemCount = 100 });
        // A repair sets the count to 100 rather than adding to it.
        Assert.Equal(100, UserInfo.Instance.GetItem(9001).m_iCount);
        Reply(new FishingResBuyCashItem { m_strAction = "BUY_INVENSLOT", m_iSlotSize = 35, m_iCash = 5 });
        Assert.Equal(35, UserInfo.Data.m_iSlotRod);
        Reply(new FishingResBuyCashItem { m_iReturnCode = -3, m_strAction = "BUY_ITEM", m_strItemID = "Rod_0001_01", m_nItemUID = 9002, m_iGold = 100 });
        // A reply with return code -3 changes nothing: no item 9002 and no gold taken.
        Assert.Null(UserInfo.Instance.GetItem(9002));
        // Gold fell by 1000 + 500 and cash by 10 + 5 over the replies that succeeded.
        Assert.Equal(new[] { gold - 1500, cash - 15 }, new[] { UserInfo.Data.m_iGold, UserInfo.Data.m_iCash });

        int records = UserInfo.Data.m_listRecord.Count;
        PhantomLoadFromService.ParseData_FishRecord(new FishingResFishReward(), new FishingReqFishReward { m_strFishID = "Fish_01_03_14", m_fFishLength = 1.2f });
        // The failed reply with code -1 adds no record.
        PhantomLoadFromService.ParseData_FishRecord(new FishingResFishReward { m_iReturnCode = -1 }, new FishingReqFishReward { m_strFishID = "Fish_01_01_01" });
        FishingRecord record = UserInfo.Data.m_listRecord.Last();
        Assert.Equal(records + 1, UserInfo.Data.m_listRecord.Count);
        // The new record is stamped with today's eight-digit date.
        Assert.Equal(new object[] { "Fish_01_03_14", 1.2f, UnityUtil.GetDate8Now() }, new object[] { record.m_strFishID, record.m_fFishLength, record.m_strDate });
        Restart();
        // The record is still there after a save and restart.
        Assert.Equal("Fish_01_03_14", UserInfo.Data.m_listRecord.Last().m_strFishID);
    }

    [Fact]
    public void MyTimersAreMadeFromCallbacksAndReleasedAndMadeAgainBeforeTheNextUpdate()
    {
        var timers = new MyTimerManager();
        var said = new List<string>();
        timers.CreateTimer("a", 0.05f, () =>
        {
            said.Add("a");
            timers.ReleaseTimer("a", () => said.Add("a gone"));
            timers.CreateTimer("b", 1f, () => said.Add("b"));
        });
        Engine.Frame();
        for (int i = 0; i < 4; i++) timers.Update();
        // a fired once and its release callback ran; b, at one second, has not fired within four
        // Updates.
        Assert.Equal(new[] { "a", "a gone" }, said);

        said.Clear();
        timers.CreateTimer("c", 0.05f, () => said.Add("c"));
        timers.ReleaseTimer("c", () => said.Add("c gone"));
        // Releasing c a second time does not run the second callback.
        timers.ReleaseTimer("c", () => said.Add("c gone twice"));
        timers.CreateTimer("c", 0.1f, () => said.Add("new c"));
        for (int i = 0; i < 5; i++) timers.Update();
        // The first c never fires, only the new c does; Distinct lets either entry repeat, so only
        // their presence and order are checked.
        Assert.Equal(new[] { "c gone", "new c" }, said.Distinct());
    }
}
