// The web side: redeem codes, the server address, the user id, the forced update and blacklists,
// crash capture, analytics and the loading overlay, with stubs/Server hosted on a loopback port
// (the hosts setting points every address the code names at it).
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Android;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the game against an in-process web server that serves Assets/Web, with the hosts setting
/// sending every address to that server's loopback port. Tests check the server's log of received
/// requests, files written under SaveDir, the phone records kept by Java.Activity and the analytics
/// calls kept in DCAgent.Told. The constructor clears the analytics record and routes the hosts
/// before each test; Dispose stops the server and clears the routing. RestartWithData rewrites a
/// table in the saved data copy before a restart, and the update tests use it to supply version
/// lists.
/// </summary>
public class WebTests : GameTest
{
    readonly WebServer m_Server = new WebServer(0, Path.Combine(Application.RootPath, "Assets", "Web"));

    public WebTests()
    {
        DCAgent.Told.Clear();
        // The port the server is actually listening on is read from Port and used in the hosts
        // setting.
        WWW.SetHosts("*=127.0.0.1:" + m_Server.Port);
    }

    public override void Dispose()
    {
        base.Dispose();
        // The base teardown runs first, then the server stops, and the hosts setting is cleared so
        // later tests are not routed here.
        m_Server.Stop();
        WWW.SetHosts(null);
    }

    static void Redeem(string code)
    {
        // Opens the gift code view, types the code into its input, and confirms; the waits let the
        // view open and the reply arrive.
        Do("tap btnGift");
        Wait(0.5f);
        Do("type Input " + code);
        Do("tap btnSure");
        Wait(0.5f);
    }

    /// <summary>Edits a data table the next start reads from the local copy, and starts again.</summary>
    void RestartWithData(string table, string rows)
    {
        string data = Path.Combine(SaveDir, "FishPatches", "data.unity3d");
        string text = File.ReadAllText(data);
        // The table's rows run from its key to the first ']' after it, so the current rows must
        // hold no ']'. For example, "A": [x] with rows [y] becomes "A": [y].
        int start = text.IndexOf("\"" + table + "\": [");
        File.WriteAllText(data, text.Substring(0, start) + "\"" + table + "\": " + rows + text.Substring(text.IndexOf(']', start) + 1));
        Restart();
    }

    static string Versions(string channel, string force, string unforce)
    {
        // The version row carries the channel, the forced versions and the unforced versions, each
        // list split by ';'. t4 is the version whose apk is downloaded; 1.0.2 is also the running
        // version.
        return "[{\"t1\":\"" + channel + "\",\"t2\":\"" + force + "\",\"t3\":\"" + unforce + "\",\"t4\":\"1.0.2\"}]";
    }

    [Fact]
    public void AGoodCodeGivesItsGoldOnceAndAUsedOneShowsItsErrorAndTheInputAgain()
    {
        Boot();
        int gold = UserInfo.Data.m_iGold;
        // A valid code pays once; the second use shows the used-code error, and after Yes the code
        // view is back with an empty input and the gold unchanged.
        Redeem("GOLD500");
        Assert.Contains("[view] ViewTiny_ShowReward", Screen());
        Assert.Contains("lblNum label \"X500\"", Screen());
        Assert.Equal(gold + 500, UserInfo.Data.m_iGold);
        Do("tap btnSure");

        Redeem("GOLD500");
        Assert.Contains("lblContent label \"兑换码已被使用。\"", Screen());
        Do("tap btnYes1");
        Wait(0.5f);
        Assert.Contains("[view] ViewTiny_CDK", Screen());
        Assert.Contains("Input input \"\"", Screen());
        Assert.Equal(gold + 500, UserInfo.Data.m_iGold);
    }

