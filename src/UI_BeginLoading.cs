/*
 * Drives the startup loading screen as a state machine over LoadState. Each state gets a time
 * budget, and Update either polls that state's readiness condition or just animates the bar across
 * the budget; GoNextState or SetState then moves on. The bar value is a weighted sum: finished
 * states add their full weight and the current state adds its elapsed fraction. Outside code feeds
 * it through SetState, SetLoadingPercent, Hide, EnableCheckDailyAndChest and OnLoginOK. The final
 * state waits briefly, then deactivates the screen and unlocks the view mask, and early progress
 * milestones are reported once each to analytics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_BeginLoading : MonoBehaviour
{
	public static UI_BeginLoading Instance;

	private UITexture m_texMainBg;

	private UISprite m_Bk;

	private UISprite m_ProgressBk;

	private GameObject m_objProgress;

	public UILabel m_lblProgress;

	public UILabel m_lblDesc;

	private UILabel m_Label_Version;

	private GameObject m_objViewScene;

	private float m_fStartTime;

	private float m_fCurTime;

	private float m_fLeftTime;

	private LoadState m_eState;

	private Rect m_vcPos;

	/// <summary>
	/// One-shot guard for the current state: SetState clears it, and states that must start
	/// something once set it after doing so.
	/// </summary>
	private bool m_bSwitch;

	private Action m_CallBack;

	private Transform m_transDailySign;

	private Transform m_transTimeChest;

	private Transform m_transNPC;

	private Transform m_transMain;

	private Transform m_transCamera;

	private bool m_bDaily;

	private bool m_bChest;

	private bool m_bCheckMain;

	/// <summary>
	/// Set once EnableCheckDailyAndChest has been called; OnWaitLoadDaily waits on it.
	/// </summary>
	private bool m_bCheckDialyChest;

	/// <summary>
	/// Mirrors the last value written to the bar, so other code can read progress without a
	/// reference to the screen.
	/// </summary>
	public static float LoadPercent;

	/// <summary>
	/// Seconds each state is allowed, indexed by the LoadState value; a state's bar segment fills
	/// over this time. IsTimeUp treats a zero budget as already elapsed.
	/// </summary>
	private float[] m_fTotalTime = new float[]
	{
		0f,
		0.25f,
		0.2f,
		0.2f,
		0.2f,
		0.2f,
		0.2f,
		0.2f,
		0.2f,
		1f,
		0.4f,
		0.2f
	};

	/// <summary>
	/// Minimum seconds the screen stays up, measured from entry into ExtractPacketFile and enforced
	/// by the OnCheckTime state.
	/// </summary>
	private float m_fTotalShowTime = 3f;

	private bool _bIsOppo;

	private bool _isLoginSuccess;

	private void Awake()
	{
		UI_BeginLoading.Instance = this;
		this.m_bSwitch = false;
	}

	private void Start()
	{
		GameObject goStar = UnityEngine.Object.Instantiate(Resources.Load("ParticleEffect/Prefab/Star_libao")) as GameObject;
		goStar.transform.parent = base.transform.FindChild("bg");
		goStar.transform.localPosition = Vector3.zero;
		Renderer[] renderers = goStar.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < renderers.Length; i++)
		{
			Renderer renderer = renderers[i];
			renderer.material.renderQueue = 3100;
		}
		DataEyeSDK.Instance.OnEvent("进入加载界面", (Dictionary<string, string>)null);
		Singleton<StatisticsUIProc>.Instance.EnterUI(StatisticUI.UI_Loading);
	}

	public void EnableCheckDailyAndChest(bool bDaily, bool bChest)
	{
		this.m_bDaily = bDaily;
		this.m_bChest = bChest;
		this.m_bCheckDialyChest = true;
		this.m_bCheckMain = true;
		// The main-screen check is only wanted when neither popup is expected.
		if (this.m_bChest || this.m_bDaily)
		{
			this.m_bCheckMain = false;
		}
	}

	/// <summary>
	/// Sizes the background to the screen, then places the version label and the bar by scaling
	/// positions from a 768x1024 layout by fY / 1024.
	/// </summary>
	public void InitSize(int fX, int fY)
	{
		this.m_texMainBg = TCommonFunc.FindChildInObject(base.gameObject, "bg/Texture", true).GetComponent<UITexture>();
		this.m_texMainBg.width = fX;
		this.m_texMainBg.height = fY;
		this.m_texMainBg.gameObject.GetComponent<BoxCollider>().size = new Vector2((float)fX, (float)fY);
		this.m_objProgress = TCommonFunc.FindChildInObject(base.gameObject, "sprLoading");
		this.m_ProgressBk = TCommonFunc.FindChildInObject(this.m_objProgress, "Foreground").GetComponent<UISprite>();
		this.m_Label_Version = TCommonFunc.FindChildInObject(base.gameObject, "Label_Version").GetComponent<UILabel>();
		Vector2 vcDesignSize = new Vector2(768f, 1024f);
		// For the version label, 1024/2 − 360 − 7 = 145, so it sits at y = 145 when fY = 1024 and
		// at 290 when fY = 2048.
		float fDesignY = Mathf.Abs(vcDesignSize.y / 2f) - 360f - 7f;
		float fLabelY = (float)fY / vcDesignSize.y * fDesignY;
		// Reads the bar's x before the bar is moved below, so the label lines up with the bar's
		// position as authored.
		this.m_Label_Version.gameObject.transform.localPosition = new Vector3(this.m_objProgress.transform.localPosition.x, fLabelY, 0f);
		this.m_Label_Version.text = "V" + BuildManager.GetVersion();
		// For the bar, 512 − 930 = −418, scaled the same way: −836 when fY = 2048.
		fDesignY = Mathf.Abs(vcDesignSize.y / 2f) - 930f;
		float fBarY = (float)fY / vcDesignSize.y * fDesignY;
		this.m_objProgress.transform.localPosition = new Vector3(0f, fBarY, 0f);
		this.m_ProgressBk.fillAmount = 0f;
	}

	public UISprite GetSprite()
	{
		return this.m_Bk;
	}

	/// <summary>
	/// Moves nAdd + 1 states forward in enum order, so nAdd is the number of states skipped;
	/// GoNextState(3) lands four states later.
	/// </summary>
	private void GoNextState(int nAdd = 0)
	{
		int iNextState = (int)(this.m_eState + 1 + nAdd);
		LoadState eState = (LoadState)iNextState;
		this.SetState(eState, 0);
	}

	public void SetState(LoadState eState, int nPercent = 0)
	{
		// Only entering ExtractPacketFile restarts the clock that OnCheckTime measures the minimum
		// display time against.
		if (eState == LoadState.ExtractPacketFile)
		{
			this.m_fStartTime = Time.realtimeSinceStartup;
		}
		this.m_fCurTime = Time.realtimeSinceStartup;
		// The array has twelve entries, so eState must cast to 0–11.
		this.m_fLeftTime = this.m_fTotalTime[(int)eState];
		// Clearing the guard lets the new state's one-time work run.
		this.m_bSwitch = false;
		this.m_eState = eState;
	}

	public void SetLoadingPercent(float fPercent)
	{
		this.m_lblDesc.text = "努力解压资源";
		this.SetPercent(fPercent);
	}

	public float GetPercent(float fPercent)
	{
		// Clamps the fraction to 0–1 so an overrunning state never spills into the next state's
		// segment.
		if (fPercent > 1f)
		{
			fPercent = 1f;
		}
		if (fPercent < 0f)
		{
			fPercent = 0f;
		}
		// Each state's share of the bar, indexed like m_fTotalTime; the twelve weights sum to 1.
		float[] fWeights = new float[]
		{
			0f,
			0.1f,
			0.4f,
			0.05f,
			0.05f,
			0.05f,
			0.01f,
			0.01f,
			0.01f,
			0.25f,
			0.02f,
			0.05f
		};
		int eState = (int)this.m_eState;
		float fDone = 0f;
		// Adds the full weights of all earlier states, then the current one scaled by fPercent. In
		// state 2 at half done: 0 + 0.1 + 0.5 × 0.4 = 0.3.
		for (int i = 0; i < eState; i++)
		{
			fDone += fWeights[i];
		}
		return fDone + fPercent * fWeights[eState];
	}

	private void SetPercent(float fPercent)
	{
		// Writes the same value to the fill, the static mirror and the label, truncating the
		// percentage, so 0.567 shows as 56%.
		this.m_ProgressBk.fillAmount = fPercent;
		UI_BeginLoading.LoadPercent = fPercent;
		this.m_lblProgress.text = string.Format("{0}%", (int)(fPercent * 100f));
	}

	public void Hide(Action CallBack)
	{
		// Only stores the callback; OnLoadScene invokes it once when that state begins.
		this.m_CallBack = CallBack;
	}

	private bool IsWndVisible(IView objWnd)
	{
		// The camera is looked up once and cached.
		if (this.m_transCamera == null)
		{
			this.m_transCamera = TCommonFunc.FindChildInObject(PreStart.Instance.gameObject, "UI_Root/Camera", true).transform;
		}
		// A window counts as shown only when its local z lies within the camera's near–far range,
		// it is active in the hierarchy and its panel alpha is above 0.99, meaning it has finished
		// fading in.
		bool bInCameraRange = objWnd.mTm.localPosition.z >= this.m_transCamera.GetComponent<Camera>().near && objWnd.mTm.localPosition.z <= this.m_transCamera.GetComponent<Camera>().far;
		return bInCameraRange && objWnd.mGo.activeInHierarchy && objWnd.mPanel.alpha > 0.99f;
	}

	private void checkloading()
	{
		float t = (Time.realtimeSinceStartup - this.m_fCurTime) / this.m_fLeftTime;
		float percent = this.GetPercent(t);
		// Milestones are reported only before the tutorial ends and while the analytics JSON store
		// exists. Each one fires once because its key is written to rootJsonObj after sending.
		if (!UserInfo.LessonEnd && DECustomEvent.Instance.loadJsonObj != null)
		{
			DECustomEvent instance = DECustomEvent.Instance;
			// Bands are below 50, 50–89, and 90 and above. A bar of 0.55 gives 55 and sends the
			// middle milestone.
			int iPercent = (int)(percent * 100f);
			JSONObject fieldLoading0 = instance.rootJsonObj.GetField("loading0");
			JSONObject fieldLoading50 = instance.rootJsonObj.GetField("loading50");
			JSONObject fieldLoading100 = instance.rootJsonObj.GetField("loading100");
			if (iPercent >= 0 && iPercent < 50 && (fieldLoading0 == null || string.IsNullOrEmpty(fieldLoading0.ToString())))
			{
				DataEyeSDK.Instance.OnEvent("①游戏开始进度条", "①Loading加载0%");
				instance.rootJsonObj.AddField("loading0", JSONObject.MakeString("1"));
			}
			if (iPercent >= 50 && iPercent < 90 && (fieldLoading50 == null || string.IsNullOrEmpty(fieldLoading50.ToString())))
			{
				DataEyeSDK.Instance.OnEvent("①游戏开始进度条", "①Loading加载50%");
				instance.rootJsonObj.AddField("loading50", JSONObject.MakeString("1"));
			}
			if (iPercent >= 90 && (fieldLoading100 == null || string.IsNullOrEmpty(fieldLoading100.ToString())))
			{
				DataEyeSDK.Instance.OnEvent("①游戏开始进度条", "①Loading加载100%");
				instance.rootJsonObj.AddField("loading100", JSONObject.MakeString("1"));
			}
		}
	}

	private bool IsTimeUp()
	{
		// Fraction of this state's budget used so far. GetPercent clamps it, so the bar stops at
		// the segment's end while the state keeps waiting.
		float t = (Time.realtimeSinceStartup - this.m_fCurTime) / this.m_fLeftTime;
		float percent = this.GetPercent(t);
		this.m_lblDesc.text = "正在加载";
		this.SetPercent(percent);
		// A budget of zero or less counts as already elapsed; Update calls this for the bar redraw
		// and ignores the result.
		return this.m_fLeftTime <= 0f || Time.realtimeSinceStartup - this.m_fCurTime >= this.m_fLeftTime;
	}

	private void Update()
	{
		switch (this.m_eState)
		{
		// While extracting, the bar is driven from outside through SetLoadingPercent.
		case LoadState.ExtractPacketFile:
			break;
		// These states advance only through outside SetState calls; here the bar just animates and
		// milestones are checked.
		case LoadState.Begin:
		case LoadState.OnLoadData:
		case LoadState.OnLoadFont:
			this.IsTimeUp();
			this.checkloading();
			break;
		case LoadState.OnLoadScene:
			this.OnLoadScene();
			break;
		case LoadState.OnLoadSound:
			// Sound loading is started once, then polled every frame.
			if (!this.m_bSwitch)
			{
				SoundManager.Instance.LoadSound();
				this.m_bSwitch = true;
			}
			if (SoundManager.Instance.CheckSoundLoaded())
			{
				// Option data is loaded only after the sounds are in, so the music switch callback
				// can start background music if it is enabled.
				OptionInfo.LoadOptionData(true);
				PreStart.LoadCmMusicSwitch(delegate
				{
					if (OptionInfo.m_bBGM)
					{
						SoundManager.Instance.PlayBGM();
					}
				});
				this.GoNextState(3);
			}
			this.IsTimeUp();
			break;
		case LoadState.OnLoadNPC:
			// During the in-game tutorial the screen waits for the NPC dialog to be fully shown;
			// otherwise it moves on at once. Two states are skipped either way.
			if (UserInfo.eCurrLesson_InGame != UserInfo.LessonInGame.LessonEnd)
			{
				if (View_DialogCtrl.Instance.NPCDialog != null)
				{
					this.m_bCheckMain = false;
					if (this.IsWndVisible(View_DialogCtrl.Instance.NPCDialog))
					{
						this.GoNextState(2);
					}
				}
				this.IsTimeUp();
			}
			else
			{
				this.GoNextState(2);
			}
			break;
		case LoadState.OnWaitLoadDaily:
			// Waits until EnableCheckDailyAndChest has been called.
			if (this.m_bCheckDialyChest)
			{
				this.GoNextState(0);
			}
			else
			{
				this.IsTimeUp();
			}
			break;
		case LoadState.OnLoadDailyChest:
			// The daily sign takes precedence over the time chest; with neither expected, the
			// state passes straight through.
			if (this.m_bDaily)
			{
				if (this.IsWndVisible(ViewTiny_DailySign.Instance))
				{
					this.GoNextState(0);
				}
				else
				{
					this.IsTimeUp();
				}
			}
			else if (this.m_bChest)
			{
				if (this.IsWndVisible(ViewTiny_TimeChest.Instance))
				{
					this.GoNextState(0);
				}
				else
				{
					this.IsTimeUp();
				}
			}
			else
			{
				this.GoNextState(0);
			}
			break;
		case LoadState.OnLoadMain:
			// Waits for PreStart to report its UI loaded.
			if (PreStart.Instance.m_bUILoadDone)
			{
				this.GoNextState(0);
			}
			else
			{
				this.IsTimeUp();
			}
			break;
		case LoadState.OnCheckTime:
		{
			// On first entry, the remaining display time becomes this state's budget, so the bar
			// eases to full over it. Once m_fTotalShowTime has passed since ExtractPacketFile, the
			// bar is set to 100% and the state advances.
			float fElapsed = Time.realtimeSinceStartup - this.m_fStartTime;
			if (fElapsed < this.m_fTotalShowTime)
			{
				if (!this.m_bSwitch)
				{
					this.m_fCurTime = Time.realtimeSinceStartup;
					this.m_fLeftTime = this.m_fTotalShowTime - fElapsed;
					this.m_bSwitch = true;
				}
				this.IsTimeUp();
			}
			else
			{
				this.m_lblDesc.text = "加载好了";
				this.SetPercent(1f);
				this.GoNextState(0);
			}
			break;
		}
		case LoadState.OnDone:
			// The guard keeps the finishing coroutine from starting more than once.
			if (!this.m_bSwitch)
			{
				this.m_bSwitch = true;
				base.StartCoroutine(this.WaitDone_Easy());
			}
			break;
		}
	}

	private void OnLoadScene()
	{
		// The Hide callback fires exactly once, on the first frame of this state.
		if (!this.m_bSwitch)
		{
			if (this.m_CallBack != null)
			{
				this.m_CallBack();
			}
			this.m_bSwitch = true;
		}
		// Advances only when the main UI panel is active and fully faded in; in any other scene
		// the state stays and just animates the bar.
		if (UISceneManager.IsInMain)
		{
			if (this.m_transMain == null)
			{
				this.m_transMain = UI_Main.Instance.gameObject.transform;
			}
			GameObject goMain = this.m_transMain.gameObject;
			if (goMain.activeInHierarchy && goMain.GetComponent<UIPanel>().alpha > 0.99f)
			{
				this.GoNextState(0);
			}
		}
		else
		{
			this.IsTimeUp();
		}
	}

	private IEnumerator WaitDone_Easy()
	{
		// A short pause so the final 100% is visible before the screen goes away.
		yield return new WaitForSeconds(0.55f);
		this.Go();
		yield break;
	}

	private void IfWillSDKLogin()
	{
		// In the editor, login is treated as done immediately.
		if (BuildManager.IsEditor())
		{
			this._isLoginSuccess = true;
			base.StartCoroutine(this.WaitDone());
			return;
		}
		else
		{
			// For the listed channel types, login counts as done without waiting. For any other
			// type the flag stays false until OnLoginOK or the retry coroutine sets it.
			switch (Singleton<SingleAndroidPluginSdk>.Instance.EPayTypeOnline)
			{
			case PayType_Online.nil:
				this._isLoginSuccess = true;
				break;
			case PayType_Online.qihoo:
				this._isLoginSuccess = true;
				break;
			case PayType_Online.baidu:
				this._isLoginSuccess = true;
				break;
			case PayType_Online.mi:
				this._isLoginSuccess = true;
				break;
			}
		}
		base.StartCoroutine(this.WaitDone());
	}

	private IEnumerator WaitDone()
	{
		// Polls each frame until login succeeds, then pauses 0.55 s and closes the screen.
		while (!this._isLoginSuccess)
		{
			// With the channel flag set, Escape abandons this wait and hands over to the retry
			// coroutine.
			if (this._bIsOppo && Input.GetKeyDown(KeyCode.Escape))
			{
				base.StartCoroutine(this.RetryLogin());
				yield break;
			}
			yield return null;
		}
		yield return new WaitForSeconds(0.55f);
		this.Go();
		yield break;
	}

	private IEnumerator RetryLogin()
	{
		float waitTime = 0f;
		// After more than a second without login, this asks the channel SDK to log in again, sets
		// the flag and returns to WaitDone. If login succeeds first, it closes the screen
		// directly.
		for (;;)
		{
			waitTime += Time.deltaTime;
			if (waitTime > 1f && !this._isLoginSuccess)
			{
				Singleton<SingleAndroidPluginSdk>.Instance.AndriodPluginSdk.AndroidPaymentOppoPlugin.SDK_doLogin(delegate(int a, string b)
				{
				});
				this._bIsOppo = true;
				base.StartCoroutine(this.WaitDone());
				yield break;
			}
			if (this._isLoginSuccess)
			{
				this.Go();
				yield break;
			}
			yield return null;
		}
	}

	private void Go()
	{
		// Closing the screen means deactivating it and releasing the view mask lock.
		base.gameObject.SetActive(false);
		ViewMask.Instance.Lock(false);
	}

	public void OnLoginOK(string content)
	{
		// Expects at least two '#'-separated parts with an integer second part. Fewer parts throw
		// IndexOutOfRangeException, and a non-numeric second part makes int.Parse throw.
		string[] strParts = content.Split(new char[]
		{
			'#'
		});
		Debug.Log(string.Concat(new string[]
		{
			strParts[0],
			"/",
			strParts[1]
		}));
		int num = int.Parse(strParts[1]);
		// Only some channel types mark login success here; the others leave the flag as it is.
		switch (Singleton<SingleAndroidPluginSdk>.Instance.EPayTypeOnline)
		{
		case PayType_Online.nil:
			this._isLoginSuccess = true;
			break;
		case PayType_Online.qihoo:
			break;
		case PayType_Online.oppo:
			break;
		case PayType_Online.baidu:
			this._isLoginSuccess = true;
			break;
		case PayType_Online.mi:
			break;
		}
	}
}
