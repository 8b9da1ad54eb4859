/*
 * Runs the main-screen pop-up menu, whose buttons open the aquarium, shop, bag, achievements, fish
 * book, quests, treasure chest or settings. Every destination action goes through WaitToEnter:
 * press sound, 0.1 s wait, Close, another 0.2 s wait, then the target view opens and analytics
 * events are logged. Show delays opening by 0.2 s, and both the close button and escape go through
 * Close. Start registers number badges on four buttons and then restarts MarkMgr.
 */
using UnityEngine;

public class View_MenuMain : IView_Tiny
{
	private static View_MenuMain _instance;

	//-------------------------

	//-------- UI Delegate -----
	public System.Action m_actAqua;
	public System.Action m_actShop;
	public System.Action m_actBag;
	public System.Action m_delAchievement;
	public System.Action m_delFishBook;
	public System.Action m_delQuest;
	public System.Action m_delChest;
	public System.Action m_delSystem;
	

	//-------- UI binding ---------
	public UIButton m_btnClose;
	public UIButton m_btnAqua;
	public UIButton m_btnShop;
	public UIButton m_btnBag;
	public UIButton m_btnAchievement;
	public UIButton m_btnFishBook;
	public UIButton m_btnQuest;
	public UIButton m_btnChest;
	public UIButton m_btnSystem;
	//-------------------------

	//-----------------
	public static View_MenuMain Instance
	{
		get
		{
			// Lazily creates the menu by prefab name; _instance is set only in Awake and cleared
			// in OnDestroy.
			if (!_instance) {
				IView_Tiny.InstantiateIt("View_MenuMain");
			}
			
			return _instance;
		}
	}
	protected override void Awake()
	{
		base.Awake();
		_instance = this;
		
		m_actBag = delegate() { 
			PreStart.GoCoroutine( WaitToEnter(delegate() {
				ShopInfo.Instance.m_delegateHide = delegate () {};
				// Bag and shop share ShopInfo but open different tabs; both pass -9999 and the Rod
				// item type as given, and install an empty hide callback.
				ShopInfo.Instance.ShowGotoInMy(-9999,BagViewItemType.Rod);
				DataEyeSDK.Instance.OnEvent( "背包来源", "主界面" );
			}));
		};

		m_actShop = delegate() { 
			PreStart.GoCoroutine( WaitToEnter(delegate() {
				ShopInfo.Instance.m_delegateHide = delegate () {};
				ShopInfo.Instance.ShowGotoInShop(-9999,BagViewItemType.Rod);
				DataEyeSDK.Instance.OnEvent( "商店来源", "主界面" );
			}));
		};
		
		m_delQuest = delegate() { 
			PreStart.GoCoroutine( WaitToEnter(delegate() {
				ViewTiny_Quest.Instance.SetPopupMode(QUEST_MODE.Default);
				ViewTiny_Quest.Instance.Show();
				DataEyeSDK.Instance.OnEvent("任务—菜单进入");
				DataEyeSDK.Instance.OnEvent( "任务来源", "主界面" );
			}));
		};
		
		m_delAchievement = delegate() { 
			PreStart.GoCoroutine( WaitToEnter(delegate() {
				UI_Achievement.Instance.Show();
				DataEyeSDK.Instance.OnEvent("成就—菜单进入");
				DataEyeSDK.Instance.OnEvent( "成就来源", "主界面" );
			}));
		};
		
		m_delSystem = delegate() { 
			PreStart.GoCoroutine( WaitToEnter(delegate() {
				ViewTiny_Settings.Instance.Show();
				DataEyeSDK.Instance.OnEvent( "系统设置来源", "主界面" );
			}));
		};
		
		m_actAqua = delegate() {
			PreStart.GoCoroutine( WaitToEnter(delegate() {
				SoundManager.Instance.PlayUISound(UI_SOUND.BtnGoAqua);
				UI_Aquarium aquaView = UI_ViewPool.Instance.GiveTinyUI( VIEWType.UI_Aquarium, CustomPrefix.Aquarium) as UI_Aquarium;
				aquaView.Init();
				aquaView.Show();
				AquaCurData.m_eLastType = SCENEType.UI_Main;
				DataEyeSDK.Instance.OnEvent("水族箱—菜单进入");
				DataEyeSDK.Instance.OnEvent( "水族箱列表来源", "主界面" );
			}));
		};
		
		m_delFishBook = delegate() {
			PreStart.GoCoroutine( WaitToEnter(delegate() {
				UI_FishBook fb = UI_FishBook.Instance;
				fb.ActHide = delegate (UI_FishBook view) {};
				fb.m_bStartViewMain = true;
				fb.Show(true);
				DataEyeSDK.Instance.OnEvent("图鉴—菜单进入");
				DataEyeSDK.Instance.OnEvent( "图鉴来源", "主界面" );
			}));
		};
		
		m_delChest = delegate () {
			PreStart.GoCoroutine( WaitToEnter(delegate() {
				ViewTiny_TreasureChest tt = ViewTiny_TreasureChest.Instance;
				// Opens the chest view at entry index 0 with an empty close action, so closing it
				// triggers nothing further here.
				tt.m_iEntryIdxFromBoxBtn = 0;
				tt.m_actCloseView = delegate() { };
				tt.In();
				DataEyeSDK.Instance.OnEvent("宝箱—菜单进入");
				DataEyeSDK.Instance.OnEvent( "宝箱来源", "主界面" );
			}));
		};
	
//----------- 委派 ---------
		EventDelegate.Add( m_btnAqua.onClick,
		                 delegate() {
			// Actions are public and null-checked, so outside code may swap or clear them after
			// Awake.
			if(m_actAqua != null) m_actAqua();
		});
		EventDelegate.Add( m_btnShop.onClick,
		                 delegate() {
			if(m_actShop != null) m_actShop();
		});
		EventDelegate.Add( m_btnBag.onClick,
		                 delegate() {
			if(m_actBag != null) m_actBag();
		});
		EventDelegate.Add( m_btnAchievement.onClick,
		                 delegate() {
			if(m_delAchievement != null) m_delAchievement();
		});
		
		EventDelegate.Add( m_btnFishBook.onClick,
		                 delegate() {
			if(m_delFishBook != null) m_delFishBook();
		});
		
		EventDelegate.Add( m_btnQuest.onClick,
		                 delegate() {
			if(m_delQuest != null) m_delQuest();
		});
		
		EventDelegate.Add( m_btnChest.onClick,
		                 delegate() {
			if(m_delChest != null) m_delChest();
		});
		
		EventDelegate.Add( m_btnSystem.onClick,
		                 delegate() {
			if(m_delSystem != null) m_delSystem();
		});

		EventDelegate.Add(m_btnClose.onClick,
		                  delegate() {
			Close();
		});
	} // end Awake


