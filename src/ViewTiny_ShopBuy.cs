/*
 * Purchase confirmation popup. Callers create it with Instantiate, fill it through write-only
 * properties (grade stars, icon, count, title, text, prices, normal button) and receive the
 * pressed button through ActJudge. Awake clears the labels and hides all three action buttons;
 * setting GoldPrice, CashPrice or ButtonNormal is what reveals each one, and BtnGroupType
 * positions the price buttons. The popup does not close itself on a choice: the ActJudge handler
 * decides, and Hide closes it a frame later and then calls ActHide.
 */
using System;
using System.Collections;
using UnityEngine;

public class ViewTiny_ShopBuy : IView_Tiny
{
	public enum BtnTypeWithGroup
	{
		OnlyGold,
		OnlyCash,
		Between
	}

	public enum ButtonType
	{
		UseCash,
		UseGold,
		Normal,
		Close
	}

	public delegate void DelegateHide(ViewTiny_ShopBuy popup);

	public delegate void DelegateJudge(ViewTiny_ShopBuy.ButtonType b);

	public ViewTiny_ShopBuy()
	{
	}

	/// <summary>
	/// Both delegates default to empty handlers, so they can be invoked before a caller assigns
	/// them.
	/// </summary>
	public ViewTiny_ShopBuy.DelegateHide ActHide = delegate(ViewTiny_ShopBuy popup)
	{
	};

	public ViewTiny_ShopBuy.DelegateJudge ActJudge = delegate(ViewTiny_ShopBuy.ButtonType b)
	{
	};

	protected override void Awake()
	{
		base.Awake();
		this.bDestroyOnClose = true;
		this.m_textContents.text = string.Empty;
		this.m_lblCount.text = string.Empty;
		this.m_btnBuyCash.gameObject.SetActive(false);
		this.m_btnBuyGold.gameObject.SetActive(false);
		this.m_btnNormal.gameObject.SetActive(false);
		EventDelegate.Add(this.m_btnBuyCash.onClick, delegate()
		{
			this.OnBuyCash();
		});
		EventDelegate.Add(this.m_btnBuyGold.onClick, delegate()
		{
			this.OnBuyGold();
		});
		EventDelegate.Add(this.m_btnClose.onClick, delegate()
		{
			this.OnClose();
		});
		EventDelegate.Add(this.m_btnNormal.onClick, delegate()
		{
			this.OnNormal();
		});
	}

	public int Grade
	{
		get
		{
			return this.m_iGrade;
		}
		set
		{
			this.m_iGrade = value;
			this.m_sprStarBg.color = ShopInfo.GetGradeOutlineColor(value);
			// Star i is shown when grade > i: with grade 3 and five stars, stars 0–2 are active
			// and stars 3–4 are hidden.
			for (int i = 0; i < this.m_arrGoStar.Length; i++)
			{
				this.m_arrGoStar[i].SetActive(this.m_iGrade > i);
			}
		}
	}

	public string Icon
	{
		set
		{
			this.m_sprIcon.spriteName = value;
		}
	}

	public string ItemCount
	{
		set
		{
			this.m_lblCount.text = value;
		}
	}

	public string TitleName
	{
		set
		{
			this.m_textTitle.SetText(value, true);
		}
	}

	public string ContentsText
	{
		set
		{
			this.m_textContents.SetText(value, false);
		}
	}

	public int GoldPrice
	{
		set
		{
			// Setting a price is what makes its button visible; it stays hidden if the price is
			// never set.
			this.m_btnBuyGold.gameObject.SetActive(true);
			this.m_lblGoldPrice.color = ShopInfo.colorGold_TopBar;
			// The n0 format adds group separators and no decimals, e.g. 12345 becomes "12,345"
			// under an English culture.
			this.m_lblGoldPrice.text = string.Format("{0:n0}", value);
		}
	}

	public int CashPrice
	{
		set
		{
			this.m_btnBuyCash.gameObject.SetActive(true);
			this.m_lblCashPrice.color = ShopInfo.colorGold_TopBar;
			this.m_lblCashPrice.text = string.Format("{0:n0}", value);
		}
	}

	public string ButtonNormal
	{
		set
		{
			this.m_btnNormal.gameObject.SetActive(true);
			this.m_btnNormal.Text.SetText(value, true);
		}
	}

