/*
 * View meant to live inside another view. SetParent parks it under a parent (by default
 * UISceneManager.IViewTiny) at z 8006 with unit scale. In moves it to the origin, activates it and
 * steps panel alpha from 0.98 to 1 over two frames. Out moves it to z 8003.
 */
using UnityEngine;
using System.Collections;

///<summary>
/// 在设计之处就是要放在一些特定的位置上的,而不是大UI的
///</summary>
public class IViewInner : IView
{
	protected override void Awake ()
	{
        base.Awake();
	}

	public override void SetParent(Transform parent = null)
	{
		if(!parent)
		{
			parent = UISceneManager.IViewTiny;
		}
		if(!mTm)
		{
			mTm = transform;
		}

        mTm.parent = parent;
        mTm.localPosition = new Vector3(0f, 0f, 8006);
		mTm.localScale = Vector3.one;
	}

	public override void In()
	{
		mTm.localPosition = Vector3.zero;
		mGo.SetActive(true);
		if(mPanel)
		{
			PreStart.GoCoroutine(_In());
		}
	}

	IEnumerator _In()
	{
		yield return null;
		mPanel.alpha = 0.98f;
		yield return null;
		mPanel.alpha = 1f;
	}

	public override void Out()
	{

		mTm.localPosition = new Vector3(0f, 0f, 8003f);
	}

	public static IViewInner InstantiateIt(string typeS)
	{
		
		return UI_ViewPool.Instance.GiveInnerUI(typeS);
	}
}
