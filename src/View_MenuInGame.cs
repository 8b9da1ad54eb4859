/*
 * Runs the pause menu opened during fishing, which sends the player to the main screen, world map,
 * aquarium, bag shop, fish book, achievements or settings. Awake builds one action per destination
 * and wires each button to it; most actions go through DelayClickToOut, which locks input, closes
 * the menu and opens the target after a short wait. Leaving for another scene while a fishing
 * state other than Ready or TutReady is active first asks for confirmation through
 * OnShowExitPopup. In greys out most buttons unless fishing is idle, and UpdateQuestMark shows
 * quest hints over the aquarium and bag buttons.
 */
using UnityEngine;



public class View_MenuInGame : IView_Tiny
{
	private static View_MenuInGame _instance;
	//-------------------------

	//-------- UI binding ---------
	public System.Action m_delMainView;
	public System.Action m_delWorldMap;
	public System.Action m_delAqua;
	public System.Action m_delBag;
	public System.Action m_delFishBook;
	public System.Action m_delAchievement;
	public System.Action m_delSystem; // 系统

	public UIButton m_btnClose;
	public UIButton m_btnMainView;	// 主界面
	public UIButton m_btnWorldMap;	// 世界地图
	public UIButton m_btnAqua;			// 水族箱
	public UIButton m_btnBag;		// 商店
	public UIButton m_btnFishBook;	// 图鉴
	public UIButton m_btnAchievement;		// 成就
	public UIButton m_btnSystem;				// 系统
	//------------------------------
	private GameObject m_goAquaQuestMark = null;
	private GameObject m_goBagQuestMark = null;
	private bool m_bMarkAlive = false;
	//-----------------
	public static View_MenuInGame Instance
	{
		// Lazily creates the menu by prefab name when no instance exists, then returns whatever
		// _instance holds, which only this class's Awake assigns and OnDestroy clears.
		get
		{
			if (!_instance) {
				IView_Tiny.InstantiateIt("View_MenuInGame");
			}
			
			return _instance;
		}
	}
	protected override void Awake()
	{
		base.Awake();
		_instance = this;
		
		//-------------- Delegate -----------------
		m_delMainView = delegate() {
			// Any fishing state other than the two ready states means a cast is in progress, so
			// the player must confirm before leaving the scene.
			if(FishingManager.eFishingState != FISHING_STATE.Ready && FishingManager.eFishingState != FISHING_STATE.TutReady)
			{ OnShowExitPopup(SCENEType.UI_Main); return; }
			
			PreStart.GoCoroutine( DelayClickToOut( delegate() {
				ShowMainUI();
			}, 0.3f) );
		};
		
		m_delWorldMap = delegate(){
			if(FishingManager.eFishingState != FISHING_STATE.Ready && FishingManager.eFishingState != FISHING_STATE.TutReady)
			{ OnShowExitPopup(SCENEType.UI_WorldMap); return; }
			
			PreStart.GoCoroutine( DelayClickToOut( delegate() {
				ShowWorldMapUI();
			}, 0.3f) );
		};
		
		m_delAqua = delegate(){
			if(FishingManager.eFishingState != FISHING_STATE.Ready && FishingManager.eFishingState != FISHING_STATE.TutReady )
			{ OnShowExitPopup(SCENEType.View_AquariumTop); return; }
			
			PreStart.GoCoroutine( DelayClickToOut( delegate() {
				ShowAquariumUI();
			}, 0.3f) );
		};

		m_delAchievement = delegate(){
			// Achievements, bag and settings skip the fishing-state check because they open over
			// the current scene instead of changing it.
			PreStart.GoCoroutine( DelayClickToOut( delegate() {
				UI_Achievement.Instance.Show();
				OnUISourceEvent("成就");
			}, 0.3f) );
		};
		
		m_delFishBook = delegate(){
			// Unlike the other actions, the fish book closes the menu and opens at once, with no
			// input lock or delay.
			Out();
			SoundManager.Instance.PlayUISound( UI_SOUND.BtnPress );
			UI_FishBook fb = UI_FishBook.Instance;
			fb.ActHide = delegate (UI_FishBook view) {
			};
			fb.m_bStartViewMain = true;
			fb.Show(true);
			OnUISourceEvent("图鉴");
		};
		
		m_delBag = delegate(){
			PreStart.GoCoroutine( DelayClickToOut( delegate() {
				UI_InGame.Instance.OnBag();
				OnUISourceEvent("商店");
			}, 0.3f) );
		};
		
		m_delSystem = delegate () {
			PreStart.GoCoroutine( DelayClickToOut( delegate() {
				ViewTiny_Settings.Instance.Show();
				OnUISourceEvent("系统设置");
			}, 0.3f) );
		};
		
		//--------- AttachDel -------
		EventDelegate.Add( m_btnMainView.onClick,
		                 delegate() {
			// The null check lets outside code clear or replace any public action after Awake
			// without the button throwing.
			if (m_delMainView!=null) m_delMainView();
		});
		
		EventDelegate.Add( m_btnWorldMap.onClick,
		                 delegate() {
			if (m_delWorldMap!=null) m_delWorldMap();
		});
		
		EventDelegate.Add( m_btnAqua.onClick,
		                 delegate() {
			if (m_delAqua!=null) m_delAqua();
		});
		
		EventDelegate.Add( m_btnBag.onClick,
		                 delegate() {
			if (m_delBag!=null) m_delBag();
		});
		
		EventDelegate.Add( m_btnFishBook.onClick,
		                 delegate() {
			if (m_delFishBook!=null) m_delFishBook();
		});
		
		EventDelegate.Add( m_btnAchievement.onClick,
		                 delegate() {
			if (m_delAchievement!=null) m_delAchievement();
		});
		
		EventDelegate.Add( m_btnSystem.onClick,
		                 delegate() {
			if (m_delSystem!=null) m_delSystem();
		});

        EventDelegate.Add(m_btnClose.onClick,
                 delegate()
                 {
                     OnTinyEscape();
                 });
	}
	