	/// <summary>
	/// OnlyGold and OnlyCash centre the single button, while Between puts gold at x = +110 and cash
	/// at x = -110. This sets position only, never visibility.
	/// </summary>
	public void BtnGroupType(ViewTiny_ShopBuy.BtnTypeWithGroup group)
	{
		switch (group)
		{
		case ViewTiny_ShopBuy.BtnTypeWithGroup.OnlyGold:
			this.m_btnBuyGold.transform.localPosition = Vector3.zero;
			break;
		case ViewTiny_ShopBuy.BtnTypeWithGroup.OnlyCash:
			this.m_btnBuyCash.transform.localPosition = Vector3.zero;
			break;
		case ViewTiny_ShopBuy.BtnTypeWithGroup.Between:
			this.m_btnBuyGold.transform.localPosition = new Vector3(110f, 0f, 0f);
			this.m_btnBuyCash.transform.localPosition = new Vector3(-110f, 0f, 0f);
			break;
		}
	}

	public bool QuestMark
	{
		set
		{
			// Setting false does nothing, so an existing mark stays.
			if (value)
			{
				this.SetQuestMark();
			}
		}
	}

	public override void OnTinyEscape()
	{
		this.Hide();
	}

	private void SetQuestMark()
	{
		// The previous mark is destroyed first, so repeated sets never stack marks on the button.
		if (this.m_objQuestMark != null)
		{
			UnityEngine.Object.DestroyImmediate(this.m_objQuestMark);
		}
		this.m_objQuestMark = UnityUtil.LoadQuestMark(this.m_btnNormal.transform, new Vector3(0f, 2.5f, -1f));
	}

	public void InitTutArrow(Transform tmArrow)
	{
	}

	private void OnClose()
	{
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
		this.ActJudge(ViewTiny_ShopBuy.ButtonType.Close);
	}

	private void OnNormal()
	{
		// Each purchase choice locks input for 0.3 s and waits, unlike OnClose.
		ViewMask.Instance.LockSecondAndWaiting(0.3f);
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
		this.ActJudge(ViewTiny_ShopBuy.ButtonType.Normal);
	}

	private void OnBuyGold()
	{
		ViewMask.Instance.LockSecondAndWaiting(0.3f);
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
		this.ActJudge(ViewTiny_ShopBuy.ButtonType.UseGold);
	}

	private void OnBuyCash()
	{
		ViewMask.Instance.LockSecondAndWaiting(0.3f);
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
		this.ActJudge(ViewTiny_ShopBuy.ButtonType.UseCash);
	}

	public void Show()
	{
		// After TryShow the flag is true, so the bring-in refresh is skipped; a direct Show
		// schedules UserInfo.Refresh_ItemBuy for when the popup has come in.
		if (!this._bNotQuest)
		{
			this.SetOnceAct_BringIn(delegate()
			{
				UserInfo.Instance.Refresh_ItemBuy(string.Empty);
			});
		}
		// Cleared on every Show, so the skip applies to one showing only.
		this._bNotQuest = false;
		base.In(0.25f);
	}

	public void TryShow()
	{
		// Marks the next Show as queued through PopupPriorityManager rather than called directly.
		this._bNotQuest = true;
		PopupPriorityManager.ShowRequest(this);
	}

	public void Hide()
	{
		// Both branches start the same coroutine.
		if (UISceneManager.IsInGame && UserInfo.LessonEnd)
		{
			base.StartCoroutine(this.HideAfter());
		}
		else
		{
			base.StartCoroutine(this.HideAfter());
		}
	}

	private IEnumerator HideAfter()
	{
		// Waits one frame, then closes the view and reports the hide to ActHide with this popup.
		yield return null;
		base.Out();
		if (this.ActHide != null)
		{
			this.ActHide(this);
		}
		yield break;
	}

	public static ViewTiny_ShopBuy Instantiate()
	{
		return IView_Tiny.InstantiateIt("ViewTiny_ShopBuy") as ViewTiny_ShopBuy;
	}

	public UILabel m_textTitle;

	public UISprite m_sprIcon;

	public UISprite m_sprStarBg;

	public UILabel m_lblCount;

	public UILabel m_textContents;

	public UIButton m_btnClose;

	public UIButton m_btnBuyGold;

	public UILabel m_lblGoldPrice;

	public UIButton m_btnBuyCash;

	public UILabel m_lblCashPrice;

	public UIButton m_btnNormal;

	public GameObject[] m_arrGoStar;

	private int m_iGrade;

	private GameObject m_objQuestMark;

	/// <summary>
	/// True from TryShow until the next Show.
	/// </summary>
	private bool _bNotQuest;
}