    [Theory]
    [InlineData("JEWEL20", true, "sprItem sprite iconCash", 30)]
    [InlineData("NOSUCH", true, "lblContent label \"兑换码无效。\"", 10)]
    [InlineData("", true, "lblContent label \"请输入兑换码。\"", 10)]
    [InlineData("JEWEL20", false, "lblContent label \"网络连接失败，请稍后再试。\"", 10)]
    public void EachRedeemReplyShowsItsOwnResult(string code, bool serverUp, string shown, int cash)
    {
        Boot();
        // With the server stopped, the request fails and the network error shows. Cash starts at
        // 10 in each case, and only JEWEL20 with the server up adds its 20.
        if (!serverUp) m_Server.Stop();
        Redeem(code);
        Assert.Contains(shown, Screen());
        Assert.Equal(cash, UserInfo.Data.m_iCash);
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void TheAddressFileComesFromThePacketAndTheMainAddressIsPinged()
    {
        Boot();
        // On first start, weburl.txt is copied from the streaming assets to the save folder, and
        // the main address is checked by fetching Net.txt.
        Assert.Equal(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "weburl.txt")), File.ReadAllText(Path.Combine(SaveDir, "weburl.txt")));
        Assert.Contains("GET /res/Net.txt ", m_Server.Received);
        Assert.Equal("http://cdn.example/res/", AssetBundleConfig.StrWebUrl);
        Assert.Equal("http://cdn.example/res/APK/", AssetBundleConfig.GetWebFilePath(FileType.APK));
        Assert.Equal("http://cdn.example/res/Net.txt", CheckWebConnection.Instance.CurrNetCheckAddress);
    }

    [Fact]
    public void AnUnreachableMainAddressFallsBackToTheSubAddressAndItsAddressFile()
    {
        // Each '|'-separated entry is an address and its role. The main address is made
        // unreachable through the hosts setting, so the sub address is used and its weburl.txt
        // replaces the saved one.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "weburl.txt"), "down.example/,main|cdn.example/res/,sub|down.example/,test");
        WWW.SetHosts("down.example=none;*=127.0.0.1:" + m_Server.Port);
        Boot();
        Assert.Equal(File.ReadAllText(Path.Combine(Application.RootPath, "Assets", "Web", "res", "weburl.txt")), File.ReadAllText(Path.Combine(SaveDir, "weburl.txt")));
        Assert.Equal("http://cdn.example/res/", AssetBundleConfig.StrWebUrl);
    }

    [Fact]
    public void AFirstStartGetsAUserIdFromTheServerAndTheNextReadsItsFile()
    {
        Boot();
        // Exactly one user.jsp post is sent, carrying the device id as uName, and the reply's
        // UserID is kept.
        Assert.Contains("\"content\":\"{\\\"uName\\\":\\\"" + SystemInfo.deviceUniqueIdentifier + "\\\"}\"", Assert.Single(m_Server.Received, r => r.StartsWith("POST /res/user.jsp")));
        Assert.Equal("10001", UserData.Instance.loadJsonObj.GetField("UserID").asString());

        // The next start reads the id from fishinfo.json and sends no second post.
        Restart();
        var file = new JSONObject(File.ReadAllText(Path.Combine(SaveDir, "fishinfo.json")));
        Assert.Equal("10001", file.GetField("UserID").asString());
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, UserData.Instance.loadJsonObj.GetField("DeviceID").asString());
        Assert.Single(m_Server.Received, r => r.StartsWith("POST /res/user.jsp"));
    }

    [Fact]
    public void AForcedVersionShowsTheUpdateAndYesGivesTheDownloadedApkToThePhone()
    {
        Boot();
        // The running 1.0.2 is in the forced list, so Yes downloads t4's apk into Temp/APK and
        // hands that file to the phone.
        RestartWithData("UpdateVersionData", Versions("official", "1.0.1;1.0.2", ""));
        Assert.Contains("lblContent label \"当前版本过旧，请更新后再进入游戏。\"", Screen());
        Do("tap btnYes1");
        Wait(0.5f);
        string apk = Path.Combine(SaveDir, "Temp", "APK", "Fishing_official_1.0.2.apk");
        Assert.Equal(File.ReadAllText(Path.Combine(Application.RootPath, "Assets", "Web", "res", "APK", "official", "Fishing_official_1.0.2.apk")), File.ReadAllText(apk));
        Assert.Equal(new[] { apk }, Java.Activity.OpenedApks);
        Assert.Contains(m_Server.Received, r => r.StartsWith("GET /res/APK/official/Fishing_official_1.0.2.apk"));
    }

    [Theory]
    [InlineData("official", "", "1.0.2", "发现新版本，是否现在更新？", false)]
    [InlineData("official", "1.0.2", "1.0.2", "当前版本过旧，请更新后再进入游戏。", true)]
    [InlineData("mi", "1.0.2", "", null, false)]
    [InlineData("official", "1.0.1;1.0.20", "", null, false)]
    public void TheChannelsVersionListsDecideTheUpdateAndNoQuitsOnlyWhenForced(string channel, string force, string unforce, string content, bool quits)
    {
        Boot();
        RestartWithData("UpdateVersionData", Versions(channel, force, unforce));
        if (content == null)
        {
            Assert.DoesNotContain("[view] ViewTiny_Common", Screen());
            return;
        }
        Assert.Contains("lblContent label \"" + content + "\"", Screen());
        Do("tap btnYes2");
        Wait(0.5f);
        Assert.Equal(quits, Engine.QuitRequested);
        if (!quits) Assert.DoesNotContain("[view] ViewTiny_Common", Screen());
    }

    [Theory]
    [InlineData("BlackUserData", "[{\"t1\":\"0123456789abcdef\"}]", "检测到黑名单用户")]
    [InlineData("BlackPacketSigData", "[{\"t1\":\"3082025f30820148a0030201020204\"}]", "检测到黑名单签名")]
    public void ABlacklistedDeviceOrSignatureIsReportedWipedAndMustUpdate(string table, string rows, string securityEvent)
    {
        Boot();
        // Gold is added before the blacklisted restart, so its removal shows the wipe. The
        // security event carries the device id and the phone number.
        Singleton<MsgManager>.Instance.AddGold("test", 1234);
        RestartWithData(table, rows);
        Assert.Contains(DCAgent.Told, l => l.StartsWith("DCEvent.onEvent(" + securityEvent + ", {") && l.Contains(SystemInfo.deviceUniqueIdentifier) && l.Contains(Java.Activity.PhoneNumber));
        Assert.Equal(0, UserInfo.Data.m_iGold);
        Assert.Contains("lblContent label \"当前版本过旧，请更新后再进入游戏。\"", Screen());
    }

    static IEnumerator Throw()
    {
        // The single yield makes the exception happen on a later frame, inside the coroutine
        // runner rather than in the test's own call.
        yield return null;
        throw new InvalidOperationException("boom");
    }

    [Fact]
    public void AnExceptionReachesThePhonesBugReportAndTheLocalLog()
    {
        Boot();
        PreStart.GoCoroutine(Throw());
        Wait(0.2f);
        // One report reaches the phone, naming the exception, the throwing method and the device.
        // The same report is stored by the server and the message is written to the local Log.txt.
        string report = Assert.Single(Java.Activity.BugReports);
        Assert.Contains("\"message\":\"InvalidOperationException: boom\"", report);
        Assert.Contains("Throw", report.Substring(report.IndexOf("\"stacktrace\"")));
        Assert.Contains("\"device\":\"model: Android stand-in\"", report);
        Assert.Equal("http://192.168.1.240/game/", Java.Activity.CrashHost);
        Assert.Contains(report, File.ReadAllText(Path.Combine(Application.RootPath, "Assets", "Web", "crashes.txt")));
        Assert.Contains("\"message\":\"InvalidOperationException: boom\"", File.ReadAllText(Path.Combine(SaveDir, "Save", "Log.txt")));
    }

    [Fact]
    public void AnalyticsStartBeforeTheFirstEventAndTheFunnelFlagsAreSentOnce()
    {
        Boot();
        // The version is the first analytics call, made before init and any event.
        Assert.Equal("DCAgent.setVersion(1.0.2)", DCAgent.Told[0]);
        Assert.Contains("DCAgent.initWithAppIdAndChannelId(YOUR_DATAEYE_APP_ID, )", DCAgent.Told);
        Assert.Single(DCAgent.Told, l => l.Contains("①Loading加载0%"));

        // The funnel flag is saved in DECustomEvent.json, so the restart does not send the 0%
        // loading event again.
        Restart();
        Assert.Contains("\"loading0\":\"1\"", File.ReadAllText(Path.Combine(SaveDir, "DECustomEvent.json")));
        Assert.Single(DCAgent.Told, l => l.Contains("①Loading加载0%"));
    }

    [Fact]
    public void GoingFishingShowsTheLoadingOverlayUntilTheSceneIsReady()
    {
        Boot();
        Do("tap btnGoFishing");
        // The overlay must appear within 5 seconds and then clear once UI_InGame is up, within 10
        // seconds.
        Assert.True(RunUntil(() => View_Loading.Run, 5f));
        Assert.Contains("lblWaitingDes label \"加载中，请稍候…\"", Screen());
        Assert.True(RunUntil(() => !View_Loading.Run && Screen().Contains("[view] UI_InGame"), 10f), Screen());
        Assert.Equal(0, Engine.ExceptionCount);
    }

    [Fact]
    public void AnApkTheServerLacksIsNotWrittenFromTheErrorReply()
    {
        Boot();
        // t4 names 1.0.3, which the server has no apk for, so the request is made but no apk file
        // is written from the error reply.
        RestartWithData("UpdateVersionData", "[{\"t1\":\"official\",\"t2\":\"1.0.2\",\"t3\":\"\",\"t4\":\"1.0.3\"}]");
        Do("tap btnYes1");
        Wait(0.5f);
        Assert.Contains(m_Server.Received, r => r.StartsWith("GET /res/APK/official/Fishing_official_1.0.3.apk"));
        Assert.False(File.Exists(Path.Combine(SaveDir, "Temp", "APK", "Fishing_official_1.0.3.apk")));
    }

    static byte[] UserPost(string name)
    {
        // The post body holds a reply-shaped JSON with the name nested as an escaped JSON string
        // in content.
        return System.Text.Encoding.ASCII.GetBytes("{\"code\":\"10000\",\"status\":\"1\",\"content\":\"{\\\"uName\\\":\\\"" + name + "\\\"}\"}");
    }

    [Fact]
    public void PostsStartedTogetherEachReadTheirOwnReply()
    {
        Boot();
        // The user id is cleared first, so a UserID afterwards can only come from this test's
        // posts.
        UserData.Instance.loadJsonObj = new JSONObject();
        string url = AssetBundleConfig.StrWebUrl + "user.jsp";
        var headers = new Hashtable { { "Content-Type", "application/json" } };
        HttpHelper.Instance.PostUserID(url, UserPost(SystemInfo.deviceUniqueIdentifier), headers);
        HttpHelper.Instance.PostFishInfo(url, UserPost("another"), headers);
        Wait(0.5f);
        // Both posts are in flight together, and the user id must come from the PostUserID reply,
        // not the other post's.
        Assert.Equal("10001", UserData.Instance.loadJsonObj.GetField("UserID").asString());
    }
}