	private System.Collections.IEnumerator Start()
	{
        // Registers the number badges first, then restarts MarkMgr 0.1 seconds later, presumably
        // so the badges pick up current counts once registration is done.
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

        // This third badge, on the aquarium button, leaves eType at its default value.
        attr = new NumMarkAttr();
        attr.goParent = m_btnAqua.gameObject;
        attr.vBornPos = vPoint;
        MarkMgr.Instance.Sign_NumMark(attr);
    }
	// 进入主界面
	private void ShowMainUI()
	{
		OnUISourceEvent("主界面");
		UISceneManager.Instance.ChangeScene(SCENEType.UI_Main);
	} // end ShowMainUI
	
	// 进入世界地图
	private void ShowWorldMapUI()
	{
		OnUISourceEvent("世界地图");
		UISceneManager.Instance.ChangeScene(SCENEType.UI_WorldMap);
	} // end ShowWorldMapUI
	
	// 进入水族箱
	private void ShowAquariumUI()
	{
		SoundManager.Instance.PlayUISound( UI_SOUND.BtnGoAqua );
		UI_Aquarium aquaView = UI_ViewPool.Instance.GiveTinyUI( VIEWType.UI_Aquarium,
		                                                       CustomPrefix.Aquarium ) as UI_Aquarium;
		aquaView.Init();
		aquaView.Show();
		AquaCurData.m_eLastType = SCENEType.UI_InGame;
		OnUISourceEvent("水族箱列表");
	}
	
	/// <summary>
	/// Started through PreStart.GoCoroutine rather than this component, since a coroutine owned by
	/// this component would stop if its GameObject were deactivated. The 0.25 s lock is shorter
	/// than the usual 0.3 s delay.
	/// </summary>
	private System.Collections.IEnumerator DelayClickToOut( System.Action del, float delay )
	{
		ViewMask.Instance.LockSecond(0.25f);

		Out();
		SoundManager.Instance.PlayUISound( UI_SOUND.BtnPress );
		yield return new WaitForSeconds(delay);
		
		del();
	}
	
	//-------------------------
	private void OnDestroy()
	{
		_instance = null;
	}
	// 進入
	public override void In()
	{
		base.In();
		// Opening the menu hides the reel controls; Out resumes the in-game UI.
		Singleton<InGameProc>.Instance.m_uiInGamePanel.TweenReelActive(false);
		// 设置进入时的按键状态

		FISHING_STATE state = Singleton<InGameProc>.Instance.m_eFishingState;
		// Buttons stay enabled only when InGameProc reports Ready and the casting panel is not
		// showing.
		bool bEnable = (state == FISHING_STATE.Ready);


		if(UI_InGame.Instance.m_castingCtrl.m_goCastingUIPanel.activeSelf == true)
			bEnable = false;
		DisableButtons( bEnable );

		if(bEnable)
		{
			UpdateQuestMark();
		}
		else
		{
			// With buttons disabled, visible quest marks are hidden and m_bMarkAlive records that
			// at least one was on.
			if(m_goAquaQuestMark!=null && m_goAquaQuestMark.activeSelf == true )
			{
				m_goAquaQuestMark.SetActive(false);
				m_bMarkAlive = true;
			}
			
			if(m_goBagQuestMark!=null && m_goBagQuestMark.activeSelf == true )
			{
				m_goBagQuestMark.SetActive(false);
				m_bMarkAlive = true;
			}

		}
		
	} // end In
	
