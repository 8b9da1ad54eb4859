// Stand-in for the Unity player loop. Not a Unity type: the host (run/) and the tests drive it.
// Each Frame() advances simulated time by a fixed step and runs, in order: pending Start
// messages, Update, due Invokes, coroutines, LateUpdate, OnGUI, end-of-frame coroutines, a
// pending level load and the destroy queue.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds of game time each frame advances.</summary>
        public static float FrameTime = 1f / 30f;

        /// <summary>Raised after a level loads, with its name, so the host creates the level's objects.</summary>
        public static event Action<string> LevelLoaded;

        /// <summary>Set by Application.Quit; the host ends its loop when it sees it.</summary>
        public static bool QuitRequested;

        /// <summary>Number of exceptions the game threw into the loop (they are logged and the loop goes on).</summary>
        public static int ExceptionCount;

        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static string s_PendingLevel;
        internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_NextKeys = new HashSet<KeyCode>();
        internal static string PendingGuiClick;
        internal static readonly List<string> GuiButtonsThisFrame = new List<string>();
        public static List<string> GuiButtons = new List<string>();
        internal static int FrameCount;

        class InvokeEntry { public MonoBehaviour Owner; public string Method; public float Time; public float Repeat; }

        public static IEnumerable<GameObject> Roots() { return s_Roots.ToArray(); }

        /// <summary>Destroys every object, drops coroutines, invokes and pending input: a clean world.</summary>
        public static void Reset()
        {
            foreach (GameObject root in s_Roots.ToArray()) DestroyNow(root);
            s_Roots.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_Invokes.Clear(); s_DestroyQueue.Clear();
            s_PendingLevel = null; KeysDown.Clear(); s_NextKeys.Clear(); PendingGuiClick = null;
            QuitRequested = false; ExceptionCount = 0;
            Application.s_LoadedLevel = "";
            Random.Reset();
            PlayerPrefs.Reload();
            Application.s_LogCallback = null;
        }

        public static void PressKey(KeyCode key) { s_NextKeys.Add(key); }

        public static void ClickGui(string label) { PendingGuiClick = label; }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        public static void Frame()
        {
            FrameCount++;
            // Game time moves by the fixed FrameTime each frame however long the frame really
            // took, while Unity advances it by the real elapsed time.
            Time.Advance(FrameTime);
            KeysDown.Clear();
            foreach (KeyCode k in s_NextKeys) KeysDown.Add(k);
            s_NextKeys.Clear();

            RunStarts();
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (Runs(mb)) Call(mb, "Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (Runs(mb)) Call(mb, "LateUpdate");
            GuiButtonsThisFrame.Clear();
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (Runs(mb)) Call(mb, "OnGUI");
            GuiButtons = new List<string>(GuiButtonsThisFrame);
            PendingGuiClick = null;
            RunCoroutines(true);
            if (s_PendingLevel != null) LoadLevelNow();
            RunDestroyQueue(false);
        }

        static bool Runs(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Enabled && mb.m_Awoken && mb.gameObject.activeInHierarchy; }

        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                {
                    if (mb.m_Started || !Runs(mb)) continue;
                    mb.m_Started = true; any = true;
                    MethodInfo m = FindMethod(mb.GetType(), "Start", 0);
                    if (m == null) continue;
                    if (m.ReturnType == typeof(IEnumerator))
                    {
                        var routine = (IEnumerator)Invoke(m, mb, null);
                        if (routine != null) StartCoroutine(mb, routine, null);
                    }
                    else Invoke(m, mb, null);
                }
                if (!any) break;
            }
        }

        // ---- objects ----

        internal static void AddRoot(GameObject go) { if (!go.m_IsAsset && go.transform.m_Parent == null && !s_Roots.Contains(go)) s_Roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }

        internal static void ComponentAdded(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || c.gameObject.m_IsAsset) return;
            s_Behaviours.Add(mb);
            if (c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        /// <summary>Registers and wakes a freshly cloned hierarchy.</summary>
        internal static void Activate(GameObject root)
        {
            var all = new List<MonoBehaviour>();
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
                foreach (Component c in t.gameObject.m_Components)
                    if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
            s_Behaviours.AddRange(all);
            foreach (MonoBehaviour mb in all)
                if (!mb.m_Destroyed && mb.gameObject.activeInHierarchy && !mb.m_Awoken) Wake(mb);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                if (t.gameObject != go && !t.gameObject.activeInHierarchy && nowActive) continue;
                foreach (Component c in t.gameObject.m_Components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb == null || mb.m_Destroyed || !s_Behaviours.Contains(mb)) continue;
                    if (nowActive) { if (!mb.m_Awoken) Wake(mb); else if (mb.m_Enabled) Call(mb, "OnEnable"); }
                    else
                    {
                        if (mb.m_Awoken && mb.m_Enabled) Call(mb, "OnDisable");
                        StopCoroutines(mb, null);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || !mb.m_Awoken || mb.m_Destroyed || !mb.gameObject.activeInHierarchy) return;
            Call(mb, mb.m_Enabled ? "OnEnable" : "OnDisable");
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void RunDestroyQueue(bool all)
        {
            var due = s_DestroyQueue.FindAll(e => all || e.Value <= Time.time);
            s_DestroyQueue.RemoveAll(e => all || e.Value <= Time.time);
            foreach (var e in due) DestroyNow(e.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            var go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
                    foreach (Component c in t.gameObject.m_Components.ToArray()) DestroyComponent(c);
                foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) t.gameObject.m_Destroyed = true;
                Transform parent = go.transform.m_Parent;
                if (parent != null) parent.m_Children.Remove(go.transform); else s_Roots.Remove(go);
                return;
            }
            var comp = obj as Component;
            if (comp != null) { DestroyComponent(comp); comp.gameObject.m_Components.Remove(comp); return; }
            obj.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.m_Awoken && mb.m_Enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                if (mb.m_Awoken) Call(mb, "OnDestroy");
                StopCoroutines(mb, null);
                CancelInvoke(mb, null);
                s_Behaviours.Remove(mb);
            }
            c.m_Destroyed = true;
        }

        // ---- levels and application messages ----

        internal static void RequestLevel(string name) { s_PendingLevel = name; }

        static void LoadLevelNow()
        {
            string name = s_PendingLevel;
            s_PendingLevel = null;
            foreach (GameObject root in s_Roots.ToArray())
                if (!root.m_DontDestroy) DestroyNow(root);
            Application.s_LoadedLevel = name;
            LevelLoaded?.Invoke(name);
            // The level argument is always 0 here, while Unity passes the loaded level's build
            // index.
            Broadcast("OnLevelWasLoaded", 0);
        }

        /// <summary>Sends a message with an optional argument to every live behaviour.</summary>
        public static void Broadcast(string message, object arg = null)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_Awoken) CallMessage(mb, message, arg);
        }

        /// <summary>The end of the application: OnApplicationQuit to all, then every object is destroyed.</summary>
        public static void Shutdown()
        {
            Broadcast("OnApplicationQuit");
            foreach (GameObject root in s_Roots.ToArray()) DestroyNow(root);
        }

        // ---- messages ----

        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

        /// <summary>Finds a method by name through the type and its bases, private ones included.</summary>
        public static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            string key = type.FullName + ":" + name + ":" + paramCount;
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == paramCount && !m.IsGenericMethod) { found = m; break; }
                if (found != null) break;
            }
            s_Methods[key] = found;
            return found;
        }

        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m != null) Invoke(m, mb, null);
        }

        internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 1);
            if (m != null && (arg == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)))
            {
                object r = Invoke(m, mb, new[] { arg });
                if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r, name);
                return true;
            }
            m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return false;
            object ret = Invoke(m, mb, null);
            if (ret is IEnumerator) StartCoroutine(mb, (IEnumerator)ret, name);
            return true;
        }

        internal static object Invoke(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (owner.gameObject != null && !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { Owner = owner, Routine = routine, Name = name };
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { Finish(c); return; }
            object y = c.Routine.Current;
            c.ResumeFrame = FrameCount + 1; c.ResumeTime = -1f; c.EndOfFrame = false; c.WaitOn = null;
            // Any yielded value other than these three, such as an AsyncOperation, resumes the
            // next frame, while Unity would wait until that operation is done.
            if (y is WaitForSeconds) c.ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
            else if (y is WaitForEndOfFrame) c.EndOfFrame = true;
            else if (y is Coroutine) c.WaitOn = (Coroutine)y;
        }

        static void Finish(Coroutine c) { c.Done = true; s_Coroutines.Remove(c); }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.Done || c.EndOfFrame != endOfFrame) continue;
                if (c.Owner.m_Destroyed) { Finish(c); continue; }
                bool ready = c.WaitOn != null ? c.WaitOn.Done
                    : c.ResumeTime >= 0 ? Time.time >= c.ResumeTime
                    : endOfFrame || FrameCount >= c.ResumeFrame;
                if (ready) Step(c);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (c.Owner == (object)owner && (name == null || c.Name == name)) Finish(c);
        }

        // ---- invokes ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = Time.time + time, Repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(e => e.Owner == (object)owner && (method == null || e.Method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(e) || e.Time > Time.time) continue;
                if (e.Owner.m_Destroyed) { s_Invokes.Remove(e); continue; }
                if (e.Repeat >= 0) e.Time += Math.Max(e.Repeat, FrameTime); else s_Invokes.Remove(e);
                if (e.Owner.gameObject.activeInHierarchy) Call(e.Owner, e.Method);
            }
        }
    }
}
