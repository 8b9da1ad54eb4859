// The tests' short helper: each test gets its own persistentDataPath and a clean engine, boots the
// game through the start's own boot method, and drives it with the start's commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "fishing-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Android.Java.Reset();
        Engine.Reset();
        FreshProcess();
        Application.persistentDataPath = SaveDir;
    }

    static Dictionary<FieldInfo, object> s_Initial;

    /// <summary>A phone starts each process afresh, while the tests share one: every static of the
    /// game goes back to a copy of what a new process held (taken before the first test), and its
    /// Singletons start new.</summary>
    static void FreshProcess()
    {
        if (s_Initial == null)
        {
            s_Initial = new Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(PreStart).Assembly.GetTypes())
            {
                if (t.ContainsGenericParameters) continue;
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) s_Initial[f] = Copy(f.GetValue(null));
                if (!t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                    s_Initial[typeof(Singleton<>).MakeGenericType(t).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static)] = null;
            }
        }
        foreach (var kv in s_Initial)
        {
            // A process ends without finalizing what it held (UIBuyManager's finalizer would throw).
            object held = kv.Key.GetValue(null);
            if (held != null && !held.GetType().IsValueType) GC.SuppressFinalize(held);
            kv.Key.SetValue(null, Copy(kv.Value));
        }
    }

    static object Copy(object v)
    {
        if (v == null || v is string || v is Delegate || v is UnityEngine.Object || v.GetType().IsValueType) return v;
        if (v is Array) return ((Array)v).Clone();
        if (v is IDictionary)
        {
            var d = (IDictionary)Activator.CreateInstance(v.GetType());
            foreach (DictionaryEntry e in (IDictionary)v) d.Add(e.Key, e.Value);
            return d;
        }
        if (v is IList)
        {
            var l = (IList)Activator.CreateInstance(v.GetType());
            foreach (object e in (IList)v) l.Add(e);
            return l;
        }
        object o = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(v, null);
        for (Type t = v.GetType(); t != null; t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                f.SetValue(o, Copy(f.GetValue(v)));
        return o;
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

    /// <summary>A tap on the active object whose path ends in path, then seconds of play.</summary>
    protected static void Tap(string path, float seconds = 1f)
    {
        Assert.Equal("", Do("tap " + path));
        Wait(seconds);
    }

    /// <summary>Skips the lessons from the main screen as a player would: the skip button, then yes.</summary>
    protected static void SkipTutorial()
    {
        Tap("btnSkip");
        Tap("ViewTiny_SimpleConfirm(Clone)/btnYes1", 3f);
    }

    /// <summary>A shown view's lines, up to the next view of its own (the top bar goes with the view above it).</summary>
    protected static string View(string name)
    {
        string screen = Screen();
        int i = screen.IndexOf("[view] " + name);
        Assert.True(i >= 0, name + " not shown:\n" + screen);
        System.Text.RegularExpressions.Match next = new System.Text.RegularExpressions.Regex(@"^\[view\] .*\(", System.Text.RegularExpressions.RegexOptions.Multiline).Match(screen, i + 1);
        return next.Success ? screen.Substring(i, next.Index - i) : screen.Substring(i);
    }
}