	/// <summary>
	/// In -> Out
	/// </summary>
	public override void Out()
	{
		base.Out();
		UI_InGame.Instance.Resume();
	} // end Out
	public override void OnTinyEscape()
	{
		SoundManager.Instance.PlayUISound( UI_SOUND.CloseMenu );
		Out();
	}
	
	//---------
	// 關閉或開啟按鍵選項
	/// <summary>
	/// Disables the buttons.
	/// </summary>
	/// <param name="bEnable">If set to <c>true</c> enable.</param>
	private void DisableButtons(bool bEnable)
	{
		// Main view and world map are left out, so they stay clickable; their actions handle a
		// busy fishing state with the exit popup.
		DisableBtn( m_btnAqua, bEnable);
		DisableBtn( m_btnBag, bEnable );
		DisableBtn( m_btnFishBook, bEnable);
		DisableBtn( m_btnAchievement, bEnable );
		DisableBtn( m_btnSystem, bEnable );
	} // end DisableButtons
	private void DisableBtn(UIButton uiBtn, bool bEnable)
	{
		// 按鈕是否開啟
		uiBtn.isEnabled = bEnable;
		// 修改按鈕文字顏色
		Color c = new Color32(110,110,110,255);
		// Disabled buttons get grey text (110,110,110); enabled ones get white.
		if(bEnable) { c = new Color32(255,255,255,255); }
		uiBtn.Text.color = c;
	} // end DisableBtn
	
	//--------------------
	private void SafeHideObject(GameObject go)
	{
		if(go!=null)
			go.SetActive(false);
	}

	public void UpdateQuestMark()
	{
		// Before the tutorial ends no marks are touched. Afterwards both are hidden, then each is
		// shown again only if a matching quest is running, so a finished quest's mark disappears
		// on the next call.
		if(UserInfo.LessonEnd)
		{
			Vector3 markPos = new Vector3(0, -29, 0);
			SafeHideObject(m_goAquaQuestMark);
			SafeHideObject(m_goBagQuestMark);
			if(QuestInfo.Instance.CheckRunningQuest_Matching("aquarium",new string[]{"buyit","extensionit"}))
			{
				if(m_goAquaQuestMark==null)
					m_goAquaQuestMark = UnityUtil.LoadQuestMark(m_btnAqua.transform, markPos);
				m_goAquaQuestMark.transform.localScale = Vector3.one;
				m_goAquaQuestMark.SetActive(true);
			}
			
			if(QuestInfo.Instance.CheckRunningQuest_Category("equip"))
			{
				if(m_goBagQuestMark==null)
					m_goBagQuestMark = UnityUtil.LoadQuestMark(m_btnBag.transform, markPos);
				m_goBagQuestMark.transform.localScale = Vector3.one;
				m_goBagQuestMark.SetActive(true);
			}
		}
		
		// Because this method is public and may run while the menu is closed, it deactivates the
		// object again if the view is not running.
		if(Running==false)
		{
			mGo.SetActive(false);
		}
	}
	
	//-------- ExitPopup -------------
	private void OnShowExitPopup(SCENEType scene)
	{
		ViewTiny_Common popup = ViewTiny_Common.InstantiateIt();
		popup.ActHide = null;
		popup.ActJudge1 = delegate (ViewTiny_Common v, bool yes) {
			v.Hide();
			if(yes)
			{
				// On confirm the menu closes and the target opens at once, with no input lock or
				// delay; scene values other than the three listed do nothing.
				Out();
				switch(scene)
				{
				case SCENEType.UI_Main:	 		ShowMainUI(); break;
				case SCENEType.UI_WorldMap: 	ShowWorldMapUI(); break;
				case SCENEType.View_AquariumTop:	ShowAquariumUI(); break;
				}
			}
			
		};
		popup.TitleText("_Ingame_Warning",true);
		popup.ContentText("_Ingame_Out",true);
		popup.Btn1Text("_Confirm",true);
		popup.Show();
	}

    private void OnUISourceEvent(string strEvent)
    {
        // Appends a fixed suffix to the destination name and tags the event with this pause menu
        // as its source.
        DataEyeSDK.Instance.OnEvent(strEvent+"来源", "游戏中暂停界面");
    }
} // end View_MenuInGame
