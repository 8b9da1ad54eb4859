// The rules the boot rests on: which files the packet's list copies, which MD5 list is newer,
// which version the check chooses, and the data tables' lookups.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test here runs on the GameTest host; SaveDir holds the local copies that the boot writes,
/// and the packet's own files are read from Application.streamingAssetsPath.
/// </summary>
public class BootRuleTests : GameTest
{
    [Fact]
    public void PacketListCopiesTheFilesTheLocalCopyLacksOrHoldsWithAnotherMD5()
    {
        string local = Path.Combine(SaveDir, "FishPatches");
        Directory.CreateDirectory(local);
        // Only same and changed exist locally, so new.unity3d has to be copied whatever its MD5
        // is.
        File.WriteAllText(Path.Combine(local, "same.unity3d"), "x");
        File.WriteAllText(Path.Combine(local, "changed.unity3d"), "x");
        // webonly differs from the other entries only in its fourth number, and it must stay out
        // of the result although its MD5 differs from the local list.
        string packetList = "&same.unity3d AA 0 0 1 1 0&changed.unity3d BB 0 0 1 1 0&new.unity3d CC 0 0 1 1 0&webonly.unity3d DD 0 0 0 1 0";
        string localList = "&same.unity3d AA 0 0 1 1 0&changed.unity3d OLD 0 0 1 1 0&webonly.unity3d OLD 0 0 0 1 0";

        var list = CheckListFiles.CreateDownFileList_FromPacket(packetList, localList);

        // The result keeps the packet list's order. same is skipped because the file exists and
        // both MD5s match, and changed is copied because its MD5 moved.
        Assert.Equal(new[] { "changed.unity3d", "new.unity3d" }, list.ConvertAll(f => f.strFileName).ToArray());
        // A copied entry's URL points into the packet's streaming assets, and it carries the
        // packet list's MD5, not the local one.
        Assert.Equal("file://" + Application.streamingAssetsPath + "/FishPatches/new.unity3d", list[1].strDownURL);
        Assert.Equal("CC", list[1].strFileMD5Content);
    }

    /// <summary>
    /// Each list starts with a fourteen-digit time before the bar. The first list counts as up to
    /// date when its time is later or equal; in these rows the MD5 after the bar never changes the
    /// answer.
    /// </summary>
    [Theory]
    [InlineData("20261218120000|AA", "20261218110000|BB", true)]
    [InlineData("20261218120000|AA", "20261218120000|BB", true)]
    [InlineData("20261217120000|AA", "20261218110000|BB", false)]
    public void AnMD5ListIsUpToDateWhenItsTimeIsNotOlder(string a, string b, bool upToDate)
    {
        Assert.Equal(upToDate, CompareFunc.ComparetMD5FileUpdate(a, b));
    }

    [Fact]
    public void ANewerPacketIsCopiedAgainOverAnOlderLocalCopy()
    {
        // A first boot gives a full local copy, which the next lines then make look out of date.
        Boot();
        string data = Path.Combine(SaveDir, "FishPatches", "data.unity3d");
        string font = Path.Combine(SaveDir, "FishPatches", "font.unity3d");
        string md5List = Path.Combine(SaveDir, "FileListMD5", "FileListMD5.txt");
        string fileList = Path.Combine(SaveDir, "FileList", "FileList.txt");
        // Keeps the saved MD5 text but moves the local list's time back, so the packet's list is
        // the newer one on the next start.
        File.WriteAllText(md5List, "20200101000000|" + File.ReadAllText(md5List).Split('|')[1]);
        // Gives data.unity3d a wrong MD5 in the local file list, so it becomes one of the files to
        // copy again.
        File.WriteAllText(fileList, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(fileList), "&data.unity3d \\w+", "&data.unity3d OLD"));
        // Changing the local data file lets the assertion below tell whether it was overwritten.
        File.AppendAllText(data, " ");
        // font.unity3d keeps its listed MD5, so its backdated write time must survive the restart
        // untouched.
        File.SetLastWriteTimeUtc(font, new System.DateTime(2020, 1, 1));

        Restart();

        Assert.Equal(EFileVersion.Packet, Singleton<CheckVersion>.Instance.FileVersion);
        Assert.Equal(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "FishPatches", "data.unity3d")), File.ReadAllText(data));
        Assert.Equal(2020, File.GetLastWriteTimeUtc(font).Year);
    }

    [Fact]
    public void TablesAnswerByIdAndALoadReplacesTheEarlierOne()
    {
        GameData.Load(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "FishPatches", "data.unity3d")));
        Assert.NotNull(GameData.GetItemRod("Rod_0001_01"));
        Assert.True(GameData.IsRod("Rod_0001_01"));
        // An unknown id gives null rather than throwing.
        Assert.Null(GameData.GetItemRod("Rod_9999_99"));
        Assert.NotEmpty(GameData.GetMap("Map_0001_01").m_fishes);

        // The second load holds only an empty rod table, yet the maps are gone too, so a load
        // replaces every table instead of merging.
        GameData.Load("{\"ItemRodData\":[]}");
        Assert.Null(GameData.GetItemRod("Rod_0001_01"));
        Assert.Null(GameData.GetMap("Map_0001_01"));
    }

    [Fact]
    public void AManualCheckWithoutLocalListsTakesThePacketsList()
    {
        // Boot is not called here, so the test makes the PreStart object with its WWWDownFile
        // itself, and no local lists exist.
        new GameObject("PreStart").AddComponent<WWWDownFile>();
        bool bDone = false;
        Singleton<CheckVersion>.Instance.Init(false, () => bDone = true);
        // Fails if the check has not called back within the 5-second limit given to RunUntil.
        Assert.True(RunUntil(() => bDone, 5f));
        Assert.Equal(EFileVersion.Packet, Singleton<CheckVersion>.Instance.FileVersion);
        string strNew, strPacket, strLocal;
        Singleton<CheckVersion>.Instance.GetRetListContent(out strNew, out strPacket, out strLocal);
        // strNew is the list the check settled on and must equal the packet's FileList.unity3d
        // text.
        Assert.Equal(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "FileList", "FileList.unity3d")), strNew);
    }

    [Fact]
    public void LocalizationLoadedAtBootAnswersALaterLoad()
    {
        Boot();
        // Nullable, so a callback that never comes (null) is told apart from a failed load
        // (false).
        bool? bLoaded = null;
        LocalizationData.LoadFontFromResources(b => bLoaded = b);
        Wait(0.5f);
        Assert.True(bLoaded);
    }
}
