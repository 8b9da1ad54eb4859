// The boot: a first start copies the packet's files and reaches the main screen as a new player;
// quitting saves, and the next start loads the saved player without copying again.
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void FirstStartReachesMainScreenAndNextStartLoadsTheSave()
    {
        Boot();
        string screen = Screen();
        Assert.Contains("[view] UI_Main", screen);
        Assert.DoesNotContain("UI_BeginLoading", screen);
        Assert.Equal(EFileVersion.Packet, Singleton<CheckVersion>.Instance.FileVersion);
        Assert.True(File.Exists(Path.Combine(SaveDir, "FishPatches", "data.unity3d")));
        Assert.False(UserInfo.LessonEnd);
        Assert.Equal(0, Engine.ExceptionCount);

        Singleton<MsgManager>.Instance.AddGold("test", 1234);
        Singleton<MsgManager>.Instance.AddCash("test", 5);
        Restart();

        Assert.Equal(EFileVersion.Local, Singleton<CheckVersion>.Instance.FileVersion);
        Wait(1f);
        Assert.Contains("TopBar/lblGold label \"1,234\"", Screen());
        Assert.Contains("TopBar/lblCash label \"15\"", Screen());
    }
}
