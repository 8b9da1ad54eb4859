/*
 * Base for scene views placed under the scene UI root at panel depth 1. In runs BringIn and Out
 * runs DisMiss, each with a short ViewMask lock. InstantiateIt hands out views from the view pool
 * by type name.
 */
using UnityEngine;
public class IView_UI : IView
{
	public IView_UI()
	{
	}
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	public virtual void OnSceneEscape()
	{
	}
	
	public override void In()
	{
		// A view without a panel is only centred and logged; it gets no bring-in and no mask lock.
		if (mPanel == null)
		{
			mTm.localPosition = Vector3.zero;
			Debug.Log("Panel not exists! -->" + name);
			return;
		}
		BringIn();
		ViewMask.Instance.LockSecond(0.15f);
	}
	
	public override void Out()
	{
		DisMiss();
		ViewMask.Instance.LockSecond(0.1f);
	}
	
	public override void SetParent(Transform parent = null)
	{
		// A null parent falls back to the shared scene view root.
		if (!parent)
		{
			parent = UISceneManager.IViewScene;
		}
		if (!mTm)
		{
			mTm = transform;
		}
		if (!mPanel)
		{
			mPanel = base.GetComponent<UIPanel>();
		}
		mPanel.depth = 1;

		mTm.parent = parent;
		mTm.localPosition = new Vector3(0f, 0f, 8000f);
		mTm.localScale = Vector3.one;
	}
	
	public static IView_UI InstantiateIt(string typeS)
	{
		return UI_ViewPool.Instance.GiveSceneUI(typeS);
	}
}
