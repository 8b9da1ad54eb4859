// Stand-in for the NGUI user-interface library: widgets keep their state (text, sprite, alpha,
// size, depth, value), buttons and listeners answer the taps UICamera delivers, and tweens run
// over frames. Only the members the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    [SerializeField] protected float mAlpha = 1f;
    public Transform parent { get { return transform.parent; } }
    public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

public class UIWidget : UIRect
{
    public Color mColor = Color.white;
    public int mWidth = 100, mHeight = 100, mDepth;

    public Color color { get { return mColor; } set { mColor = value; } }
    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
    public int width { get { return mWidth; } set { mWidth = value; } }
    public int height { get { return mHeight; } set { mHeight = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }

    /// <summary>
    /// NGUI snaps the widget to whole pixels and sizes it to its content; this stub does nothing.
    /// </summary>
    public virtual void MakePixelPerfect() { }
}

public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Advanced }
    public enum AdvancedType { Invisible, Sliced }

    public Type type = Type.Simple;
    public AdvancedType leftType = AdvancedType.Sliced, rightType = AdvancedType.Sliced, topType = AdvancedType.Sliced, bottomType = AdvancedType.Sliced;
    [SerializeField] float mFillAmount = 1f;
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
    public string spriteName = "";
}

public class UITexture : UIBasicSprite { }

public class UIFont : MonoBehaviour { }

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    public UIFont bitmapFont;
    public string text { get { return mText; } set { mText = value ?? ""; } }
}

/// <summary>
/// NGUI applies a panel's alpha to its widgets; here the value is only stored.
/// </summary>
public class UIPanel : UIRect
{
    public int depth;
}

public class UIRoot : MonoBehaviour
{
    /// <summary>
    /// NGUI computes activeHeight from the root's scaling and the screen; here it is a field, 720
    /// unless set.
    /// </summary>
    public int activeHeight = 720;
}

public class UIGrid : MonoBehaviour
{
    public bool repositionNow;
}

public class UIAnchor : MonoBehaviour
{
    public enum Side { TopLeft, TopRight, Center }
    public Side side = Side.Center;
}

public class UIProgressBar : UIWidget
{
    public delegate void OnDragFinished();
    public OnDragFinished onDragFinished;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UISlider : UIProgressBar
{
    /// <summary>A drag along the slider moves its value; the drag's end calls onDragFinished.</summary>
    void OnDrag(Vector2 delta) { value += delta.x / Math.Max(1, width); }
    /// <summary>
    /// NGUI calls this when the press ends, even after a tap, and sets the value from the touch
    /// point; here only a drag's end calls it, and a drag adds its x delta over the width.
    /// </summary>
    void OnDragEnd() { if (onDragFinished != null) onDragFinished(); }
}

public class UIScrollView : MonoBehaviour
{
    public UIProgressBar verticalScrollBar;
    /// <summary>
    /// NGUI moves the content back to its start; here only the vertical bar's value goes to 0.
    /// </summary>
    public void ResetPosition() { if (verticalScrollBar != null) verticalScrollBar.value = 0f; }
}

public class UIToggle : UIWidget
{
    static readonly List<UIToggle> s_List = new List<UIToggle>();

    public int group;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] bool mIsActive;

    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (mIsActive == value) return;
            if (value && group != 0)
                foreach (UIToggle t in s_List.ToArray())
                    if (t != this && t && t.group == group && t.mIsActive) t.value = false;
            mIsActive = value;
            EventDelegate.Execute(onChange);
        }
    }

    /// <summary>
    /// NGUI keeps a toggle in the group list only while it is enabled; here a disabled toggle stays
    /// in the list and is still switched off when another in its group turns on.
    /// </summary>
    void Awake() { s_List.Add(this); if (startsActive) mIsActive = true; }
    void OnDestroy() { s_List.Remove(this); }
    void OnClick() { if (enabled) value = group != 0 ? true : !value; }
}

public class UIInput : MonoBehaviour
{
    public UILabel label;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    [SerializeField] string mValue = "";

    public string value { get { return mValue; } set { mValue = value ?? ""; if (label != null) label.text = mValue; } }
    public string text { get { return value; } set { this.value = value; } }

    /// <summary>What the host does for a typed line: the text goes in and is submitted.</summary>
    public void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }
}

public class UIButtonColor : UIWidget
{
    public Color defaultColor = Color.white;

    public void ResetDefaultColor() { UIWidget w = GetComponent<UIWidget>(); if (w != null && w != this) w.color = defaultColor; }
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string normalSprite;
    [SerializeField] bool mIsEnabled = true;

    /// <summary>
    /// NGUI's isEnabled reads and switches the collider and the disabled look; here it is a flag
    /// that only stops OnClick.
    /// </summary>
    public bool isEnabled
    {
        get { return enabled && mIsEnabled; }
        set { mIsEnabled = value; }
    }

