/*
 * Runs scene changes and routes the back key. Update sends the back key to the top pop-up when the
 * panel stack is non-empty, and otherwise to the current scene's handler. ChangeScene runs a
 * coroutine that locks input, loads the Unity level for the scene type and gets that scene's UI
 * from the pool, caching it per type. It then swaps out the old UI, resets the panel depth and
 * shows the new UI either at once or when loading ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class UISceneManager : MonoBehaviour
{
	public SCENEType m_CurrSceneType;
	SCENEType m_PreSceneType;
	public IView_UI m_CurrSceneUI;
	
	static UISceneManager _instance;
	public static UISceneManager Instance
	{ get {return _instance;} }
	
	public Transform tmViewScene;
	public Transform tmViewTiny;
	public bool m_bRestoreAquaUI = false;


	public static bool EscapeLock { get; set; }
	/// <summary>
	/// Both throw if no UISceneManager has woken yet, because they read the instance directly.
	/// </summary>
	public static Transform IViewScene { get{ return _instance.tmViewScene; } }
	public static Transform IViewTiny { get{ return _instance.tmViewTiny; } }
	
	UI_ViewPool m_pool;
	Dictionary<SCENEType, IView_UI> m_SceneUIDic;
	IView_UI m_currUI;
	
	void Awake ()
	{
		_instance = this;
		
		if (m_pool == null)
			m_pool = GetComponent<UI_ViewPool>();
		if (tmViewScene == null)
			tmViewScene = transform.FindChild("UI Root");
		
		m_SceneUIDic = new Dictionary<SCENEType, IView_UI>(10);
	}

	void Update()
	{
		if(ViewMask.IsLock) return;
		if(EscapeLock) return;
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(DebugSwitch.bOn) Debug.Log("Update: Escape, count=" + TinyPanelMgr.QueueSize);
			// QueueSize prunes destroyed panels first, so a stale entry never swallows the back
			// key.
			if(TinyPanelMgr.QueueSize > 0)
			{
				TinyPanelMgr.Escape();
			}else{
				Escape();
			}
		}
	}
	
	public void ChangeScene(SCENEType targetSceneType)
	{
		StartCoroutine(_ChangeScene(targetSceneType));
	}

	IEnumerator _ChangeScene(SCENEType targetSceneType)
	{
		ViewLock(true);
		yield return null;

		m_CurrSceneType = targetSceneType;

		// m_PreSceneType still holds the scene being left, since it is updated only at the end.
		// The aquarium UI is therefore restored when leaving the aquarium with the flag set.
		if (m_PreSceneType == SCENEType.View_AquariumTop && m_bRestoreAquaUI)
		{
			UI_Aquarium.Instance.Show();
			UI_Aquarium.Instance.InitData();
			UI_Aquarium.Instance.Init();
			m_bRestoreAquaUI = false;
		}

		// Scene types without a case keep an empty name, so no level loads and only the UI is
		// swapped.
		var strLevelID = string.Empty;
		
		switch (m_CurrSceneType)
		{
			case SCENEType.UI_Main:
			{
				strLevelID = "UIMain";
				break;
			}

			case SCENEType.UI_WorldMap:
			{
				strLevelID = "NilUIScene";
				break;
			}

			case SCENEType.UI_InGame:
			{
				strLevelID = "Fishing";
				View_Loading.Instance.Ready();
				yield return new WaitForEndOfFrame();

				break;
			}

			case SCENEType.View_AquariumTop:
			{
				strLevelID = "Aquarium";
				View_Loading.Instance.Ready();
				yield return new WaitForEndOfFrame();

				break;
			}
		}

		IView_UI targetUI = null;
		
		// The pool is asked only once per scene type; later visits reuse the cached UI.
		if(!m_SceneUIDic.TryGetValue(m_CurrSceneType, out targetUI))
		{
			targetUI = m_pool.GiveSceneUI(targetSceneType);
			yield return null;
			
			m_SceneUIDic.Add(m_CurrSceneType, targetUI);
		}

		yield return null;
		if(!string.IsNullOrEmpty(strLevelID))
		{
			// The level loads at the end of the frame, so the following yield lets the new level
			// exist before the UI switch.
			Application.LoadLevel(strLevelID);
		}

		yield return null;

		if(targetUI == null)
		{
			ViewLock(false);
			yield break;
		}
		
		if(m_currUI != null && m_currUI.mGo.activeSelf)
		{
			m_currUI.Out();
		}
		
		m_currUI = targetUI;

		TinyPanelMgr.PopAll();

		// While a loading screen runs, the new UI is hidden now and shown from m_EndCall, which
		// clears itself. Input is unlocked below, before that call happens.
		if(View_Loading.Run)
		{
			if(targetUI.mGo.activeSelf)
			{
				targetUI.Out();
			}

			View_Loading.Instance.m_EndCall = ()=>{

				targetUI.In();
				View_Loading.Instance.m_EndCall = null;
			};
		}else{
			targetUI.In ();
			yield return new WaitForSeconds(0.2f);
			PreStart.Instance.UICamera.clearFlags = CameraClearFlags.SolidColor;
		}


		ViewLock(false);

		m_PreSceneType = m_CurrSceneType;
	}

	public void ViewLock(bool isLock)
	{
		ViewMask.Instance.Lock(isLock);
	}

	/// <summary>
	/// The aquarium check is separate from the chain below, so the aquarium handler and one other
	/// scene handler can both run.
	/// </summary>
	public void Escape()
	{
		if (IsInAqua)
		{
			AquaUIManager.Instance.OnSceneEscape();
		}
		
		if (IsInGame)
		{
			UI_InGame.Instance.OnSceneEscape();
		}
		else if (IsInMain)
		{
			UI_Main.Instance.OnSceneEscape();
		}
		else if (IsInWorldMap)
		{
			UI_WorldMap.Instance.OnSceneEscape();
		}
	}

	public static bool IsInGame
	{
		get
		{
			// An open treasure chest makes this false, even in the fishing level.
			if(IsTreasureChest) return false;

			return ((_instance.m_CurrSceneType == SCENEType.UI_InGame) || Application.loadedLevelName.Equals("Fishing"));
		}
	}

	public static bool IsInMain
	{
		get
		{
			return ((_instance.m_CurrSceneType == SCENEType.UI_Main) || UI_Main.Instance.Running);
		}
	}

	public static bool IsInAqua
	{
		get
		{
			bool aquarium = false;
			if(UI_Aquarium.Instance != null)
			{
				aquarium = UI_Aquarium.Instance.Running;
			}
			return ((_instance.m_CurrSceneType == SCENEType.View_AquariumTop) || aquarium);
		}
	}

	public static bool IsInWorldMap
	{
		get
		{
			return ((_instance.m_CurrSceneType == SCENEType.UI_WorldMap) || UI_WorldMap.Instance.Running);
		}
	}

	public static bool IsInOption
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// Reading this hides the chest object whenever the chest is not running; IsBagOrShop does the
	/// same for the shop.
	/// </summary>
	public static bool IsTreasureChest
	{
		get 
		{
			var run = ViewTiny_TreasureChest.Instance.Running;
			if(run == false) ViewTiny_TreasureChest.Instance.mGo.SetActive(false);
			return run;
		}
	}

	public static bool IsBagOrShop
	{
		get 
		{
			var run = ShopInfo.Instance.Running;
			if(run == false) ShopInfo.Instance.mGo.SetActive(false);
			return ShopInfo.Instance.Running;
		}
	}
	
	public static bool IsAquariumList
	{
		get 
		{
			return UI_Aquarium.Instance != null && UI_Aquarium.Instance.Running;
		}
	}
}
