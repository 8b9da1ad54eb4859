/*
 * Plays a one-shot split effect on an overlay. Init sizes the sprites and background collider to
 * the screen and hides the object. A tap on the collider runs only if the phantom sprite is fully
 * opaque, active, and its parent is not scaled below 1. It tweens four pieces from their anchors
 * to the corners around _tmTarget, then fades them in half the time. PlayAlphaAfter restores
 * positions and alpha and clears _bRunning.
 */
using UnityEngine;
using System.Collections;

public class TestGodBlack : MonoBehaviour {

	public Transform[] _arrTmAnchor;
	public Transform[] _arrTmTemp;
	public Vector3[] _arrV3Target;
	public Transform _tmTarget;
	
	
	public UISprite m_sprTargetPhantom;
	
	public float _fOffsetX = 128;
	public float _fOffsetY = 128;
	public float _fDuration = 0.42f;
	
	public bool _bRunning;
	
	void Awake()
	{
		_arrV3Target = new Vector3[4];
		
		
	}
	
	
	
	public void Init()
	{
		UISprite spr;
		int width = PreStart.ScreenWidth;
		int height = PreStart.ScreenHeight;
		for(int i= 0; i < _arrTmTemp.Length; i++)
		{
			spr = _arrTmTemp[i].GetChild(0).GetComponent<UISprite>();
			spr.width = width;
			spr.height = height;
		}
		
		// The collider is 20 pixels larger than the screen each way, so 1280x720 becomes 1300x740.
		spr = transform.FindChild("Panel/bgCollider").GetComponent<UISprite>();
		spr.width = width + 20;
		spr.height = height + 20;
		gameObject.GetComponent<UIPanel>().depth = 109;
		
		
		transform.FindChild("Panel/bgCollider").gameObject.AddComponent<OnclickEnhance>().onClick = (obj) => { 
			OpenOnce();
		};;
		
		IsCheck(false); 
	}
	
	
	
	
	public void IsCheck(bool bCheck)
	{
		gameObject.SetActive(bCheck);
		
		
		for(int i= 0; i < _arrTmTemp.Length; i++)
		{
			_arrTmTemp[i].localPosition = _arrTmAnchor[i].localPosition;
		}
	}
	
	//---------------------------
	private void OpenOnce()
	{
		if(_bRunning)
		{
			return;
		}
		
		if(m_sprTargetPhantom.alpha != 1f)
		{
			return;
		}
		
		if(m_sprTargetPhantom.gameObject.activeInHierarchy == false)
		{
			return;
		}
		
		if(m_sprTargetPhantom.transform.parent.localScale.x < 1f)
		{
			return;
		}

		_bRunning = true;
		
		
		// Index 0 is top left, 1 top right, 2 bottom left and 3 bottom right of the target, with y
		// pointing up.
		_arrV3Target[0] = _tmTarget.localPosition + new Vector3(-_fOffsetX, _fOffsetY,0);
		_arrV3Target[1] = _tmTarget.localPosition + new Vector3(_fOffsetX, _fOffsetY,0);
		_arrV3Target[2] = _tmTarget.localPosition + new Vector3(-_fOffsetX, -_fOffsetY,0);
		_arrV3Target[3] = _tmTarget.localPosition + new Vector3(_fOffsetX, -_fOffsetY,0);
		
		
		TweenPosition tp = null;
		// Only indexes 0 to 3 animate, so _arrTmTemp and _arrTmAnchor need at least four entries.
		for(int i= 0; i < 4; i++)
		{
			tp = _arrTmTemp[i].GetComponent<TweenPosition>();
			
			if(tp == null)
			{
				tp = _arrTmTemp[i].gameObject.AddComponent<TweenPosition>();
			}
			
			tp.ResetToBeginning();
			tp.from = _arrTmAnchor[i].localPosition;
			tp.to = _arrV3Target[i];
			
			tp.method = UITweener.Method.EaseIn;
			tp.duration = _fDuration;
			
			tp.PlayForward();
		}
		
		// Only the last tween is awaited; all four share one duration and start together.
		StartCoroutine(_CheckPositionAfter(tp)) ;
	}
	
	IEnumerator _CheckPositionAfter(UITweener tween)
	{
		while (tween.enabled)
		{
			yield return null;
		}
		
		PlayPositionAfter();
	}
	
	void PlayPositionAfter()
	{
		TweenAlpha ta = null;
		for(int i= 0; i < 4; i++)
		{
			ta = _arrTmTemp[i].GetComponent<TweenAlpha>();
			
			if(ta == null)
			{
				ta = _arrTmTemp[i].gameObject.AddComponent<TweenAlpha>();
			}
			
			ta.ResetToBeginning();
			// Starting at 0.5 matches the alpha that PlayAlphaAfter restores on each sprite.
			ta.from = 0.5f;
			ta.to = 0f;
			
			ta.method = UITweener.Method.EaseIn;
			ta.duration = _fDuration / 2f;
			
			ta.PlayForward();
		}
		
		StartCoroutine(_ChecAlphaAfter(ta));
	}
	
	IEnumerator _ChecAlphaAfter(UITweener tween)
	{
		while (tween.enabled)
		{
			yield return null;
		}
		
		PlayAlphaAfter();
	}
	
	void PlayAlphaAfter()
	{
		for(int i= 0; i < 4; i++)
		{
			_arrTmTemp[i].localPosition = _arrTmAnchor[i].localPosition;
			_arrTmTemp[i].GetChild(0).GetComponent<UISprite>().alpha = 0.5f;
		}
		
		
		_bRunning = false;
	}
}
