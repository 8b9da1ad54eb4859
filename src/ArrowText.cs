/*
 * Shows one floating text panel on top of the NGUI root as a lazily created singleton. The first
 * Instance access builds a GameObject whose Awake adds a depth-100 UIPanel and instantiates the
 * float-text prefab under it. Show pops the text in with a scale tween, slides it in from the left
 * when the panel was hidden, and sets the label. Hide slides the text off to the right and
 * deactivates the panel once that tween ends, so the next Show slides in again.
 */
using System.Collections;
using UnityEngine;
public class ArrowTextStyle
{
	public string strContentKey = string.Empty;
	
	public ATextPosStyle ePosStyle;
	
	public Transform tmTarget;
	
	public Vector3 v3WorldPos;
	
	public Vector3 v3LocalOffset;
	
	public bool bDown = true;
}
public class Lesson_ArrowText : MonoBehaviour
{
	private static Lesson_ArrowText _instance;
	
	public UIPanel m_panel;
	
	public UILabel m_lblContent;
	
	private GameObject _go;
	
	private Transform _tm;
	
	private Transform _tmText;
	
	public static Lesson_ArrowText Instance
	{
		get
		{
			if (!_instance)
			{
				// Awake runs inside AddComponent and assigns _instance, so the getter returns the
				// new component straight away.
				new GameObject("Lesson_ArrowTextP").AddComponent<Lesson_ArrowText>();
			}
			return _instance;
		}
	}
	
	private void Awake()
	{
		_instance = this;
		_go = base.gameObject;
		_tm = base.transform;
		_go.layer = LayerMask.NameToLayer("NGUI");
		m_panel = _go.AddComponent<UIPanel>();
		m_panel.depth = 100;
		// Reparenting keeps the world transform, which is why local position and scale are reset
		// after it.
		_tm.parent = PreStart.Instance.UIRoot;
		_tm.localPosition = Vector3.zero;
		_tm.localScale = Vector3.one;
		var resource = Resources.Load("UI/Common/ViewFloatText") as GameObject;
		_tmText = ((GameObject)Object.Instantiate(resource)).transform;
		_tmText.parent = _tm;
		_tmText.localPosition = Vector3.zero;
		_tmText.localScale = Vector3.one;
		m_lblContent = _tmText.FindChild("lblContent").GetComponent<UILabel>();
	}
	
	public void Show(string strContentKey)
	{
		_tmText.localScale = new Vector3(0.85f, 0.85f, 1f);
		TweenScale tweenScale = TweenScale.Begin(_tmText.gameObject, 0.5f, Vector3.one);
		// The tween maps the curve from 0.85 to 1, so the 1.3 key peaks near 0.85 + 0.15 × 1.3 ≈
		// 1.045 and the 0.65 key dips to about 0.95 before settling at 1.
		tweenScale.animationCurve = new AnimationCurve(new Keyframe(0f, 0.7f), new Keyframe(0.4f, 1.3f), new Keyframe(0.8f, 0.65f), new Keyframe(1f, 1f));
		tweenScale.method = UITweener.Method.EaseInOut;
		// Only a hidden panel slides in; while it is already shown, new text just re-pops in
		// place.
		if (!_go.activeInHierarchy)
		{
			_tmText.localPosition = new Vector3(-1200f, 0f, 0f);
			TweenPosition tweenPosition = TweenPosition.Begin(_tmText.gameObject, 0.3f, Vector3.zero);
			tweenPosition.method = UITweener.Method.EaseIn;
		}
		m_lblContent.SetText(strContentKey, true);
		_go.SetActive(false);
		_go.SetActive(true);
	}
	
	public void Show(string strContentKey, Vector3 offset)
	{
		// The offset moves the whole panel and stays in effect for later Show calls that take no
		// offset.
		_tm.localPosition = offset;
		Show(strContentKey);
	}
	
	public void Hide()
	{
		// A hidden panel returns here, so repeated Hide calls start no extra coroutine.
		if (!_go.activeInHierarchy)
		{
			return;
		}
		TweenPosition tweenPosition = TweenPosition.Begin(_tmText.gameObject, 0.5f, new Vector3(1200f, 0f, 0f));
		tweenPosition.method = UITweener.Method.EaseInOut;
		StartCoroutine(WaitHideTween(tweenPosition));
	}
	
	private IEnumerator WaitShowTween(UITweener tween)
	{
		yield return null;
		while (tween.enabled)
		{
			yield return null;
		}
		yield return null;
		Object.Destroy(tween);
	}
	
	/// <summary>
	/// Polls each frame until the tweener disables itself on finishing, then hides the whole panel.
	/// </summary>
	private IEnumerator WaitHideTween(UITweener tween)
	{
		yield return null;
		while (tween.enabled)
		{
			yield return null;
		}
		_go.SetActive(false);
	}
}