    void OnClick()
    {
        if (!isEnabled) return;
        EventDelegate.Execute(onClick);
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}

/// <summary>Delivers the host's taps and drags to the object under them, as NGUI's camera does
/// with the touch it sees: OnPress(true), OnPress(false), OnClick; OnDrag and OnDragEnd.</summary>
public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public GameObject current;
    }

    public static MouseOrTouch currentTouch;
    public static Camera mainCamera;

    public static void Tap(GameObject go)
    {
        currentTouch = new MouseOrTouch { current = go };
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        if (go) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        if (go) go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        currentTouch = null;
    }

    public static void Drag(GameObject go, Vector2 delta)
    {
        currentTouch = new MouseOrTouch { current = go };
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        if (go) go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        if (go) go.SendMessage("OnDragEnd", null, SendMessageOptions.DontRequireReceiver);
        if (go) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        currentTouch = null;
    }
}

public static class RealTime
{
    public static float deltaTime { get { return Engine.FrameTime; } }
}

[Serializable]
public class EventDelegate : ICloneWithMap
{
    public delegate void Callback();

    public MonoBehaviour mTarget;
    public string mMethodName;
    [NonSerialized] Callback mCallback;

    public EventDelegate() { }

    public EventDelegate(Callback call)
    {
        mCallback = call;
        mTarget = call.Target as MonoBehaviour;
        mMethodName = call.Method.Name;
    }

    /// <summary>
    /// NGUI can also run a delegate holding only a target and method name; here only one made from
    /// a callback runs.
    /// </summary>
    public void Execute() { if (mCallback != null) mCallback(); }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray())
        {
            if (d == null) continue;
            d.Execute();
        }
    }

    /// <summary>As NGUI's: a callback on the same behaviour and method as one in the list is not added again.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate same = list.Find(e => e != null && e.mTarget == callback.Target as MonoBehaviour && e.mMethodName == callback.Method.Name);
        if (same != null) return same;
        var d = new EventDelegate(callback);
        list.Add(d);
        return d;
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        Add(list, callback);
    }

    /// <summary>Like NGUI's serialized delegate, a clone keeps a callback on a behaviour (pointed at
    /// the clone's behaviour) and drops one on anything else.</summary>
    public object CloneWithMap(Dictionary<object, object> map)
    {
        if (mCallback == null || mTarget == null) return new EventDelegate();
        object target;
        if (!map.TryGetValue(mTarget, out target)) target = mTarget;
        var d = new EventDelegate { mTarget = (MonoBehaviour)target, mMethodName = mMethodName };
        d.mCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), target, mCallback.Method);
        return d;
    }
}

public class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

    public Method method = Method.Linear;
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
    public float duration = 1f;

    float mFactor;
    int mDirection = 1;

    public void ResetToBeginning() { mFactor = mDirection > 0 ? 0f : 1f; Sample(mFactor); }

    public void PlayForward() { Play(true); }

    public void Play(bool forward)
    {
        mDirection = forward ? 1 : -1;
        enabled = true;
    }

    /// <summary>
    /// NGUI steps by unscaled time by default and supports delay, looping and onFinished; this one
    /// plays once by Time.deltaTime.
    /// </summary>
    void Update()
    {
        float step = duration > 0 ? Time.deltaTime / duration : 1f;
        mFactor = Mathf.Clamp01(mFactor + step * mDirection);
        Sample(mFactor);
        if ((mDirection > 0 && mFactor >= 1f) || (mDirection < 0 && mFactor <= 0f))
        {
            enabled = false;
        }
    }

    protected void Sample(float factor)
    {
        float f = factor;
        if (method == Method.EaseIn) f = 1f - (float)Math.Sin(0.5 * Math.PI * (1f - f));
        else if (method == Method.EaseOut) f = (float)Math.Sin(0.5 * Math.PI * f);
        else if (method == Method.EaseInOut) f = f - (float)Math.Sin(2 * Math.PI * f) / (2 * (float)Math.PI);
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(f) : f);
    }

    protected virtual void OnUpdate(float factor) { }

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
        comp.mFactor = 0f;
        comp.mDirection = 1;
        comp.duration = duration;
        comp.enabled = true;
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f) { transform.localPosition = from * (1f - f) + to * f; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        var comp = Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        if (duration <= 0f) { comp.Sample(1f); comp.enabled = false; }
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void OnUpdate(float f) { transform.localScale = from * (1f - f) + to * f; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        var comp = Begin<TweenScale>(go, duration);
        comp.from = go.transform.localScale;
        comp.to = scale;
        if (duration <= 0f) { comp.Sample(1f); comp.enabled = false; }
        return comp;
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        var comp = Begin<TweenAlpha>(go, duration);
        UIRect rect = go.GetComponentInChildren<UIRect>();
        comp.from = rect != null ? rect.alpha : 1f;
        comp.to = alpha;
        if (duration <= 0f) { comp.Sample(1f); comp.enabled = false; }
        return comp;
    }

    /// <summary>The widget or panel on this object, else the first one below it.</summary>
    protected override void OnUpdate(float f)
    {
        UIRect rect = GetComponentInChildren<UIRect>();
        if (rect != null) rect.alpha = from * (1f - f) + to * f;
    }
}
