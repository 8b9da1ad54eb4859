/*
 * Runs the main screen. Awake wires its buttons to dialogs, the aquarium, the shop, the SDK and
 * analytics events. Each In() rebuilds the bottom bar, the aquarium scene, the quest mark and the
 * event-chest icons, then branches on UserInfo.LessonEnd. Before the lesson ends, ActiveBoat moves
 * the boat under a tutorial panel with a dimmed screen and a skip button. After it ends, the
 * world-map guide may run once, tracked through the "WorldMapGuide" FirstEnter record. Tapping the
 * boat plays its sail animation, and WaitingToChangeScene waits for it to finish before switching
 * scenes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Main : IView_UI
{
	/// <summary>
	/// Set in Awake. The Instance getter falls back to IView_UI.InstantiateIt while it is still
	/// null.
	/// </summary>
	private static UI_Main _instance;

	/// <summary>
	/// Filled lazily by LoadNpcDialog. InitGuide calls that before using the field.
	/// </summary>
	View_DialogCtrl m_viewNpcDialog;

	public Transform m_tmBoat;
	/// <summary>
	/// While the lesson is unfinished, ActiveBoat reparents the boat here. InActiveTutMod and
	/// ActiveBoat move it back under mTm.
	/// </summary>
	public Transform m_tmPanelForTut;
	/// <summary>
	/// Awake overwrites this with a fresh ArrowRed instance, so any value assigned in the inspector
	/// is replaced.
	/// </summary>
	public GameObject m_goArrow;
	public Transform m_tmHandAnima;

	public UISprite m_sprBlackScreen;
	public UIButton m_btnSkip;

	public GameObject m_goTailWater;
	/// <summary>
	/// Cached in Start. WaitingToChangeScene plays it, so it relies on Start having run first.
	/// </summary>
	ParticleSystem m_particleTailWater;

	public UITexture m_texMainBg;

	//General
	public UIButton m_btnMainMenu;  

	public UIButton m_btnSign;
	public UIButton m_btnGift;

	public UIButton m_btnLogin_Channel;

	public UIButton m_btnKeFu;
	public UIButton m_btnMoreGame;
	public UIButton m_btnAbout;
	public UIButton m_btnGoFishing;
	public UISprite m_sprRipple;
	public UISprite m_sprGoFishing;

	public UIButton m_btnFishTank;
	public GameObject m_goFishTank01;

	public GameObject m_goAnchorEvent;

	/// <summary>
	/// The type of the m_ pay type_ online.
	/// </summary>
	PayType_Online m_PayType_Online;

	/// <summary>
	/// 任务系统 水族箱问号
	/// </summary>
	GameObject m_objAquaQuestMark;

	/// <summary>
	/// Null while the one-cent chest icon is not shown or has been scheduled for destruction.
	/// LoadFirstChestBuy and RefreshEventItem use that null as the "absent" state.
	/// </summary>
	GameObject m_goEvent_yifenChest;
	/// <summary>
	/// Same null convention as the one-cent chest, managed by LoadTimeChestBuy.
	/// </summary>
	GameObject m_goEvent_TimeChest;
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static UI_Main Instance
	{
		get
		{
			if (_instance == null)
			{
				return IView_UI.InstantiateIt("UI_Main") as UI_Main;
			}
			else
			{
				return _instance;
			}
		}
	}

	protected override void Awake()
	{
		base.Awake();

		_instance = this;

		m_btnGoFishing.onClick.Add(new EventDelegate(delegate()
		                                             {
			DECustomEvent mDE = DECustomEvent.Instance;

			JSONObject mJO = mDE.rootJsonObj.GetField("BoatGoFishing");

			// This tutorial event is sent only once. The first tap adds the "BoatGoFishing" field
			// to the root JSON, so later taps find a non-empty value and skip it.
			if (UserInfo.LessonEnd == false && string.IsNullOrEmpty(mJO.ToString()))
			{
				mDE.rootJsonObj.AddField("BoatGoFishing", JSONObject.MakeString("1"));

				DataEyeSDK.Instance.OnEvent("①快艇黑幕—点击快艇", null);
			}

			m_sprRipple.enabled = false;
			m_sprGoFishing.enabled = false;
			m_goArrow.SetActive(false);

			// The animation starts before the coroutine because WaitingToChangeScene polls
			// animation.isPlaying to know when the boat has left.
			m_btnGoFishing.animation.Play("BoatGoFishing");

			StartCoroutine(WaitingToChangeScene());
		}));

		EventDelegate.Add(m_btnSign.onClick,
		                  new EventDelegate.Callback(delegate()
		                                             {
			DataEyeSDK.Instance.OnEvent("签到—点击签到ICON", null);

			SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);

			ViewTiny_DailySign.Instance.In();
		}));

		EventDelegate.Add(m_btnGift.onClick,
		                  new EventDelegate.Callback(delegate()
		                                             {
			ViewTiny_CDK.Instance.In();

			DataEyeSDK.Instance.OnEvent("兑换码—弹出", null);
		}));

		EventDelegate.Add(m_btnLogin_Channel.onClick,
		                  new EventDelegate.Callback(delegate()
		                                             {
			LoginChannel();
		}));

		EventDelegate.Add(m_btnKeFu.onClick,
		                  new EventDelegate.Callback(delegate()
		                                             {
			SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);

			View_KeFu.Instance.In();

			DataEyeSDK.Instance.OnEvent("客服—点击ICON", null);
		}));

		EventDelegate.Add(m_btnMainMenu.onClick,
		                  new EventDelegate.Callback(delegate()
		                                             {
			SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);

			View_MenuMain viewMenuMain = View_MenuMain.Instance;

			viewMenuMain.Show();

			DataEyeSDK.Instance.OnEvent("主界面菜单来源", "主界面");
		}));

		EventDelegate.Add(m_btnMoreGame.onClick,
		                  new EventDelegate.Callback(delegate()
		{
			SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);

			// In the editor the handler stops after the sound, so the Android plugin is never
			// called. The plugin callback is empty.
			if (BuildManager.IsEditor())
			{
				return;
			}

			SingleAndroidPluginSdk.Instance.AndriodPluginSdk.AndroidPaymentTelecomPlugin.moreGame(delegate(string state, string message)
			                                                                                      {
			});
		}));

		EventDelegate.Add(m_btnAbout.onClick,
		                  new EventDelegate.Callback(delegate()
		                                             {
			SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);

			View_About.Instance.In();
		}));

		EventDelegate.Add(m_btnFishTank.onClick,
		                  new EventDelegate.Callback(delegate()
		                                             {
			ShowAquariumUI();
		}));

		// A second entry to the aquarium through the fish-tank object. Unlike the button, it also
		// logs an entry event.
		m_goFishTank01.AddComponent<OnclickEnhance>().onClick += delegate(GameObject go)
		{
			ShowAquariumUI();

			DataEyeSDK.Instance.OnEvent("水族箱—主界面进入", null);
		};

		PreStart.ReSizeFullScreen(m_texMainBg);

		// 必需在 Awake 中初始化,动画控制器在 AWAKE 里会自动搜寻子控件...
		m_goArrow = Instantiate(Resources.Load("UI/Common/ArrowRed")) as GameObject;
		// Parenting the arrow to the boat makes it follow the boat, 163 units above it.
		m_goArrow.transform.parent = m_tmBoat;
		m_goArrow.transform.localPosition = new Vector3(0f, 163f, 0f);
		m_goArrow.transform.localScale = Vector3.one;
		// Stays hidden until In() or the tutorial flow turns it on.
		m_goArrow.gameObject.SetActive(false);
	}

	/// <summary>
	/// Start runs as a coroutine so its later steps can be spread across frames.
	/// </summary>
	private IEnumerator Start()
	{
		m_goTailWater.SetActive(true);
		m_particleTailWater = m_goTailWater.particleSystem;
		// Queue 3009 sorts this material after any with a lower render queue. The particle is then
		// played, stopped and deactivated, and stays hidden until the boat sails.
		m_particleTailWater.renderer.material.renderQueue = 3009;
		m_particleTailWater.Play();
		m_particleTailWater.Stop();
		m_goTailWater.SetActive(false);

		// Waits one frame before loading the channel icon and registering the number mark.
		yield return null;

		LoadLoginChannelIcon();

		Sign_NumMark();

		// MarkMgr is restarted only half a second after the mark was registered by Sign_NumMark.
		yield return new WaitForSeconds(0.5f);
		MarkMgr.Instance.ReStart();
	}

	/// <summary>
	/// 加载用户登陆的渠道图标
	/// </summary>
	void LoadLoginChannelIcon()
	{
		// Cached here because LoginChannel compares against the same value later. The login button
		// is shown only for the qihoo pay type.
		m_PayType_Online = SingleAndroidPluginSdk.Instance.EPayTypeOnline;
		if (m_PayType_Online == PayType_Online.qihoo)
		{
			m_btnLogin_Channel.gameObject.SetActive(true);
			m_btnLogin_Channel.Sprite.spriteName = "login_360";
			m_btnLogin_Channel.normalSprite = "login_360"; 
		}
		else
		{
			m_btnLogin_Channel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Login360s this instance.
	/// </summary>
	void LoginChannel()
	{
		//私服没有360登陆渠道
		if (m_PayType_Online == PayType_Online.qihoo)
		{
			// Only state 0 from the SDK login hides the button. Any other state leaves it visible
			// so the login can be tried again.
			SingleAndroidPluginSdk.Instance.AndriodPluginSdk.AndroidPaymentQiHooPlugin.doSdkLogin(1, delegate(int state, string code)
			                                                                                       {
				if (state == 0)
				{
					m_btnLogin_Channel.gameObject.SetActive(false);  
				}
			});
		} 
	}

	public void Sign_NumMark()
	{
		// The offset is relative to the fish-tank button, which is passed as the mark's parent.
		var v3AquaPos = new Vector3(92f, 0f);

		var att = new NumMarkAttr()
		{
			goParent = m_btnFishTank.gameObject,
			vBornPos = v3AquaPos
		};

		MarkMgr.Instance.Sign_NumMark(att);
	}

	void InitAquarium()
	{
		List<string> listPath = new List<string>();
		// The aquarium scene is always built from this single fish entry.
		listPath.Add("Fish_01_01_11");

		Singleton<CreateAquaScene>.Instance.Show(listPath);
	}

	void ShowAquariumUI()
	{
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnGoAqua);

		UI_Aquarium viewAqua = UI_ViewPool.Instance.GiveTinyUI(VIEWType.UI_Aquarium, CustomPrefix.Aquarium) as UI_Aquarium;

		// Init runs before Show on the pooled view.
		viewAqua.Init();
		viewAqua.Show();

		// Records the main screen as the scene the aquarium was opened from.
		AquaCurData.m_eLastType = SCENEType.UI_Main;

		DataEyeSDK.Instance.OnEvent("水族箱列表来源", "主界面");
	}

	void Update()
	{
		// Advances the popup priority queue once every frame while this view exists.
		PopupPriorityManager.Update();
	}

	public override void In()
	{
		if (UserInfo.LessonEnd == false)
		{
			DECustomEvent mDE = DECustomEvent.Instance;

			// The main-screen entry event is sent once, using the "IntoMainUI" field in the same
			// way as the boat tap.
			if (mDE.rootJsonObj != null)
			{
				JSONObject mJO = mDE.rootJsonObj.GetField("IntoMainUI");

				if (string.IsNullOrEmpty(mJO.ToString()))
				{
					mDE.rootJsonObj.AddField("IntoMainUI", JSONObject.MakeString("1"));

					DataEyeSDK.Instance.OnEvent("①进入游戏主界面", null);
				}
			}
		}

		Singleton<StatisticsUIProc>.Instance.EnterUI(StatisticUI.UI_Main);

		// Puts the boat back under mTm first, in case the tutorial layout is still in place.
		InActiveTutMod();
		InitBar();

		InitAquarium();

		UpdateQuestMark();

		// The customer-service button is shown only once the lesson has ended.
		m_btnKeFu.gameObject.SetActive(UserInfo.LessonEnd);

		// Undoes any offset left by the sail-away animation before the idle float animation
		// restarts.
		m_btnGoFishing.transform.localPosition = Vector3.zero;
		m_btnGoFishing.animation.Play("BoatFloat");

		m_goTailWater.SetActive(false);

		m_sprRipple.enabled = true;
		m_sprGoFishing.enabled = true;
		m_goArrow.SetActive(true);

		if (UserInfo.LessonEnd)
		{
			if (UserInfo.eBeginnerGuide == UserInfo.BeginnerGuide.WorldMapGuide)
			{
				if (UserInfo.GetFirstEnter("WorldMapGuide") == null)
				{
					//已通过15关仍达成 不再补登
					if (UserInfo.Data.m_iExp > 15)
					{
						UserInfo.Instance.AppendFirstEnter("WorldMapGuide");
					}
					else
					{
						InitGuide();
					}
				}
				else
				{
					if (DebugSwitch.LessonLog)
					{
						Debug.LogError("Already exist WorldMapGuide in FirstEnter");
					}
				}
			}

			base.In();

			// WaitEventPop sets m_bUILoadDone after a few frames. The lesson branch sets it
			// directly in InitLesson.
			if (PreStart.Instance.m_bUILoadDone == false)
			{
				StartCoroutine(WaitEventPop());
			}
		}
		else
		{
			// Builds the tutorial layout. The two refresh calls that follow run only on this
			// branch.
			InitLesson();

			//新手教程时取得錢推送 没有100% 所以先执行一遍 来刷新之前的提示
			UserInfo.Instance.RefreshData_Popup();
			UserInfo.Instance.RefreshNeedPop();
		}

	    SoundManager.Instance.PlayBGM();

		// The chest icons are re-evaluated on every In(), in either branch.
		RefreshEventChest();
	}

	IEnumerator WaitEventPop()
	{
		int iCount = 0;

		// iCount goes 0→1, 1→2, 2→3 and 3→4, yielding each time, so the loop waits four frames
		// before the flag is set.
		while (iCount <= 3)
		{
			iCount++;

			yield return null;
		}

		PreStart.Instance.m_bUILoadDone = true;
	}

	/// <summary>
	/// Inits the bar.
	/// </summary>
	void InitBar()
	{
		Transform tmBarParent = mTm.FindChild("Container");
		tmBarParent.gameObject.SetActive(false);  // 加层级保护,防止以下操作并未完成, 但底下有按钮按下仍然会触发, 加入这个层级保护方式可以防止上述问题
		// 当有几个禁区UI隐藏/关闭后 会解锁层级 继续update检查按钮.

		View_BarBottom bottomBar = View_BarBottom.Instance;

		bottomBar.SetParent(tmBarParent);
		bottomBar.m_CurrBottomType = BottomBarType.Main;

		// The aquarium delegate stays reusable. The bag and shop delegates below replace
		// themselves after one use.
		bottomBar.m_delAqua = delegate()
		{
			ShowAquariumUI();
		};

		// After the first tap, m_delBag becomes an empty delegate, so further bag taps do nothing
		// until InitBar runs again. That happens when the shop's hide callback calls In().
		bottomBar.m_delBag = delegate()
		{
			SoundManager.Instance.PlayUISound(UI_SOUND.BtnGoShop);

			ShopInfo.Instance.m_delegateHide = delegate()
			{
				In();
			};

			ShopInfo.Instance.ShowGotoInMy();

			bottomBar.m_delBag = delegate()
			{
			};
		};

		// Same one-shot pattern as the bag: the shop opens once, and the handler is restored by
		// the In() that runs on hide.
		bottomBar.m_delShop = delegate()
		{
			SoundManager.Instance.PlayUISound(UI_SOUND.BtnGoShop);

			ShopInfo.Instance.m_delegateHide = delegate()
			{
				In();
			};

			ShopInfo.Instance.ShowGotoInShop();

			bottomBar.m_delShop = delegate()
			{
			};
		};

		tmBarParent.gameObject.SetActive(true);

		bottomBar.In(); // 开门 层级解锁
	}

	public override void OnSceneEscape() //(点返回键)
	{
		// The back key exits through the SDK rather than changing scene.
		SingleAndroidPluginSdk.Instance.Exit();
	}

	// 主界面 进入钓鱼界面 小船动画
	IEnumerator WaitingToChangeScene()
	{
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnSailing);

		if (m_goArrow.activeSelf)
		{
			m_goArrow.SetActive(false);
		}

		// Input stays locked from the start of the splash effect until the animation has finished
		// plus one more frame.
		ViewMask.Instance.Lock(true);

		// 水花特效
		m_goTailWater.SetActive(true);
		m_particleTailWater.Play();

		// Polls the clip started by the boat-tap handler. The extra yield after the loop adds one
		// frame before unlocking.
		while (m_btnGoFishing.animation.isPlaying)
		{
			yield return null;
		}

		yield return null;

		ViewMask.Instance.Lock(false);

		if (UserInfo.LessonEnd)
		{
			UISceneManager.Instance.ChangeScene(SCENEType.UI_WorldMap);
		}
		else // 如果教学还未完毕,此时是全黑屏小船
		{
			// Statistics
			Dictionary<string, string> dic = new Dictionary<string, string>();
			// Tapping the boat during the lesson is logged as the skip button being ignored.
			dic.Add("跳过新手教程", "忽视跳过按钮");
			DataEyeSDK.Instance.OnEvent("跳过新手教程", dic);

			// 根据4个教学模式完成情况直接组建数据 
			UserInfo.Instance.Equip(-1);
			UserInfo.Instance.Equip(-2);
			UserInfo.Instance.Equip(-3);
			UserInfo.Instance.Equip(-4);

			// 装备静态1-1地图
			MapInfo.m_strMapID = "Map_0001_01";
			// Together with the map ID above, this sends the player straight to the first map page
			// instead of through the world map.
			WorldMapData.nSelMapPage = 0;

			UISceneManager.Instance.ChangeScene(SCENEType.UI_InGame);

			// One second after the scene change is requested, the boat is restored to its normal
			// parent.
			yield return new WaitForSeconds(1f);

			InActiveTutMod();
		}
	}

	// 每次激活UI的时候 tm重置父节点
	void InActiveTutMod()
	{
		// An active skip button is the marker that the tutorial layout is still in place. Without
		// it nothing is changed.
		if (m_btnSkip.gameObject.activeSelf)
		{
			ActiveBlackScreen(false);
			m_btnSkip.gameObject.SetActive(false);
			// The boat is deactivated around the reparenting, and ActiveBoat uses the same
			// pattern.
			m_tmBoat.gameObject.SetActive(false);
			m_tmBoat.parent = mTm;
			m_tmBoat.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// InitLesson calls this. It resets the boat to mTm first, then decides whether to move it
	/// under the tutorial panel.
	/// </summary>
	public void ActiveBoat()
	{
		m_tmBoat.gameObject.SetActive(false);
		m_tmBoat.parent = mTm; // 先恢复主UI正常父节点

		m_btnSkip.gameObject.SetActive(false);
		// 如果教学未完成 则在显示UI时 小船位置按照教学走
		if (UserInfo.LessonEnd == false)
		{
			if (DebugSwitch.LessonLog)
			{
				Debug.LogError("UserInfo.eCurrInGameTutorial : " + UserInfo.eCurrLesson_InGame);
			}

			m_tmBoat.gameObject.SetActive(false);
			m_tmBoat.parent = m_tmPanelForTut; // 普通教学期间禁用UI点击
			ActiveBlackScreen(true);

			m_btnSkip.gameObject.SetActive(true);

			// The skip handler only opens the confirmation dialog. The actual skip happens in its
			// callback.
			EventDelegate.Add(m_btnSkip.onClick,
			                  new EventDelegate.Callback(delegate()
			                                             {
				DataEyeSDK.Instance.OnEvent("点击“跳过教学”ICON", null);

				ShowTutSkipConfirm();
			}));
		}
		else
		{
			if (UserInfo.eBeginnerGuide == UserInfo.BeginnerGuide.WorldMapGuide)
			{
				if (DebugSwitch.LessonLog)
				{
					Debug.Log("UserInfo.eBeginnerGuide : " + UserInfo.eBeginnerGuide);
				}

				ActiveBlackScreen(false);
			}
			else
			{
				if (DebugSwitch.LessonLog)
				{
					Debug.LogWarning("Else UserInfo.eBeginnerGuide : " + UserInfo.eBeginnerGuide);
				}
			}
		}
		// Runs in both branches, so the boat is active again before base.In().
		m_tmBoat.gameObject.SetActive(true); // 继续任务号
		base.In();
	}

	// 展示 跳过教学提示界面
	private void ShowTutSkipConfirm()
	{
		DataEyeSDK.Instance.OnEvent("弹出“跳过教学”界面", null);

		ViewTiny_SimpleConfirm mConfirm = ViewTiny_SimpleConfirm.Instance;

		// The third argument is an empty string.
		mConfirm.Init("_Lesson_SkipTitle", "_Lesson_SkipDESC", string.Empty, "_Lesson_SkipWarn");

		// Only the first flag is read. The view is hidden before either branch runs.
		mConfirm.m_delCommand = delegate(ViewTiny_SimpleConfirm v, bool bYes1, bool bYes2)
		{

			Dictionary<string, string> dic = new Dictionary<string, string>();

			//确认回调
			v.Hide();

			if (bYes1)
			{
				// On confirm, input is locked for 0.3 seconds while the lesson state is closed and
				// the guide starts.
				ViewMask.Instance.LockSecond(0.3f);

				RequestTutCompleteReward();

				m_goArrow.SetActive(true);
				ActiveBlackScreen(false);

				m_btnSkip.gameObject.SetActive(false);

				// 引导至世界地图面板
				UserInfo.eBeginnerGuide = UserInfo.BeginnerGuide.WorldMapGuide;

				// The guide runs only if it has no FirstEnter record. InitGuide then adds that
				// record, so it will not run again.
				if (UserInfo.GetFirstEnter("WorldMapGuide") == null)
				{
					InitGuide();
				}
				else
				{
					if (DebugSwitch.bOn)
					{
						Debug.LogWarning("Already exist WorldMapGuide in FirstEnter");
					}
				}

				// Statistics
				dic.Add("跳过新手教程", "跳过界面确认");
				DataEyeSDK.Instance.OnEvent("跳过教学界面—点击跳过", null);
			}
			else
			{
				// Statistics
				dic.Add("跳过新手教程", "跳过界面取消");
				DataEyeSDK.Instance.OnEvent("跳过教学界面—点击不跳过", null);
			}

			// The dictionary gets exactly one entry, from whichever branch ran, before it is
			// reported.
			DataEyeSDK.Instance.OnEvent("跳过新手教程", dic);
		};

		mConfirm.Show();
	}

	/// <summary>
	/// 请求教学全完成后奖励
	/// </summary>
	private void RequestTutCompleteReward()
	{
		DataEyeSDK.Instance.OnEvent("成功跳过教学", null);

		// All four lesson-progress values are set to their end or Max values, but only
		// eCurrLesson_InGame is passed to SaveLessonInGame.
		UserInfo.eCurrLesson_InGame = UserInfo.LessonInGame.LessonEnd;
		UserInfo.eCurrLesson_InGameCasting = UserInfo.LessonInGameCasting.Max;
		UserInfo.eCurrLesson_InGameReeling = UserInfo.LessonInGameReeling.Max;
		UserInfo.eCurrLesson_InGameStun = UserInfo.LessonInGameStun.Max;

		//存储临时数据路过
		UserInfo.Instance.SaveLessonInGame(UserInfo.eCurrLesson_InGame);
	}

	/// <summary>
	/// 初始化教学
	/// </summary>
	private void InitLesson()
	{
		// The dialog controller must be loaded before the tutorial boat layout is built.
		LoadNpcDialog();

		m_goArrow.SetActive(true);
		ActiveBlackScreen(false);
		ActiveBoat();

		// Setting the flag here means In() does not start WaitEventPop on the lesson path.
		PreStart.Instance.m_bUILoadDone = true;
	}

	private void LoadNpcDialog()
	{
		if (m_viewNpcDialog == null)
		{
			m_viewNpcDialog = View_DialogCtrl.Instance;
		}
	}

	private void ActiveBlackScreen(bool bActive, bool bDark = false)
	{
		// Every call in this class passes only bActive, so the alpha here is always 0.8.
		m_sprBlackScreen.gameObject.SetActive(bActive);

		if (bDark == false)
		{
			m_sprBlackScreen.alpha = 0.8f;
		}
		else
		{
			m_sprBlackScreen.alpha = 1f;
		}
	}

	/// <summary>
	/// 初始化新手码头引导内容
	/// </summary>
	private void InitGuide()
	{
		LoadNpcDialog();

		if (DebugSwitch.LessonLog)
		{
			Debug.LogWarning("Init Guide");
		}

		ActiveBlackScreen(false);

		//初始化在新手教程情况下 不会弹出货币不足对话
		m_viewNpcDialog.ShowDialog_Tutorial(DIALOG_MODE.WorldMap);

		// Recording the guide stops both In() and the skip callback from starting it again.
		UserInfo.Instance.AppendFirstEnter("WorldMapGuide");
	}

	/// <summary>
	/// Updates the quest mark.
	/// </summary>
	public void UpdateQuestMark()
	{
		//清空
		if (m_objAquaQuestMark != null)
		{
			// The mark is hidden first and shown again only if a matching quest is still running.
			m_objAquaQuestMark.SetActive(false);
		}


		// Matches a running quest on "aquarium" with either of these two functions.
		string[] strFunctionArray = new string[] { "buyit", "extensionit" };

		if (QuestInfo.Instance.CheckRunningQuest_Matching("aquarium", strFunctionArray))
		{
			if (m_objAquaQuestMark == null)
			{
				// The first match creates the mark 26 units above the fish-tank button. Later
				// matches only reactivate it.
				m_objAquaQuestMark = UnityUtil.LoadQuestMark(m_btnFishTank.transform, new Vector3(0f , 26f , 0f));
			}
			else
			{
				m_objAquaQuestMark.SetActive(true);
			}
		}
	}

	/// <summary>
	/// 加载一分钱大炮套餐
	/// </summary>
	private void LoadFirstChestBuy()
	{
		//如果已创建先关闭 若可以打开则在后面再打开
		if (m_goEvent_yifenChest != null)
		{
			// Hides any existing icon. RefreshEventItem turns back on whichever icons are still
			// referenced.
			m_goEvent_yifenChest.SetActive(false);
		}

		bool hasBuy = UserInfo.Data.m_bFirstChestBuy;

		if (hasBuy == false)
		{
			//如果已创建则视为重复 不进行创建
			if (m_goEvent_yifenChest != null) return;

			// One-cent mode is read once, when the icon is created, and that value is given to
			// every dialog opened from it.
			bool bOneCent = SinglePay.Instance.IsOneCent();
			m_goEvent_yifenChest = Instantiate(Resources.Load("UI/Common/Event_yifenChest")) as GameObject;


			//最初位置下调
			m_goEvent_yifenChest.transform.parent = m_goAnchorEvent.transform;
			m_goEvent_yifenChest.transform.localPosition = Vector3.zero;
			m_goEvent_yifenChest.transform.localScale = Vector3.one;
			m_goEvent_yifenChest.name = "Event_yifenChest";

			GameObject gObuy = m_goEvent_yifenChest.transform.FindChild("reParent/tmSprParent").gameObject;

			// A local flag captured by the closures. It blocks a second tap until the dialog
			// either hides or reports a purchase.
			bool alreadyOpen = false;

			gObuy.AddComponent<OnclickEnhance>().onClick = delegate(GameObject go)
			{
				if (alreadyOpen)
				{
					return;
				}

				alreadyOpen = true;

				ViewTiny_FirstChest mChestBuy = ViewTiny_FirstChest.Instance;

				mChestBuy.ActHide = delegate()
				{
					alreadyOpen = false;
				};

				// After a purchase, the icon is destroyed after 0.3 seconds. The field is cleared
				// at once so the layout can be redone without it.
				mChestBuy.ActJudge = delegate()
				{
					alreadyOpen = false;

					Destroy(m_goEvent_yifenChest, 0.3f);
					m_goEvent_yifenChest = null;
					RefreshEventItem();
				};

				mChestBuy.m_bOneCentMode = bOneCent;
				mChestBuy.Show();

				DataEyeSDK.Instance.OnEvent("新手礼包—主界面弹出", null);
			};
		}
		else
		{
			// If the chest was already bought but the icon still exists, it is removed and the
			// rest of the layout is redone.
			if (m_goEvent_yifenChest != null)
			{
				Destroy(m_goEvent_yifenChest, 0.3f);
				m_goEvent_yifenChest = null;
				RefreshEventItem();
			}
		}
	}

	/// <summary>
	/// 加载十元礼包
	/// </summary>
	private void LoadTimeChestBuy()
	{
		//如果已创建先关闭 若可以打开则在后面再打开
		if (m_goEvent_TimeChest != null)
		{
			m_goEvent_TimeChest.SetActive(false);
		}
		
		bool hasBuy = UserInfo.TimeChest_AlreadyBuy;
		
		if (hasBuy == false)
		{
			//如果已创建则视为重复 不进行创建
			if (m_goEvent_TimeChest != null) return;
			
			m_goEvent_TimeChest = Instantiate(Resources.Load("UI/Common/Event_TimeChest")) as GameObject;
			
			
			//최초위치 따질때
			m_goEvent_TimeChest.transform.parent = m_goAnchorEvent.transform;
			m_goEvent_TimeChest.transform.localPosition = Vector3.zero;
			
			// When the one-cent chest exists, this icon is stacked 140 units above it.
			if (m_goEvent_yifenChest != null)
			{
				m_goEvent_TimeChest.transform.localPosition = new Vector3(0f, 140f, 0f);
			}
			
			
			m_goEvent_TimeChest.transform.localScale = Vector3.one;
			m_goEvent_TimeChest.name = "Event_TimeChest";
			
			GameObject gObuy = m_goEvent_TimeChest.transform.FindChild("reParent/tmSprParent").gameObject;

            // The chest's label text comes from the SDK's gift name.
            m_goEvent_TimeChest.transform.FindChild("sprChar").GetComponent<UILabel>().text = SingleAndroidPluginSdk.Instance.GetGiftName_MM_10();
			
			bool alreadyOpen = false;

			gObuy.AddComponent<OnclickEnhance>().onClick = delegate(GameObject go)
			{
				if (alreadyOpen)
				{
					return;
				}
				
				alreadyOpen = true;
				
				ViewTiny_TimeChest mChestBuy = ViewTiny_TimeChest.Instance;
				
				mChestBuy.ActHide = delegate()
				{
					alreadyOpen = false;
				};
				
				mChestBuy.ActJudge = delegate()
				{
					// Same purchase handling as the one-cent chest: reset the flag, destroy the
					// icon after 0.3 seconds, clear the field and redo the layout.
					alreadyOpen = false;
					
					Destroy(m_goEvent_TimeChest, 0.3f);
					m_goEvent_TimeChest = null;
					RefreshEventItem();
				};
				
				mChestBuy.Show();
				
				DataEyeSDK.Instance.OnEvent("10元礼包—主界面弹出", null);
			};
		}
		else
		{
			if (m_goEvent_TimeChest != null)
			{
				Destroy(m_goEvent_TimeChest, 0.3f);
				m_goEvent_TimeChest = null;
				RefreshEventItem();
			}
		}
	}


	/// <summary>
	/// 根据现有展示 刷新渲染位置
	/// </summary>
	private void RefreshEventItem()
	{
		// Layout rule: if the time chest is alone it sits at zero. If the one-cent chest is
		// present, that chest takes zero and the time chest moves up to y = 140.
		if (m_goEvent_TimeChest != null)
		{
			m_goEvent_TimeChest.transform.localPosition = Vector3.zero;
		}
		
		if (m_goEvent_yifenChest != null)
		{
			m_goEvent_yifenChest.transform.localPosition = Vector3.zero;
			
			if (m_goEvent_TimeChest != null)
			{
				m_goEvent_TimeChest.transform.localPosition = new Vector3(0f, 140f, 0f);
			}
		}

		// Reactivates the icons hidden at the start of the two Load methods.
		if (m_goEvent_yifenChest)
		{
			m_goEvent_yifenChest.SetActive(true);
		}

		if (m_goEvent_TimeChest)
		{
			m_goEvent_TimeChest.SetActive(true);
		}
	}

	public void RefreshEventChest()
	{
		//米币禁用了礼包和 一分钱，10块钱
		if (SinglePay.Instance.OnlinePayType == PayType_Online.mi)
		{
			return;
		}

		// The one-cent chest is loaded first so that LoadTimeChestBuy can see it when placing its
		// own icon.
		LoadFirstChestBuy();
		LoadTimeChestBuy();
		RefreshEventItem();
	}
}
