/*
 * Shows a quest description popup in one of three layouts: a daily quest, a main quest, or a
 * browsable review of one map's main quests. It also sends reward-claim and paid-skip requests for
 * the quest on screen. Each public Show entry point sets CurrentQuest and m_eDescType, then fills
 * the reward area, header and description; SetTailButton then picks the active button group from
 * that shared state. Review mode keeps the map ID, quest total and running quest ID across
 * Prev/Next presses, which call ShowMainQuestReview again with neighbouring quests. Server replies
 * write "c" into the quest param, save user data, and either close the popup or redraw it with the
 * complete stamp.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class ViewTiny_QuestDes : IView_Tiny
{
	public GameObject m_goDailyQuest;

	public GameObject m_goMainQuest;

	public UISprite m_sprNpc;

	public GameObject m_goStampComplete;

	public UITweener[] m_tweenStampComplete;

	public UILabel m_lblTitle;

	public UILabel m_lblMainNpcName;

	public UILabel m_lblMainDes;

	public UISprite m_sprMainNpcFace;

	public UILabel m_lblDailyTitle;

	public UILabel m_lblDailyCondition;

	public UILabel m_lblDailyDes;

	public UILabel m_lblDailyPerfomMapTag;

	public UILabel m_lblDailyPerformMapName;

	public UILabel m_lblRewardDes;

	public Transform m_tmRewardCurrency;

	public UISprite m_sprRewardGoldIcon;

	public UILabel m_lblRewardExp;

	public UILabel m_lblRewardGold;

	public UISprite m_sprRewardItemIcon;

	public UILabel m_lblRewardCount;

	public UISprite[] m_arrSprStar;

	public UISprite m_sprStarBg;

	public UIButton m_btnClose;

	public GameObject m_goReviewBtnParent;

	public GameObject m_goMainQuestBtnParent;

	public UIButton m_btnDailyEnsure;

	public UIButton m_btnMainGetReward;

	public UIButton m_btnMainEnsure;

	public UIButton m_btnMainSkip;

	public UIButton m_btnMainSkipInReviewMode;

	public UIButton m_btnNext;

	public UIButton m_btnPrev;

	public UIPanel m_panelOfMainDes;

	/// <summary>
	/// Chooses which layout the shared methods build. SetHeadUI, SetMainDesc, SetTailButton and
	/// Hide all branch on it, so it must be set before they run.
	/// </summary>
	private DescType m_eDescType;

	/// <summary>
	/// Set only by the ShowComplete entry points and reset only in Awake. It forces the reward
	/// button in SetTailButton and makes the stamp animate in after the popup appears instead of
	/// showing at once.
	/// </summary>
	private bool m_bCompleteAni;

	/// <summary>
	/// In review mode, false shows a quest's task text and true its completion text. Next and Prev
	/// toggle it, so each quest takes two pages: Next from a task page shows the same quest's
	/// completion, and Next again shows NextQuest's task page.
	/// </summary>
	private bool m_bReviewCompleteDesc;

	/// <summary>
	/// Set once ShowMainQuestAfter has brought the popup in, so later redraws from review
	/// navigation or skips only update content and do not call In again.
	/// </summary>
	private bool m_isShowPopup;

	/// <summary>
	/// Blocks a second completion request while one is pending; Delegate_ResQuestComplete clears it
	/// when the reply arrives.
	/// </summary>
	private bool m_bAlreadySendPacket;

	/// <summary>
	/// True after an in-game paid skip. It leaves only the confirm button visible and makes Hide
	/// restore the quest list mode saved in m_eOriginQuestMode.
	/// </summary>
	private bool m_bSkipMode;

	private QUEST_MODE m_eOriginQuestMode;

	/// <summary>
	/// Number of main quests on the reviewed map, used for the (n/total) title and to detect the
	/// map's last quest.
	/// </summary>
	private int m_iTotalMapQuest;

	private int m_iDisplayQuestNumber;

	/// <summary>
	/// Index of the map's running quest, or the total count when none is running; a successful
	/// review skip adds one to it.
	/// </summary>
	private int m_iMapProgress;

	/// <summary>
	/// ID of the quest running on the reviewed map, empty when there is none. In review, the quest
	/// with this ID is drawn without the stamp and gets the skip/next button rules.
	/// </summary>
	private string m_strCurrDoingQuestId;

	/// <summary>
	/// Stays null until the first ShowMainQuestReview call, which stores the map and loads its
	/// running quest only that once.
	/// </summary>
	private string m_strMapID;

	/// <summary>
	/// The quest on display. Almost every method and button handler reads it, so a Show entry point
	/// must set it first.
	/// </summary>
	private QuestDataAndParam CurrentQuest;

	/// <summary>
	/// Neighbours of CurrentQuest, looked up by ID in ShowMainQuestReview; the code treats null as
	/// no neighbour.
	/// </summary>
	private QuestDataAndParam NextQuest;

	private QuestDataAndParam PrevQuest;

	private Transform m_tmNpcPanel;

	/// <summary>
	/// Ensures the NPC slide tween is configured, and the sprite offset, only on the first NpcIn
	/// run.
	/// </summary>
	private bool m_bFirstNpcIN = true;

	/// <summary>
	/// Jewel confirmation dialog while it is open. A non-null value stops RequestQuestSkip from
	/// opening a second one, and the dialog's judge callback clears it.
	/// </summary>
	private ViewTiny_Common m_viewConfirm;

	/// <summary>
	/// Optional callback, run after the dismiss animation just before the game object is destroyed.
	/// </summary>
	public Action m_actHide;

	public static ViewTiny_QuestDes Instance
	{
		get
		{
			// Each access goes through IView_Tiny.InstantiateIt with this view's name; the cast
			// uses as, so an object of another type gives null.
			return IView_Tiny.InstantiateIt("ViewTiny_QuestDes") as ViewTiny_QuestDes;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		// The NPC starts invisible; NpcIn shows it only after its slide tween has been set up.
		m_sprNpc.alpha = 0f;
		EventDelegate.Add(m_btnMainEnsure.onClick, delegate
		{
			OnHide();
		});
		EventDelegate.Add(m_btnMainSkip.onClick, delegate
		{
			OnSkip();
		});
		EventDelegate.Add(m_btnMainGetReward.onClick, delegate
		{
			OnReward();
		});
		EventDelegate.Add(m_btnMainSkipInReviewMode.onClick, delegate
		{
			OnReviewSkip();
		});
		EventDelegate.Add(m_btnPrev.onClick, delegate
		{
			OnReviewPrev();
		});
		EventDelegate.Add(m_btnNext.onClick, delegate
		{
			OnReviewNext();
		});
		EventDelegate.Add(m_btnDailyEnsure.onClick, delegate
		{
			OnTinyEscape();
		});
		EventDelegate.Add(m_btnClose.onClick, delegate
		{
			OnTinyEscape();
		});
		// Hide destroys the game object, so these per-popup values start fresh for each popup.
		m_bCompleteAni = false;
		m_bReviewCompleteDesc = false;
		m_isShowPopup = false;
		m_strCurrDoingQuestId = string.Empty;
		m_strMapID = null;
	}

	private void Start()
	{
		SetDefaultLocalization();
	}

	private void LockTime(float time)
	{
		ViewMask.Instance.LockSecondAndWaiting(time);
	}

	/// <summary>
	/// Escape, the close button and the daily confirm button claim the reward when the reward
	/// button is visible for a complete quest whose param is not "c". Otherwise they just close.
	/// </summary>
	public override void OnTinyEscape()
	{
		if (m_btnMainGetReward.gameObject.activeSelf && CurrentQuest.IsComplete && CurrentQuest.m_param.m_strParam != "c")
		{
			OnReward();
		}
		else
		{
			OnHide();
		}
	}

	public void ShowDailyQuest(QuestDataAndParam qp)
	{
		if (DebugSwitch.QuestLog)
		{
			UnityEngine.Debug.Log("ShowDailyQuest");
		}
		// Daily quests come in at once, without the delayed ShowMainQuestAfter path that main
		// quests use.
		In();
		StartCoroutine(NpcIn());
		CurrentQuest = qp;
		ShowDailyQuestUI();
		HideMainQuestUI();
		SetRewardUI();
		m_eDescType = DescType.Daily;
		// m_eDescType must already be Daily here, because SetHeadUI and SetTailButton inside
		// SetDailyDesc branch on it.
		SetDailyDesc();
		ViewMask.Instance.Lock(false);
		// In the complete variant the stamp animates after the content is filled; SetHeadUI keeps
		// it off-screen while m_bCompleteAni is set.
		if (m_bCompleteAni)
		{
			StartCoroutine(PlayCompleteStamp());
		}
	}

	private void SetDefaultLocalization()
	{
		m_lblDailyPerfomMapTag.SetText("_QuestExcuteMap");
		m_lblRewardDes.SetText("_Reward");
		m_btnDailyEnsure.Text.SetText("_Confirm");
		m_btnMainEnsure.Text.SetText("_Confirm");
		m_btnMainGetReward.Text.SetText("_GetReward");
		m_btnNext.Text.SetText("_Next");
		m_btnPrev.Text.SetText("_Previous");
		m_btnMainSkip.Text.SetText("_Skip");
		m_btnMainSkipInReviewMode.Text.SetText("_Skip");
	}

	/// <summary>
	/// Waits one frame before reading the sprite position. On the first run it builds a slide from
	/// 600 units to the right back to the current spot and moves the sprite to the start. A second
	/// frame passes before the sprite becomes visible and the tween plays, so the offset is in
	/// place before it shows.
	/// </summary>
	private IEnumerator NpcIn()
	{
		yield return null;
		if (m_bFirstNpcIN)
		{
			TweenPosition tPos = m_sprNpc.GetComponent<TweenPosition>();
			tPos.to = m_sprNpc.transform.localPosition;
			tPos.from = m_sprNpc.transform.localPosition + new Vector3(600f, 0f, 0f);
			tPos.method = UITweener.Method.EaseOut;
			tPos.enabled = false;
			m_sprNpc.transform.localPosition += new Vector3(600f, 0f, 0f);
			m_bFirstNpcIN = false;
		}
		yield return null;
		m_sprNpc.alpha = 1f;
		m_sprNpc.GetComponent<TweenPosition>().PlayForward();
	}

	private void OnHide()
	{
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
		Hide();
	}

	/// <summary>
	/// Locks input through ViewMask for 0.2 s, then moves forward half a quest: from CurrentQuest's
	/// task text to its completion text, or from a completion text to NextQuest's task text.
	/// </summary>
	private void OnReviewNext()
	{
		LockTime(0.2f);
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
		if (!m_bReviewCompleteDesc)
		{
			m_bReviewCompleteDesc = true;
			ShowMainQuestReview(CurrentQuest);
		}
		else
		{
			m_bReviewCompleteDesc = false;
			ShowMainQuestReview(NextQuest);
		}
	}

	/// <summary>
	/// Mirrors OnReviewNext. From a task page it jumps to PrevQuest's completion text; from a
	/// completion page it returns to CurrentQuest's task text.
	/// </summary>
	private void OnReviewPrev()
	{
		ViewMask.Instance.LockSecond(0.2f);
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
		if (!m_bReviewCompleteDesc)
		{
			m_bReviewCompleteDesc = true;
			ShowMainQuestReview(PrevQuest);
		}
		else
		{
			m_bReviewCompleteDesc = false;
			ShowMainQuestReview(CurrentQuest);
		}
	}

	private void OnSkip()
	{
		if (DebugSwitch.QuestLog)
		{
			UnityEngine.Debug.Log("OnSkip");
		}
		LockTime(0.2f);
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
		SkipConfirm();
		DataEyeSDK.Instance.OnEvent("主线任务—点击跳过", null);
	}

	private void OnReviewSkip()
	{
		LockTime(0.2f);
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
		if (DebugSwitch.QuestLog)
		{
			UnityEngine.Debug.Log("OnSkipInReviewMode");
		}
		SkipConfirm();
		DataEyeSDK.Instance.OnEvent("主线任务—点击跳过", null);
	}

	/// <summary>
	/// Builds a purchase popup naming the quest and its m_iCompleteByCash price. Confirming hides
	/// that popup and calls RequestQuestSkip, which asks for a second confirmation before any
	/// request is sent.
	/// </summary>
	private void SkipConfirm()
	{
		ViewTiny_Buy instance = ViewTiny_Buy.Instance;
		string arg = LocalizationFish.Get("_" + CurrentQuest.m_param.m_strQuestID);
		instance.m_lblTitle.SetText("_Skip");
		string text = LocalizationFish.Get("_SkipQuestDesc", arg, CurrentQuest.m_data.m_iCompleteByCash);
		instance.m_lblContent.text = text;
		instance.ActJudge = delegate(ViewTiny_Buy p)
		{
			DataEyeSDK.Instance.OnEvent("主线任务—点击跳过付费", null);
			p.Hide();
			LockTime(0.5f);
			RequestQuestSkip(CurrentQuest.m_param.m_strQuestID);
		};
		instance.Init(0, CurrentQuest.m_data.m_iCompleteByCash);
		instance.Show();
	}

	private void OnReward()
	{
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
		// Delegate_ResQuestComplete handles the reply: it hides the view and marks the quest "c".
		RequestQuestComplete(CurrentQuest.m_param.m_strQuestID);
	}

	/// <summary>
	/// Shows the detail view for the first reward item; it expects at least one entry in both
	/// m_arrRewardItem and m_arrRewardItemParam.
	/// </summary>
	private void OnItemInfo()
	{
		if (DebugSwitch.QuestLog)
		{
			UnityEngine.Debug.Log("OnItemInfo()");
		}
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
		string strItemID = CurrentQuest.m_data.m_arrRewardItem[0];
		int iCount = CurrentQuest.m_data.m_arrRewardItemParam[0];
		ViewTiny_ItemDetail instance = ViewTiny_ItemDetail.Instance;
		instance.Init(strItemID, iCount, 0, string.Empty, BagViewType.Bag);
	}

	private void SetRewardUI()
	{
		// Only the first reward item is shown. When there is one, the currency block moves to x 88
		// to make room; otherwise it is centred at 0.
		if (CurrentQuest.m_data.m_arrRewardItem.Count > 0)
		{
			m_sprRewardItemIcon.gameObject.SetActive(true);
			string strItemID = CurrentQuest.m_data.m_arrRewardItem[0];
			string spriteName = strItemID;
			if (spriteName == string.Empty && DebugSwitch.QuestLog)
			{
				UnityEngine.Debug.LogError("Not found item. " + strItemID);
				UnityEngine.Debug.LogError("QuestId:" + CurrentQuest.m_data.m_strID + "/QuestReward_:" + strItemID + "/RewardCount:" + CurrentQuest.m_data.m_arrRewardItemParam);
			}
			m_sprRewardItemIcon.spriteName = spriteName;
			int iGrade;
			// The grade comes from whichever item table claims the ID, checked in the order rod,
			// line, lure, reel, with the etc table as the fallback.
			if (GameData.IsRod(strItemID))
			{
				iGrade = GameData.GetItemRod(strItemID).m_iGrade;
			}
			else if (GameData.IsLine(strItemID))
			{
				iGrade = GameData.GetItemLine(strItemID).m_iGrade;
			}
			else if (GameData.IsLure(strItemID))
			{
				iGrade = GameData.GetItemLure(strItemID).m_iGrade;
			}
			else if (GameData.IsReel(strItemID))
			{
				iGrade = GameData.GetItemReel(strItemID).m_iGrade;
			}
			else
			{
				iGrade = GameData.GetItemEtc(strItemID).m_iGrade;
			}
			m_lblRewardCount.text = "x " + CurrentQuest.m_data.m_arrRewardItemParam[0];
			SetStarGrade(iGrade);
			// The same grade sets the star background colour through ShopInfo.
			m_sprStarBg.color = ShopInfo.GetGradeColor(iGrade);
			Vector3 localPosition = m_tmRewardCurrency.localPosition;
			localPosition.x = 88f;
			m_tmRewardCurrency.localPosition = localPosition;
		}
		else
		{
			m_sprRewardItemIcon.gameObject.SetActive(false);
			Vector3 localPosition = m_tmRewardCurrency.localPosition;
			localPosition.x = 0f;
			m_tmRewardCurrency.localPosition = localPosition;
		}
		m_lblRewardExp.text = "+ " + LocalizationFish.GetRealCurrency(CurrentQuest.m_data.m_iRewardExp);
		float fRewardGold = CurrentQuest.m_data.m_iRewardGold;
		float fRewardShell = CurrentQuest.m_data.m_iRewardShell;
		// Gold and shell share one icon and one label, and the shell check runs second. A shell
		// reward of at least 1 therefore replaces the gold display: gold 500 with shell 10 shows
		// iconCash and "+ 10".
		if (fRewardGold < 1f)
		{
			m_sprRewardGoldIcon.spriteName = "iconCash";
		}
		else
		{
			m_sprRewardGoldIcon.spriteName = "iconGold";
			m_lblRewardGold.text = "+ " + LocalizationFish.GetRealCurrency(fRewardGold);
		}
		if (fRewardShell < 1f)
		{
			m_sprRewardGoldIcon.spriteName = "iconGold";
		}
		else
		{
			m_sprRewardGoldIcon.spriteName = "iconCash";
			m_lblRewardGold.text = "+ " + LocalizationFish.GetRealCurrency(fRewardShell);
		}
		Vector3 rewardDesPos = m_lblRewardDes.transform.localPosition;
		// The reward caption sits at x -218 for daily quests and is centred for all others.
		if (CurrentQuest.Type == QuestType.Daily)
		{
			rewardDesPos.x = -218f;
		}
		else
		{
			rewardDesPos.x = 0f;
		}
		m_lblRewardDes.transform.localPosition = rewardDesPos;
	}

	private void SetStarGrade(int grade)
	{
		// Activates the first grade stars and hides the rest. For example, grade 3 with five stars
		// shows indices 0 to 2; a grade larger than the array shows all of them.
		for (int i = 0; i < m_arrSprStar.Length; i++)
		{
			if (i >= grade)
			{
				m_arrSprStar[i].gameObject.SetActive(false);
			}
			else
			{
				m_arrSprStar[i].gameObject.SetActive(true);
			}
		}
	}

	private void SetCompleteStamp(bool bShow)
	{
		// Hides the stamp by moving it 3000 units to the side instead of deactivating it.
		m_goStampComplete.transform.localPosition = ((!bShow) ? new Vector3(3000f, 0f, 0f) : Vector3.zero);
	}

	/// <summary>
	/// Holds the ViewMask lock for the whole sequence. The tweens restart from zero scale, and the
	/// stamp is deactivated for one frame. After 0.3 s the stamp is moved back and reactivated, and
	/// 0.1 s later the stamp sound plays and the lock is released.
	/// </summary>
	private IEnumerator PlayCompleteStamp()
	{
		ViewMask.Instance.Lock(true);
		SetCompleteStamp(false);
		m_goStampComplete.transform.localScale = Vector3.zero;
		for (int i = 0; i < m_tweenStampComplete.Length; i++)
		{
			m_tweenStampComplete[i].ResetToBeginning();
			m_tweenStampComplete[i].PlayForward();
		}
		yield return null;
		m_goStampComplete.SetActive(false);
		yield return new WaitForSeconds(0.3f);
		SetCompleteStamp(true);
		m_goStampComplete.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		SoundManager.Instance.PlayUISound(UI_SOUND.RecordStamp);
		ViewMask.Instance.Lock(false);
	}

	private void SetMainQuestSliderOnOff()
	{
	}

	private void SetHeadUI()
	{
		// GetConditionText returns the title first and the condition second; both labels are
		// filled for every layout.
		string[] arrCondition = new string[2];
		bool isComplete = CurrentQuest.IsComplete;
		arrCondition = CurrentQuest.GetConditionText(isComplete);
		m_lblDailyTitle.text = arrCondition[0];
		m_lblDailyCondition.text = arrCondition[1];
		string strTitleKey = "_" + CurrentQuest.m_param.m_strQuestID;
		// Daily and Main use the localized quest title and hide the close button. They show the
		// stamp only for a complete quest that has no completion animation pending.
		if (m_eDescType != DescType.MainReview)
		{
			m_lblTitle.SetText(strTitleKey);
			m_btnClose.gameObject.SetActive(false);
			if (!isComplete || m_bCompleteAni)
			{
				SetCompleteStamp(false);
			}
			else if (isComplete)
			{
				SetCompleteStamp(true);
			}
			return;
		}
		// Review titles add the quest's position on the map: index 2 on a map of 7 quests gives
		// "(3/7)". Only the running quest is drawn without the stamp.
		int iQuestNo = CurrentQuest.m_iQuestIdxInMap + 1;
		string strTitle = LocalizationFish.Get(strTitleKey);
		string strProgress = $"({iQuestNo}/{m_iTotalMapQuest})";
		m_lblTitle.text = $"{strTitle} {strProgress}";
		m_btnClose.gameObject.SetActive(true);
		if (CurrentQuest.m_param.m_strQuestID == m_strCurrDoingQuestId)
		{
			SetCompleteStamp(false);
		}
		else
		{
			SetCompleteStamp(true);
		}
	}

	/// <summary>
	/// Chooses one button group in priority order: skip mode, then a pending reward, then review
	/// navigation, then an already-claimed quest, then plain Main versus Daily. A pending reward is
	/// a completion animation, or a complete quest not yet "c". Last, it aligns the reward and
	/// confirm buttons, at x -100 for daily quests and 0 otherwise.
	/// </summary>
	private void SetTailButton()
	{
		if (m_bSkipMode)
		{
			m_goReviewBtnParent.SetActive(false);
			m_goMainQuestBtnParent.SetActive(false);
			m_btnMainGetReward.gameObject.SetActive(false);
			if (DebugSwitch.QuestLog)
			{
				UnityEngine.Debug.Log("任务说明按钮组: 每日任务-> 确认!");
			}
			m_btnDailyEnsure.gameObject.SetActive(true);
		}
		else if (m_bCompleteAni || (CurrentQuest.IsComplete && CurrentQuest.m_param.m_strParam != "c"))
		{
			// A completion animation on a quest not reported complete writes "c" into its param
			// here.
			if (!CurrentQuest.IsComplete)
			{
				if (DebugSwitch.QuestLog)
				{
					UnityEngine.Debug.LogWarning("Test log. CurrentQuest not complete. id : " + CurrentQuest.m_param.m_strQuestID);
				}
				CurrentQuest.m_param.m_strParam = "c";
			}
			m_btnMainGetReward.gameObject.SetActive(true);
			if (DebugSwitch.QuestLog)
			{
				UnityEngine.Debug.Log("任务说明按钮组: 主线任务-> 领取奖励!");
			}
			m_btnDailyEnsure.gameObject.SetActive(false);
			m_goReviewBtnParent.SetActive(false);
			m_goMainQuestBtnParent.SetActive(false);
		}
		else if (m_eDescType == DescType.MainReview)
		{
			SetTailButtonForMainReview();
		}
		else if (CurrentQuest.IsComplete && CurrentQuest.m_param.m_strParam == "c")
		{
			m_btnMainGetReward.gameObject.SetActive(false);
			m_goReviewBtnParent.SetActive(false);
			m_goMainQuestBtnParent.SetActive(false);
			m_btnDailyEnsure.gameObject.SetActive(true);
			if (DebugSwitch.QuestLog)
			{
				UnityEngine.Debug.Log("任务说明按钮组: 全Miss->!");
			}
		}
		else
		{
			m_btnMainGetReward.gameObject.SetActive(false);
			m_goReviewBtnParent.SetActive(false);
			if (CurrentQuest.Type == QuestType.Main)
			{
				m_goMainQuestBtnParent.SetActive(true);
				m_goReviewBtnParent.SetActive(false);
				m_btnMainGetReward.gameObject.SetActive(false);
				m_btnDailyEnsure.gameObject.SetActive(false);
				if (DebugSwitch.QuestLog)
				{
					UnityEngine.Debug.Log("任务说明按钮组: 主线父级开启->!");
				}
			}
			else
			{
				m_goMainQuestBtnParent.SetActive(false);
				m_goReviewBtnParent.SetActive(false);
				m_btnMainGetReward.gameObject.SetActive(false);
				m_btnDailyEnsure.gameObject.SetActive(true);
				if (DebugSwitch.QuestLog)
				{
					UnityEngine.Debug.Log("任务说明按钮组: 每日任务->确认!");
				}
			}
		}
		Vector3 localPosition = m_btnMainGetReward.transform.localPosition;
		if (CurrentQuest.Type == QuestType.Daily)
		{
			localPosition.x = -100f;
		}
		else
		{
			localPosition.x = 0f;
		}
		m_btnMainGetReward.transform.localPosition = localPosition;
		m_btnDailyEnsure.transform.localPosition = localPosition;
	}

	private void ShowSkipBtn()
	{
		m_btnMainSkipInReviewMode.gameObject.SetActive(true);
	}

	private void HideSkipBtn()
	{
		m_btnMainSkipInReviewMode.gameObject.SetActive(false);
	}

	private void ShowNextBtn()
	{
		m_btnNext.gameObject.SetActive(true);
	}

	private void HideNextBtn()
	{
		m_btnNext.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows Next in place of the review skip button; a disabled Next also switches to the grey
	/// background sprite.
	/// </summary>
	private void SetNextBtnUI(bool bEnable)
	{
		HideSkipBtn();
		ShowNextBtn();
		m_btnNext.isEnabled = bEnable;
		if (bEnable)
		{
			m_btnNext.Sprite.spriteName = "btnBgBlue";
		}
		else
		{
			m_btnNext.Sprite.spriteName = "btnBgGray";
		}
	}

	private void SetPrevBtnUI(bool bEnable)
	{
		m_btnPrev.gameObject.SetActive(true);
		m_btnPrev.isEnabled = bEnable;
	}

	/// <summary>
	/// Handles the running quest first. On its task page Prev is enabled, and Next appears only if
	/// the quest is complete; otherwise the paid skip button shows. On its completion page Next is
	/// greyed when there is no NextQuest, and the map's first quest gets a disabled Prev.
	/// </summary>
	private void SetTailButtonForMainReview()
	{
		m_btnMainGetReward.gameObject.SetActive(false);
		m_btnDailyEnsure.gameObject.SetActive(false);
		m_goMainQuestBtnParent.SetActive(false);
		m_goReviewBtnParent.SetActive(true);
		if (DebugSwitch.QuestLog)
		{
			UnityEngine.Debug.Log("任务说明按钮组: 回顾模式->!" + CurrentQuest.m_data.m_strID);
		}
		if (m_strCurrDoingQuestId == CurrentQuest.m_param.m_strQuestID)
		{
			bool isComplete = CurrentQuest.IsComplete;
			if (!m_bReviewCompleteDesc)
			{
				SetPrevBtnUI(true);
				if (isComplete)
				{
					SetNextBtnUI(true);
				}
				else
				{
					HideNextBtn();
					ShowSkipBtn();
				}
			}
			else if (NextQuest == null)
			{
				SetNextBtnUI(false);
			}
			if (CurrentQuest.m_iQuestIdxInMap == 0)
			{
				SetPrevBtnUI(false);
			}
		}
		else
		{
			// For other quests, Next is disabled only on the completion page of the map's last
			// quest; with 5 quests, index 4 on its completion page greys Next. Prev is disabled on
			// a task page with no PrevQuest or at index 0, and enabled on any completion page.
			if (CurrentQuest.m_iQuestIdxInMap >= m_iTotalMapQuest - 1)
			{
				HideSkipBtn();
				if (!m_bReviewCompleteDesc)
				{
					SetNextBtnUI(true);
				}
				else
				{
					SetNextBtnUI(false);
				}
			}
			else
			{
				SetNextBtnUI(true);
			}
			if (!m_bReviewCompleteDesc)
			{
				if (PrevQuest == null)
				{
					SetPrevBtnUI(false);
				}
				else if (CurrentQuest.m_iQuestIdxInMap == 0)
				{
					SetPrevBtnUI(false);
				}
				else
				{
					SetPrevBtnUI(true);
				}
			}
			else
			{
				SetPrevBtnUI(true);
			}
		}
	}

	/// <summary>
	/// Matches the six NPC IDs, ignoring case, to indices 0 to 5; unknown or null names give 0.
	/// </summary>
	private int GetNpcImgIdx(string strNpc)
	{
		if (string.Compare(strNpc, "npc01", true) == 0)
		{
			return 0;
		}
		if (string.Compare(strNpc, "npc02", true) == 0)
		{
			return 1;
		}
		if (string.Compare(strNpc, "npc03", true) == 0)
		{
			return 2;
		}
		if (string.Compare(strNpc, "npc04", true) == 0)
		{
			return 3;
		}
		if (string.Compare(strNpc, "npc05", true) == 0)
		{
			return 4;
		}
		if (string.Compare(strNpc, "npc06", true) == 0)
		{
			return 5;
		}
		return 0;
	}

	private void HideAllNpc()
	{
	}

	private void SetMainDesc()
	{
		// The NPC ID serves both as the face sprite name and as the localization key of the name
		// label.
		string strNPC = CurrentQuest.m_data.m_strNPC;
		HideAllNpc();
		m_sprMainNpcFace.spriteName = strNPC;
		m_lblMainNpcName.SetText(strNPC);
		// Outside review the text follows IsComplete. In review it follows m_bReviewCompleteDesc,
		// so a finished quest can still show its task text.
		if (m_eDescType != DescType.MainReview)
		{
			if (!CurrentQuest.IsComplete)
			{
				string strDesc = LocalizationFish.Get(CurrentQuest.m_data.m_strDesc);
				SetMainQuestDes(strDesc);
			}
			else
			{
				string strDesc = LocalizationFish.Get(CurrentQuest.m_data.m_strComplete);
				SetMainQuestDes(strDesc);
			}
		}
		else if (!m_bReviewCompleteDesc)
		{
			string strDesc = LocalizationFish.Get(CurrentQuest.m_data.m_strDesc);
			SetMainQuestDes(strDesc);
		}
		else
		{
			string strDesc = LocalizationFish.Get(CurrentQuest.m_data.m_strComplete);
			SetMainQuestDes(strDesc);
		}
		SetMainQuestSliderOnOff();
		SetTailButton();
	}

	/// <summary>
	/// Categories whose target is not tied to one map.
	/// </summary>
	private bool CheckPerformMapAllCategory()
	{
		return CurrentQuest.m_data.m_strCategory == "gold" || CurrentQuest.m_data.m_strCategory == "equip" || CurrentQuest.m_data.m_strCategory == "box" || CurrentQuest.m_data.m_strCategory == "friendinvite" || CurrentQuest.m_data.m_strCategory == "friendvisit";
	}

	private void SetDailyDesc()
	{
		SetHeadUI();
		string strMapName = LocalizationFish.Get(CurrentQuest.m_data.m_strMap + "_Name");
		// The normal description shows outside a game scene, on the quest's own map (compared
		// ignoring case), or when the target or category is map-independent. Otherwise the label
		// names the map the quest needs.
		if (!UISceneManager.IsInGame || string.Compare(MapInfo.currentMap.m_strID, CurrentQuest.m_data.m_strMap, true) == 0 || CurrentQuest.CheckTargetAll(CurrentQuest.m_data.m_strMap) || CheckPerformMapAllCategory())
		{
			m_lblDailyDes.text = CurrentQuest.GetDailyQuestDesc();
		}
		else
		{
			string strDesc = LocalizationFish.Get("_QuestExcuteErrorMapDesc", strMapName);
			m_lblDailyDes.text = strDesc;
		}
		// Map-independent quests show the "all maps" key instead of the map name.
		if (CurrentQuest.CheckTargetAll(CurrentQuest.m_data.m_strMap) || CheckPerformMapAllCategory())
		{
			m_lblDailyPerformMapName.SetText("_QuestExcuteMapAll");
		}
		else
		{
			m_lblDailyPerformMapName.text = strMapName;
		}
		SetTailButton();
	}

	private void ShowMainQuestUI()
	{
		if (m_goMainQuest != null)
		{
			m_goMainQuest.SetActive(true);
		}
	}

	private void HideMainQuestUI()
	{
		if (m_goMainQuest != null)
		{
			m_goMainQuest.SetActive(false);
		}
	}

	private void ShowDailyQuestUI()
	{
		if (m_goDailyQuest != null)
		{
			m_goDailyQuest.SetActive(true);
		}
	}

	private void HideDailyQuestUI()
	{
		if (m_goDailyQuest != null)
		{
			m_goDailyQuest.SetActive(false);
		}
	}

	private void ShowMainQuestReview(QuestDataAndParam qp)
	{
		// Navigation overload that reuses the stored map ID and quest total.
		ShowMainQuestReview(m_strMapID, qp, m_iTotalMapQuest);
	}

	public void ShowMainQuestReview(string strMapId, QuestDataAndParam qp, int iTotalMapQuest)
	{
		m_iTotalMapQuest = iTotalMapQuest;
		CurrentQuest = qp;
		// Only the first call per popup records the map and its running quest; later Prev/Next
		// calls keep them. With no running quest, progress is set to the total count.
		if (m_strMapID == null)
		{
			m_strMapID = strMapId;
			QuestDataAndParam questRunning_MapId = QuestInfo.Instance.GetQuestRunning_MapId(m_strMapID);
			if (questRunning_MapId != null)
			{
				m_strCurrDoingQuestId = questRunning_MapId.m_param.m_strQuestID;
				m_iMapProgress = questRunning_MapId.m_iQuestIdxInMap;
			}
			else
			{
				m_strCurrDoingQuestId = string.Empty;
				m_iMapProgress = m_iTotalMapQuest;
			}
		}
		string strNextQuestID = CurrentQuest.m_data.m_strNextQuestID;
		NextQuest = QuestInfo.Instance.GetQuest_ByID(strNextQuestID);
		// Neighbour indices are written onto the returned quest objects only when they share
		// CurrentQuest's map. A current index of 3 gives next 4 and prev 2.
		if (NextQuest != null && NextQuest.m_data.m_strMap == CurrentQuest.m_data.m_strMap)
		{
			NextQuest.m_iQuestIdxInMap = CurrentQuest.m_iQuestIdxInMap + 1;
		}
		string strPrevQuestID = CurrentQuest.m_data.m_strPrevQuestID;
		PrevQuest = QuestInfo.Instance.GetQuest_ByID(strPrevQuestID);
		if (PrevQuest != null && PrevQuest.m_data.m_strMap == CurrentQuest.m_data.m_strMap)
		{
			PrevQuest.m_iQuestIdxInMap = CurrentQuest.m_iQuestIdxInMap - 1;
		}
		ShowMainQuestUI();
		HideDailyQuestUI();
		SetRewardUI();
		m_eDescType = DescType.MainReview;
		SetHeadUI();
		SetMainDesc();
		// ShowMainQuestAfter brings the popup in only the first time.
		StartCoroutine(ShowMainQuestAfter());
	}

	public void ShowCompleteMainQuest(QuestDataAndParam qp)
	{
		// The flag must be set before ShowMainQuest, so that the header, the buttons and the
		// delayed In all see it.
		m_bCompleteAni = true;
		ShowMainQuest(qp);
	}

	public void ShowMainQuest(QuestDataAndParam qp)
	{
		if (DebugSwitch.QuestLog)
		{
			string strQuestID = qp.m_param.m_strQuestID;
			UnityEngine.Debug.LogError("主线任务显示" + strQuestID + "/" + qp.m_param.m_strParam + LocalizationFish.Get("_" + strQuestID));
		}
		// ShowMainQuestAfter releases this lock at the end of each of its paths.
		ViewMask.Instance.Lock(true);
		CurrentQuest = qp;
		ShowMainQuestUI();
		HideDailyQuestUI();
		SetRewardUI();
		m_eDescType = DescType.Main;
		SetHeadUI();
		SetMainDesc();
		StartCoroutine(ShowMainQuestAfter());
	}

	/// <summary>
	/// Waits one frame, and on the first display another 0.2 s. If Running is set by then, it
	/// releases the lock and stops without bringing the popup in. Otherwise it calls In, records
	/// that the popup is shown, and starts the stamp for the complete variant.
	/// </summary>
	private IEnumerator ShowMainQuestAfter()
	{
		yield return null;
		if (!m_isShowPopup)
		{
			yield return new WaitForSeconds(0.2f);
			if (Running)
			{
				UnityEngine.Debug.Log("跳的了");
				ViewMask.Instance.Lock(false);
				yield break;
			}
			In();
			m_isShowPopup = true;
			if (m_bCompleteAni)
			{
				StartCoroutine(PlayCompleteStamp());
			}
		}
		else if (DebugSwitch.QuestLog)
		{
			UnityEngine.Debug.Log("PopQuestDescFail:" + m_isShowPopup);
		}
		ViewMask.Instance.Lock(false);
	}

	public void ShowCompleteDailyQuest(QuestDataAndParam qp)
	{
		m_bCompleteAni = true;
		ViewMask.Instance.Lock(true);
		ShowDailyQuest(qp);
	}

	public override void In()
	{
		// Stops any coroutine named "_Hide" before coming in, then puts the description panel one
		// depth above this view's panel.
		StopCoroutine("_Hide");
		base.In();
		m_panelOfMainDes.depth = mPanel.depth + 1;
		ViewMask.Instance.Lock(false);
	}

	private void SetMainQuestDes(string content)
	{
		// Every '#' character is removed from the description before display.
		content = content.Replace("#", string.Empty);
		m_lblMainDes.text = content;
		StartCoroutine(WaitingRefreshScroll());
	}

	/// <summary>
	/// Nudges the scroll bar to 0.01 and resets the scroll view, then sets the bar to 0 one frame
	/// later, after the new text has had a frame to lay out.
	/// </summary>
	private IEnumerator WaitingRefreshScroll()
	{
		UIScrollView scroll = m_panelOfMainDes.GetComponent<UIScrollView>();
		UIProgressBar bar = scroll.verticalScrollBar;
		bar.value = 0.01f;
		scroll.ResetPosition();
		yield return null;
		bar.value = 0f;
	}

	/// <summary>
	/// Main and review popups first re-check equip and aquarium quests. The teardown runs after the
	/// dismiss: daily popups reset the NPC tween, skip mode restores the list mode, m_actHide runs,
	/// and the game object is destroyed immediately.
	/// </summary>
	public void Hide()
	{
		if (m_eDescType != DescType.Daily)
		{
			CheckAutoComplete();
		}
		SetOnceAct_DisMissAfter(delegate
		{
			if (m_eDescType == DescType.Daily)
			{
				m_sprNpc.alpha = 0f;
				m_sprNpc.GetComponent<TweenPosition>().ResetToBeginning();
			}
			if (m_bSkipMode)
			{
				ResetSkipAfter();
			}
			if (m_actHide != null)
			{
				m_actHide();
			}
			UnityEngine.Object.DestroyImmediate(mGo);
		});
		Out(true);
		if (DebugSwitch.QuestLog)
		{
			UnityEngine.Debug.Log("QuestDesc Out. waitDestroy!");
		}
	}

	private void CheckAutoComplete()
	{
		// Runs only when UserInfo.LessonEnd is set and a quest is shown. Equip quests report
		// either every current booster or the equipped item of the target's kind, which is an
		// empty ID if none matches. Aquarium quests report the target once if the user owns it,
		// then refresh the quest display.
		if (UserInfo.LessonEnd && CurrentQuest != null)
		{
			string strCategory = CurrentQuest.m_data.m_strCategory;
			string strPerformTarget = CurrentQuest.m_data.m_strPerformTarget;
			if (DebugSwitch.QuestLog)
			{
				UnityEngine.Debug.Log("ViewTiny_QuestDes 界面关闭,抓获一次任务数据:qCategory:" + strCategory + "___qTarget:" + strPerformTarget);
			}
			if ("equip" == strCategory)
			{
				if (GameData.IsBooster(strPerformTarget))
				{
					ItemEtcData[] currentBoosters = EquipInfo.currentBoosters;
					foreach (ItemEtcData itemEtcData in currentBoosters)
					{
						UserInfo.UpdateQuest_ItemEquip(itemEtcData.m_strID);
					}
				}
				else
				{
					string strEquipID = string.Empty;
					// The nested conditional picks the equipped rod, reel, lure or line by the
					// target's type, checked in that order.
					strEquipID = ((!GameData.IsRod(strPerformTarget)) ? ((!GameData.IsReel(strPerformTarget)) ? ((!GameData.IsLure(strPerformTarget)) ? ((!GameData.IsLine(strPerformTarget)) ? string.Empty : EquipInfo.currentLine.m_strID) : EquipInfo.currentLure.m_strID) : EquipInfo.currentReel.m_strID) : EquipInfo.currentRod.m_strID);
					UserInfo.UpdateQuest_ItemEquip(strEquipID);
				}
			}
			else if ("aquarium" == strCategory)
			{
				List<string> userAqua = UserInfo.m_AquaData.GetUserAqua();
				foreach (string strAquaID in userAqua)
				{
					if (strPerformTarget == strAquaID)
					{
						UserInfo.UpdateQuest_AquaBuy(strAquaID);
						if (!UISceneManager.IsInGame)
						{
							UserInfo.CheckQuestCompleteAndShow();
						}
						else
						{
							ViewInner_EquipQuest.Refresh();
						}
						break;
					}
				}
			}
		}
	}

	private void ClearCompleteQuestList()
	{
		QuestInfo.Instance.ClearCompleteList();
	}

	private void ShowFaildPopup()
	{
		ViewTiny_Common viewTiny_Common = ViewTiny_Common.InstantiateIt();
		viewTiny_Common.ActHide = null;
		viewTiny_Common.ActJudge1 = delegate(ViewTiny_Common a, bool b)
		{
			viewTiny_Common.Hide();
		};
		viewTiny_Common.m_lblContent.text = "任务数据异常！ @_@";
		viewTiny_Common.Show();
	}

	/// <summary>
	/// Returns true on success. A -2 return code opens the not-enough-jewel popup, and any other
	/// failure saves user data; both failures return false.
	/// </summary>
	private bool CheckError(FishingResEventReward res)
	{
		if (!res.IsReturnFail)
		{
			return true;
		}
		if (res.IsReturn(-2))
		{
			ViewTiny_Common.FastType_NotEnoughJewel();
			return false;
		}
		UserInfo.SaveNow();
		return false;
	}

	private void RequestQuestComplete(string strQuestId)
	{
		if (m_bAlreadySendPacket)
		{
			if (DebugSwitch.QuestLog)
			{
				UnityEngine.Debug.Log("Already send packet(quest complete");
			}
		}
		else
		{
			m_bAlreadySendPacket = true;
			FishingReqEventReward fishingReqEventReward = new FishingReqEventReward();
			fishingReqEventReward.m_strEventID = strQuestId;
			PhantomOfService.Instance.SendRequest(fishingReqEventReward, Delegate_ResQuestComplete);
		}
	}

	/// <summary>
	/// Opens at most one jewel confirmation at a time. A yes sends an event reward request carrying
	/// m_iCompleteByCash, routed to the review handler or the in-game handler by m_eDescType.
	/// Either answer clears m_viewConfirm.
	/// </summary>
	private void RequestQuestSkip(string strQuestId)
	{
		if (!(m_viewConfirm != null))
		{
			int m_iCompleteByCash = CurrentQuest.m_data.m_iCompleteByCash;
			m_viewConfirm = ViewTiny_Common.InstantiateIt();
			m_viewConfirm.m_lblContent.text = LocalizationFish.Get("_ConfirmPayWithJewel", m_iCompleteByCash);
			m_viewConfirm.ActHide = null;
			m_viewConfirm.ActJudge1 = delegate(ViewTiny_Common v, bool yes)
			{
				v.Hide();
				if (yes)
				{
					LockTime(0.5f);
					FishingReqEventReward fishingReqEventReward = new FishingReqEventReward();
					fishingReqEventReward.m_strEventID = strQuestId;
					fishingReqEventReward.m_iCashPrice = CurrentQuest.m_data.m_iCompleteByCash;
					if (m_eDescType == DescType.MainReview)
					{
						DataEyeSDK.Instance.OnEvent("主线任务—成功跳过", null);
						PhantomOfService.Instance.SendRequest(fishingReqEventReward, Delegate_ResQuestSkipCompleteForReview);
					}
					else
					{
						DataEyeSDK.Instance.OnEvent("主线任务—成功跳过", null);
						PhantomOfService.Instance.SendRequest(fishingReqEventReward, Delegate_ResQuestSkipCompleteForInGame);
					}
				}
				m_viewConfirm = null;
			};
			m_viewConfirm.Show();
		}
	}

	/// <summary>
	/// Saves the quest list popup's current mode and switches it to Complete; ResetSkipAfter
	/// restores the saved mode when this view hides.
	/// </summary>
	private void SetSkipState()
	{
		m_eOriginQuestMode = ViewTiny_Quest.Instance.GetPopupMode();
		if (DebugSwitch.QuestLog)
		{
			UnityEngine.Debug.Log("m_eOriginQuestMode : " + m_eOriginQuestMode);
		}
		if (m_eOriginQuestMode != QUEST_MODE.Complete)
		{
			ViewTiny_Quest.Instance.SetPopupMode(QUEST_MODE.Complete);
		}
		m_bSkipMode = true;
	}

	private void ResetSkipAfter()
	{
		ViewTiny_Quest.Instance.SetPopupMode(m_eOriginQuestMode);
		if (DebugSwitch.QuestLog)
		{
			UnityEngine.Debug.Log("reset m_eOriginQuestMode : " + ViewTiny_Quest.Instance.GetPopupMode());
		}
		m_bSkipMode = false;
	}

	/// <summary>
	/// Hides the view on both outcomes. On success it also removes the first complete-list entry,
	/// marks the quest "c", saves, and refreshes the in-game quest panel when a game scene is
	/// active.
	/// </summary>
	private void Delegate_ResQuestComplete(FishingResEventReward res)
	{
		m_bAlreadySendPacket = false;
		if (!CheckError(res))
		{
			if (DebugSwitch.QuestLog)
			{
				UnityEngine.Debug.Log(res + " Error->" + res.m_iReturnCode);
			}
			Hide();
			return;
		}
		if (DebugSwitch.QuestLog)
		{
			UnityEngine.Debug.Log("任务完成");
		}
		Hide();
		QuestInfo.Instance.RemoveComplete_First();
		CurrentQuest.m_param.m_strParam = "c";
		UserInfo.SaveNow();
		if (UISceneManager.IsInGame)
		{
			ViewInner_EquipQuest.Instance.RefreshQuest();
		}
	}

	/// <summary>
	/// On success it marks the quest "c", saves, enters skip mode and redraws the quest as a
	/// completed main quest. On failure the view stays open, after CheckError has shown its popup
	/// or saved.
	/// </summary>
	private void Delegate_ResQuestSkipCompleteForInGame(FishingResEventReward res)
	{
		if (CheckError(res))
		{
			if (DebugSwitch.QuestLog)
			{
				string m_strQuestID = CurrentQuest.m_param.m_strQuestID;
				UnityEngine.Debug.LogError("任务跳过完成(游戏中) :" + m_strQuestID + "/" + LocalizationFish.Get("_" + m_strQuestID));
			}
			CurrentQuest.m_param.m_strParam = "c";
			UserInfo.SaveNow();
			// Skip mode must be set before the redraw, because SetTailButton checks it first.
			SetSkipState();
			ShowCompleteMainQuest(CurrentQuest);
			StartCoroutine(PlayCompleteStamp());
			if (ViewInner_EquipQuest.Instance != null)
			{
				ViewInner_EquipQuest.Instance.RefreshQuest();
			}
			QuestInfo.Instance.UpdateQuestMark();
		}
	}

	/// <summary>
	/// On success it marks the quest "c", drops the first complete-list entry and reloads the map's
	/// running quest. That quest's param resets to "0" unless it is already "c". Progress then
	/// advances by one, and CurrentQuest is redrawn on its completion page with the stamp.
	/// </summary>
	private void Delegate_ResQuestSkipCompleteForReview(FishingResEventReward res)
	{
		m_bAlreadySendPacket = false;
		if (CheckError(res))
		{
			if (DebugSwitch.QuestLog)
			{
				string m_strQuestID = CurrentQuest.m_param.m_strQuestID;
				UnityEngine.Debug.LogError("任务跳过完成(Review) :" + m_strQuestID + "/" + LocalizationFish.Get("_" + m_strQuestID));
			}
			CurrentQuest.m_param.m_strParam = "c";
			UserInfo.SaveNow();
			if (UISceneManager.IsInGame)
			{
				ViewInner_EquipQuest.Instance.RefreshQuest();
			}
			QuestInfo.Instance.RemoveComplete_First();
			// The redraw below lands on the completion page of the skipped quest.
			m_bReviewCompleteDesc = true;
			QuestDataAndParam questRunning_MapId = QuestInfo.Instance.GetQuestRunning_MapId(m_strMapID);
			if (questRunning_MapId != null)
			{
				m_strCurrDoingQuestId = questRunning_MapId.m_param.m_strQuestID;
				if (questRunning_MapId.m_param.m_strParam != "c")
				{
					questRunning_MapId.m_param.m_strParam = "0";
				}
			}
			else
			{
				m_strCurrDoingQuestId = string.Empty;
			}
			m_iMapProgress++;
			StartCoroutine(PlayCompleteStamp());
			ShowMainQuestReview(CurrentQuest);
			QuestInfo.Instance.UpdateQuestMark();
		}
	}

	/// <summary>
	/// Layout modes; MainReview adds Prev/Next navigation and stamps every quest except the map's
	/// running one.
	/// </summary>
	private enum DescType
	{
		Main,
		Daily,
		MainReview
	}
}
