// The start: does the host's part and no more. It builds the objects of the boot scene that no
// code of the game creates (the scene is not written: what it held is made here), runs frames,
// and carries out the typed commands (wait, tap, drag, type, gui, key, screen, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class GameHost
{
    static GameHost()
    {
        Engine.LevelLoaded += Levels.Build;
    }

    /// <summary>Builds the boot scene and lets it wake: PreStart with its loading screen and the
    /// NGUI root (camera, scene manager with the view pool, gray background, badges), and the
    /// analytics and web objects (server address, reachability ping, user id). The tests call this too.</summary>
    public static GameObject BuildBootScene()
    {
        GameObject preStart = BuildSupport();
        preStart.SetActive(true);
        return preStart;
    }

    /// <summary>A developer test scene: an object with the named MonoBehaviour, with the boot
    /// scene's objects it needs (the UI root, the view pool, PreStart as the coroutine host) but
    /// without the boot itself: PreStart wakes but does not start, and the loading screen stays off.</summary>
    public static GameObject BuildTestScene(string name)
    {
        Type type = typeof(PreStart).Assembly.GetType(name);
        if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type))
            throw new ArgumentException("No test scene behaviour " + name);
        GameObject preStart = BuildSupport();
        preStart.GetComponent<PreStart>().enabled = false;
        preStart.transform.Find("UI_BeginLoading").gameObject.SetActive(false);
        preStart.SetActive(true);
        // PreStart saves the analytics flags when it goes: load them as its start would.
        DECustomEvent.Instance.LoadInfoFromLocal("DECustomEvent.json");
        return BuildScene(name);
    }

    /// <summary>A test scene's own objects: its file Assets/Resources/Scenes/NAME.json where the
    /// scene held more than the behaviour (the objects its fields and code wire), else an object
    /// with the behaviour; with the game's data, sound or the call a scene's other objects made,
    /// where the scene needs them.</summary>
    public static GameObject BuildScene(string name)
    {
        if (name == "TestAnimate" || name == "TestFishForTopBar" || name == "TestCharge")
        {
            string dir = Application.streamingAssetsPath + "/FishPatches/";
            GameData.Load(System.IO.File.ReadAllText(dir + "data.unity3d"));
            LocalizationData.LoadFontFromJson(System.IO.File.ReadAllText(dir + "font.unity3d"));
            LocalizationFish.ChangeLocalization(LANGUAGE_OPTION.China_Hans);
        }
        if (name == "TestUISound") SoundManager.Instance.LoadSound();
        if (name == "CheckChannel")
        {
            BuildManager.InitConfig();
            Singleton<SingleAndroidPluginSdk>.Instance.initialize();
        }
        var template = Resources.Load("Scenes/" + name) as GameObject;
        GameObject scene = template != null ? (GameObject)UnityEngine.Object.Instantiate(template) : new GameObject(name);
        scene.name = name;
        if (template == null) scene.AddComponent(typeof(PreStart).Assembly.GetType(name));
        if (name == "TestGodBlack")
        {
            scene.GetComponent<TestGodBlack>().Init();
            scene.GetComponent<TestGodBlack>().IsCheck(true);
        }
        if (name == "TestEffectSound")
        {
            InGameProc.Instance.m_SoundObject = scene.GetComponentInChildren<SoundObject>();
            InGameProc.Instance.m_SoundObject.Init(SCENE_PROC.InGame, bResult => { });
        }
        return scene;
    }

    static GameObject BuildSupport()
    {
        GameObject preStart = Make("PreStart", null);
        preStart.SetActive(false);
        var pre = preStart.AddComponent<PreStart>();

        GameObject root = Make("UI_Root", preStart.transform, typeof(UIRoot));
        GameObject camera = Make("Camera", root.transform, typeof(Camera), typeof(UICamera), typeof(ResizeUICamera));
        Camera cam = camera.GetComponent<Camera>();
        cam.near = -10f;
        cam.far = 10f;
        UICamera.mainCamera = cam;

        GameObject sceneMgr = Make("UISceneManager", root.transform, typeof(UI_ViewPool), typeof(UISceneManager));
        UISceneManager mgr = sceneMgr.GetComponent<UISceneManager>();
        mgr.tmViewScene = Make("ViewScene", sceneMgr.transform).transform;
        mgr.tmViewTiny = Make("ViewTiny", sceneMgr.transform).transform;

        GameObject grayBg = Make("ViewGrayBg", root.transform, typeof(UIPanel), typeof(ViewGrayBg));
        ViewGrayBg gray = grayBg.GetComponent<ViewGrayBg>();
        gray.m_panel = grayBg.GetComponent<UIPanel>();
        gray.m_sprN1 = Make("sprN1", grayBg.transform, typeof(UISprite), typeof(OnclickEnhance)).GetComponent<UISprite>();

        Make("MarkMgr", root.transform, typeof(MarkMgr));
        Make("DataEyeSDK", preStart.transform, typeof(DataEyeSDK));
        Make("WebUrlConfig", preStart.transform, typeof(CheckWebConnection), typeof(WebUrlConfig), typeof(HttpHelper));

        pre.UIRoot = root.transform;
        pre.UICamera = cam;
        {
            GameObject loading = Make("UI_BeginLoading", preStart.transform, typeof(UIPanel), typeof(UI_BeginLoading));
            GameObject bg = Make("bg", loading.transform, typeof(UISprite));
            Make("Texture", bg.transform, typeof(UITexture), typeof(BoxCollider));
            GameObject bar = Make("sprLoading", loading.transform, typeof(UISprite));
            Make("Foreground", bar.transform, typeof(UISprite));
            Make("Label_Version", loading.transform, typeof(UILabel));
            UI_BeginLoading ui = loading.GetComponent<UI_BeginLoading>();
            ui.m_lblProgress = Make("lblProgress", loading.transform, typeof(UILabel)).GetComponent<UILabel>();
            ui.m_lblDesc = Make("lblDesc", loading.transform, typeof(UILabel)).GetComponent<UILabel>();
        }
        return preStart;
    }

    internal static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    // ---- commands ----

    /// <summary>Carries out one typed command; returns what it prints.</summary>
    public static string Command(string line)
    {
        string[] parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return "";
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0])
        {
            case "wait":
                Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                return "";
            case "tap":
            {
                GameObject go = FindTarget(arg);
                if (go == null) return "no active object " + arg;
                if (Locked()) return "input locked";
                UICamera.Tap(go);
                return "";
            }
            case "drag":
            {
                string[] a = arg.Split(' ');
                GameObject go = FindTarget(a[0]);
                if (go == null) return "no active object " + a[0];
                if (Locked()) return "input locked";
                UICamera.Drag(go, new Vector2(float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture)));
                return "";
            }
            case "type":
            {
                string[] a = arg.Split(new[] { ' ' }, 2);
                GameObject go = FindTarget(a[0]);
                UIInput input = go != null ? go.GetComponent<UIInput>() : null;
                if (input == null) return "no input " + a[0];
                if (Locked()) return "input locked";
                input.value = a.Length > 1 ? a[1] : "";
                input.Submit();
                return "";
            }
            case "gui":
                Engine.ClickGui(arg);
                Engine.Frame();
                return "";
            case "key":
                KeyCode key;
                if (!Enum.TryParse(arg, out key)) return "unknown key " + arg;
                Engine.PressKey(key);
                Engine.Frame();
                return "";
            case "screen":
                return Screen();
            case "quit":
                Application.Quit();
                return "";
            default:
                return "unknown command " + parts[0];
        }
    }

    static bool Locked()
    {
        return PreStart.Instance != null && ViewMask.IsLock;
    }

    static string PathOf(Transform t)
    {
        var names = new List<string>();
        for (; t != null; t = t.parent) names.Insert(0, t.name);
        return string.Join("/", names);
    }

    /// <summary>The active object whose path ends in the given path: the one in the shown view
    /// with the highest panel depth (the popup on top), there the one that takes input (a
    /// component answers OnClick or OnPress), else the last one found.</summary>
    static GameObject FindTarget(string path)
    {
        GameObject best = null;
        int bestDepth = int.MinValue;
        bool bestInput = false;
        foreach (GameObject root in Engine.Roots())
            foreach (Transform t in root.GetComponentsInChildren<Transform>())
            {
                string p = PathOf(t);
                if (!(p == path || p.EndsWith("/" + path))) continue;
                IView view = t.GetComponentInParentView();
                if (view != null && !view.Running) continue;
                int depth = view != null && view.mPanel != null ? view.mPanel.depth : -1;
                bool input = t.GetComponents<MonoBehaviour>().Any(c => Engine.FindMethod(c.GetType(), "OnClick", 0) != null || Engine.FindMethod(c.GetType(), "OnPress", 1) != null);
                if (depth > bestDepth || depth == bestDepth && (input || !bestInput)) { best = t.gameObject; bestDepth = depth; bestInput = input; }
            }
        return best;
    }

    static IView GetComponentInParentView(this Transform t)
    {
        for (; t != null; t = t.parent)
        {
            IView v = t.GetComponent<IView>();
            if (v != null) return v;
        }
        return null;
    }

    static int s_ToastsShown;

    /// <summary>The shown views and their widgets, one a line: path, kind, text or sprite or
    /// value, enabled; then the OnGUI buttons of the last frame and the phone's toasts since the last look.</summary>
    public static string Screen()
    {
        var sb = new StringBuilder();
        foreach (GameObject root in Engine.Roots())
            if (root.activeSelf) Walk(root.transform, null, sb);
        if (Engine.GuiButtons.Count > 0) sb.AppendLine("[gui] " + string.Join(" | ", Engine.GuiButtons));
        var toasts = Android.Java.Activity.Toasts;
        for (s_ToastsShown = Math.Min(s_ToastsShown, toasts.Count); s_ToastsShown < toasts.Count; s_ToastsShown++)
            sb.AppendLine("[phone] toast " + toasts[s_ToastsShown]);
        return sb.ToString().TrimEnd();
    }

    static void Walk(Transform t, Transform viewRoot, StringBuilder sb)
    {
        if (!t.gameObject.activeSelf) return;
        IView view = t.GetComponent<IView>();
        if (view != null)
        {
            if (!view.Running) return;
            sb.AppendLine("[view] " + t.name);
            viewRoot = t;
        }
        string widget = Describe(t.gameObject);
        if (widget != null)
        {
            string path = viewRoot == null ? PathOf(t) : PathOf(t).Substring(PathOf(viewRoot).Length).TrimStart('/');
            sb.AppendLine("  " + (path == "" ? t.name : path) + " " + widget);
        }
        foreach (Transform c in t) Walk(c, viewRoot, sb);
    }

    static string Describe(GameObject go)
    {
        var kinds = new List<string>();
        string value = null;
        bool enabled = true;
        UIButton button = go.GetComponent<UIButton>();
        if (button != null) { kinds.Add("button"); enabled = button.isEnabled; }
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle != null) { kinds.Add("toggle"); value = toggle.value ? "on" : "off"; }
        UIProgressBar bar = go.GetComponent<UIProgressBar>();
        if (bar != null) { kinds.Add(bar is UISlider ? "slider" : "bar"); value = bar.value.ToString("0.00", CultureInfo.InvariantCulture); }
        UIInput input = go.GetComponent<UIInput>();
        if (input != null) { kinds.Add("input"); value = "\"" + input.value + "\""; }
        UILabel label = go.GetComponent<UILabel>();
        if (label != null) { kinds.Add("label"); value = "\"" + label.text.Replace("\n", "\\n") + "\""; enabled &= label.enabled; }
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null && label == null)
        {
            kinds.Add("sprite");
            value = value ?? sprite.spriteName + (sprite.fillAmount < 1f ? " " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "");
            enabled &= sprite.enabled && sprite.alpha > 0.01f;
        }
        if (go.GetComponent<UITexture>() != null && kinds.Count == 0) kinds.Add("texture");
        if (kinds.Count == 0) return null;
        return string.Join(",", kinds) + (string.IsNullOrEmpty(value) ? "" : " " + value) + (enabled ? "" : " (disabled)");
    }
}