	private System.Collections.IEnumerator Start()
	{
        Sign_NumMark();

        yield return new WaitForSeconds(0.1f);
        MarkMgr.Instance.ReStart();
	}

    public void Sign_NumMark()
    {
        Vector3 vPoint = new Vector3(22, 28);
        NumMarkAttr attr = new NumMarkAttr();
        attr.eType = NumMarkType.Achievement;
        attr.goParent = m_btnAchievement.gameObject;
        attr.vBornPos = vPoint;
        MarkMgr.Instance.Sign_NumMark(attr);

        attr = new NumMarkAttr();
        attr.eType = NumMarkType.FishBook;
        attr.goParent = m_btnFishBook.gameObject;
        attr.vBornPos = vPoint;
        MarkMgr.Instance.Sign_NumMark(attr);

        // The aquarium badge leaves eType at its default; the chest badge is the only one this
        // menu adds over the in-game menu.
        attr = new NumMarkAttr();
        attr.goParent = m_btnAqua.gameObject;
        attr.vBornPos = vPoint;
        MarkMgr.Instance.Sign_NumMark(attr);

        attr = new NumMarkAttr();
        attr.eType = NumMarkType.TreasureChest;
        attr.goParent = m_btnChest.gameObject;
        attr.vBornPos = vPoint;
        MarkMgr.Instance.Sign_NumMark(attr);
    }

	//--------- Base -----
	private void OnDestroy()
	{
		_instance = null;
	} // end OnDestroy

	public void Show()
	{
		// Runs through PreStart so the 0.2 s delay does not depend on this component's own
		// coroutines; In is called only after the wait.
		PreStart.GoCoroutine( _Show() );
	}
	private System.Collections.IEnumerator _Show()
	{
		yield return new WaitForSeconds(0.2f);
		base.In();
	} // end Show

	/// <summary>
	/// Ordering matters: the menu closes 0.1 s after the press and the target opens 0.2 s later,
	/// about 0.3 s in total, so the two views do not open and close at the same moment.
	/// </summary>
	private System.Collections.IEnumerator WaitToEnter( System.Action enter )
	{
		SoundManager.Instance.PlayUISound( UI_SOUND.BtnPress );
		yield return new WaitForSeconds(0.1f);
		Close();

		yield return new WaitForSeconds(0.2f);
		enter();
	} // end WaitToEnter


	private void Close()
	{
		SoundManager.Instance.PlayUISound( UI_SOUND.CloseMenu );
		// Every exit path, including escape and the close button, plays the close sound before
		// hiding through the base Out.
		base.Out();
	} // end Close
	public override void OnTinyEscape()
	{
		Close();
	}
	
} // end View_MenuMain
