// The tests' short helper: each test gets its own persistentDataPath and a clean engine, boots the
// game through the start's own boot method, and drives it with the start's commands.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "fishing-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Engine.Reset();
        FreshProcess();
        Application.persistentDataPath = SaveDir;
    }

    /// <summary>A phone starts each process afresh, while the tests share one: what the game keeps
    /// for the life of its process (its Singleton objects, the log's folder, the popup queue) starts new.</summary>
    static void FreshProcess()
    {
        foreach (Type t in typeof(PreStart).Assembly.GetTypes())
        {
            if (t.IsAbstract || t.ContainsGenericParameters || t.GetConstructor(Type.EmptyTypes) == null) continue;
            FieldInfo f = typeof(Singleton<>).MakeGenericType(t).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
            // A process ends without finalizing them (UIBuyManager's finalizer would throw).
            if (f.GetValue(null) != null) GC.SuppressFinalize(f.GetValue(null));
            f.SetValue(null, null);
        }
        typeof(TLocalLog).GetField("m_strTextPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PopupPriorityManager.Reset();
        ((System.Collections.IList)typeof(PopupPriorityManager).GetField("listDailySign", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
    }

    public virtual void Dispose()
    {
        Engine.Shutdown();
        Engine.Reset();
        try { Directory.Delete(SaveDir, true); } catch (IOException) { }
    }

    /// <summary>Boots from the boot scene until the main screen is up and the loading bar gone.</summary>
    protected void Boot()
    {
        GameHost.BuildBootScene();
        Assert.True(RunUntil(() => UI_BeginLoading.Instance != null && !UI_BeginLoading.Instance.gameObject.activeSelf, 30f), "boot did not finish:\n" + Screen());
    }

    /// <summary>Quits as the player would (the game saves), then starts again on the same saves.</summary>
    protected void Restart()
    {
        Engine.Shutdown();
        Engine.Reset();
        FreshProcess();
        Boot();
    }

    protected static bool RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds; t += Engine.FrameTime)
        {
            if (done()) return true;
            Engine.Frame();
        }
        return done();
    }

    protected static void Wait(float seconds) { Engine.Run(seconds); }

    /// <summary>Runs one of the start's commands (tap, type, key ...), then a frame.</summary>
    protected static string Do(string command)
    {
        string output = GameHost.Command(command);
        Engine.Frame();
        return output;
    }

    protected static string Screen() { return GameHost.Screen(); }
}
