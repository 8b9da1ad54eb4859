/*
 * Popup that reveals a rod or reel bought from the shop or opened from a chest. It first animates
 * a roll through every rod option in GameData.ListRodOption, then settles on the item's actual
 * options parsed from m_rodoption. Callers set m_item_id, m_rodoption, m_ViewType and
 * m_delegateEvent before Start runs. Start builds the roll labels, fills the icon, stars, name,
 * duration and a damage comparison with the equipped item, then starts RunIt. RunIt locks input
 * while RandomAttr plays, then reveals the confirm button, enables close and calls
 * UserInfo.Refresh_ItemBuy; confirm or close report true or false through m_delegateEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ViewTiny_ShopBuyRodOption : IView_Tiny
{
	public ViewTiny_ShopBuyRodOption()
	{
	}

	public static ViewTiny_ShopBuyRodOption Instance
	{
		get
		{
			return IView_Tiny.InstantiateIt("ViewTiny_ShopBuyRodOption") as ViewTiny_ShopBuyRodOption;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		this.bDestroyOnClose = true;
		EventDelegate.Add(this.m_btnClose.onClick, delegate()
		{
			this.OnClose();
		});
		EventDelegate.Add(this.m_btnYes.onClick, delegate()
		{
			this.OnEnsure();
		});
	}

	/// <summary>
	/// Unity calls Reset in the editor, where it fills the serialized references from fixed child
	/// paths under "bg"; any renamed child breaks these lookups.
	/// </summary>
	protected override void Reset()
	{
		base.Reset();
		Transform transform = base.transform.FindChild("bg");
		this.m_lblEquipName = transform.FindChild("bg1/equipName").GetComponent<UILabel>();
		this.m_sprIcon = transform.FindChild("bg2/equipIcon").GetComponent<UISprite>();
		this.m_sprStarMarkArr = transform.FindChild("bg2/equipIcon/starMark").GetComponentsInChildren<UISprite>();
		this.m_sprStarBg = transform.FindChild("bg2/equipIcon/starBg").GetComponent<UISprite>();
		this.m_lblItemDesArr = transform.FindChild("bg2/Attrs").GetComponentsInChildren<UILabel>();
		this.m_lblItemCompareDesArr = transform.FindChild("bg2/AttrsCompare").GetComponentsInChildren<UILabel>();
		this.m_lblRodOptionArr = transform.FindChild("bg2/RodOptionAttr").GetComponentsInChildren<UILabel>();
		this.m_sprSplitLine = transform.FindChild("bg2/sprSplitLine").GetComponent<UISprite>();
		this.m_lblBuySuccessDes = transform.FindChild("bg2/lblBuySuccessDes").GetComponent<UILabel>();
		this.m_btnClose = transform.FindChild("bg1/btnClose").GetComponent<UIButton>();
		this.m_btnYes = transform.FindChild("bg3/btnYes").GetComponent<UIButton>();
	}

	private IEnumerator Start()
	{
		// The result widgets stay hidden and close stays disabled until RunIt finishes the
		// animation.
		this.m_sprSplitLine.gameObject.SetActive(false);
		this.m_lblBuySuccessDes.gameObject.SetActive(false);
		this.m_btnYes.gameObject.SetActive(false);
		this.m_btnClose.isEnabled = false;
		for (int j = 0; j < this.m_lblRodOptionArr.Length; j++)
		{
			// Each final label starts empty at y = 30; RandomAttr later tweens the labels that
			// were filled down to zero.
			this.m_lblRodOptionArr[j].transform.localPosition = new Vector3(0f, 30f, 0f);
			this.m_lblRodOptionArr[j].text = string.Empty;
		}
		this.m_listRollRodOption = new List<UILabel>();
		// Template cloned from the first label after it was emptied and parented under it; every
		// roll label becomes a child of that first label.
		UILabel lblRodOptionPrefab = UnityEngine.Object.Instantiate(this.m_lblRodOptionArr[0]) as UILabel;
		lblRodOptionPrefab.transform.parent = this.m_lblRodOptionArr[0].transform;
		lblRodOptionPrefab.transform.localPosition = this.m_lblRodOptionArr[0].transform.localPosition;
		lblRodOptionPrefab.transform.localScale = Vector3.one;
		foreach (RodOptionData item in GameData.ListRodOption)
		{
			GameObject go = UnityEngine.Object.Instantiate(lblRodOptionPrefab.gameObject) as GameObject;
			go.transform.parent = lblRodOptionPrefab.transform.parent;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			UILabel label = go.GetComponent<UILabel>();
			// The name is the template name plus the zero-padded order, e.g. order 7 gives the
			// suffix "_007".
			label.name = string.Format("{0}_{1:000}", lblRodOptionPrefab.name, item.m_iOrder);
			// Each roll entry is displayed at upgrade level 1.
			RodOptionValue data = new RodOptionValue
			{
				key = item.m_strKey,
				upgrade = 1,
				order = item.m_iOrder
			};
			label.SetText(GameData.LocalizationRodOptionNameValue(data), false);
			this.m_listRollRodOption.Add(label);
		}
		// One frame passes between building the roll labels and reading the item data.
		yield return null;
		bool isRod = GameData.IsRod(this.m_item_id);
		bool isReel = GameData.IsReel(this.m_item_id);
		ItemRodData itemNowRod = null;
		ItemReelData itemNowReel = null;
		string iconName = string.Empty;
		int iMaxDuration = 0;
		int grade = 0;
		// If the id is neither a rod nor a reel, the icon stays empty and the grade and duration
		// stay 0.
		if (isRod)
		{
			itemNowRod = GameData.GetItemRod(this.m_item_id);
			iconName = itemNowRod.m_strIcon;
			grade = itemNowRod.m_iGrade;
			iMaxDuration = itemNowRod.m_iMaxDuration;
		}
		else if (isReel)
		{
			itemNowReel = GameData.GetItemReel(this.m_item_id);
			iconName = itemNowReel.m_strIcon;
			grade = itemNowReel.m_iGrade;
			iMaxDuration = itemNowReel.m_iMaxDuration;
		}
		this.m_listRodOption = GameData.ParsingRodOption(this.m_rodoption);
		// Parsed options fill the final labels in order, so m_lblRodOptionArr needs at least as
		// many labels as there are options.
		for (int k = 0; k < this.m_listRodOption.Count; k++)
		{
			if (k < this.m_listRodOption.Count)
			{
				this.m_lblRodOptionArr[k].text = '·' + " " + GameData.LocalizationRodOptionNameValue(this.m_listRodOption[k]);
			}
		}
		string attrText = string.Empty;
		if (isRod)
		{
			attrText = GameData.GetRodAttr1(this.m_item_id, 0);
			this.m_lblItemDesArr[1].text = attrText;
		}
		else if (isReel)
		{
			attrText = GameData.GetReelAttr1(this.m_item_id, 0);
			this.m_lblItemDesArr[1].text = attrText;
		}
		this.m_sprIcon.spriteName = iconName;
		this.m_sprStarBg.color = ShopInfo.GetGradeOutlineColor(grade);
		for (int l = 0; l < this.m_sprStarMarkArr.Length; l++)
		{
			// Grade 2 shows stars 0 and 1 and hides the rest.
			if (l >= grade)
			{
				this.m_sprStarMarkArr[l].gameObject.SetActive(false);
			}
			else
			{
				this.m_sprStarMarkArr[l].gameObject.SetActive(true);
			}
		}
		this.m_lblEquipName.text = GameData.LocalizationRodFullName(this.m_item_id, 0, this.m_rodoption);
		// The same max duration fills both format arguments.
		this.m_lblItemDesArr[0].text = LocalizationFish.Get("_Shop_Duration_Rod", new object[]
		{
			iMaxDuration,
			iMaxDuration
		});
		if (isRod)
		{
			// Compares the new item at upgrade 0 with the equipped one at its current upgrade. For
			// example, 120 against 100 gives "+20" behind the gain color tag, 85 against 100 gives
			// "-15" behind the loss tag, and a zero difference leaves the label empty.
			FishingItem itemCurrRod = UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nRodUID);
			EquipAbilityInfo infoOfCurr = new EquipAbilityInfo();
			EquipAbilityInfo infoOfNow = new EquipAbilityInfo();
			string rodDamageDis = string.Empty;
			infoOfCurr.SetRod(EquipInfo.currentRod, itemCurrRod.m_strAttr, itemCurrRod.m_iUpgrade);
			infoOfNow.SetRod(itemNowRod, this.m_rodoption, 0);
			int damageDis = infoOfNow.BaseRodDamage - infoOfCurr.BaseRodDamage;
			if (damageDis > 0)
			{
				rodDamageDis = string.Format("[68fe3f]+{0}", damageDis);
			}
			else if (damageDis < 0)
			{
				rodDamageDis = string.Format("[fc1919]{0}", damageDis);
			}
			this.m_lblItemCompareDesArr[0].text = rodDamageDis;
		}
		else if (isReel)
		{
			FishingItem itemCurrReel = UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nReelUID);
			EquipAbilityInfo infoCurr = new EquipAbilityInfo();
			EquipAbilityInfo infoNow = new EquipAbilityInfo();
			string realDamageDis = string.Empty;
			string realTensionDis = string.Empty;
			infoCurr.SetReel(EquipInfo.currentReel, itemCurrReel.m_strAttr, itemCurrReel.m_iUpgrade);
			infoNow.SetReel(itemNowReel, this.m_rodoption, 0);
			// Reels are compared on BaseRodDamage as well; no tension difference is ever written.
			int damageDis = infoNow.BaseRodDamage - infoCurr.BaseRodDamage;
			if (damageDis > 0)
			{
				realDamageDis = string.Format("[68fe3f]+{0}", damageDis);
			}
			else if (damageDis < 0)
			{
				realDamageDis = string.Format("[fc1919]{0}", damageDis);
			}
			this.m_lblItemCompareDesArr[0].text = realDamageDis;
		}
		// Shop and ShopTutorial get the same texts, and Chest gets its own confirm text and
		// description.
		if (this.m_ViewType == ViewTiny_ShopBuyRodOption.ViewType.Shop)
		{
			this.m_btnYes.Text.SetText("_Shop_Equip", true);
			this.m_lblBuySuccessDes.SetText("_RodOption_Buy_Desc", true);
		}
		else if (this.m_ViewType == ViewTiny_ShopBuyRodOption.ViewType.ShopTutorial)
		{
			this.m_btnYes.Text.SetText("_Shop_Equip", true);
			this.m_lblBuySuccessDes.SetText("_RodOption_Buy_Desc", true);
		}
		else if (this.m_ViewType == ViewTiny_ShopBuyRodOption.ViewType.Chest)
		{
			this.m_btnYes.Text.SetText("_Confirm", true);
			this.m_lblBuySuccessDes.SetText("_RodOption_Chest_Desc", true);
		}
		else
		{
			this.m_btnYes.Text.SetText("_Confirm", true);
			this.m_lblBuySuccessDes.text = string.Empty;
		}
		this.SetQuestMark();
		// After 0.2 s, each final label's parent panel is set one depth above this view's panel,
		// so the options draw over it.
		yield return new WaitForSeconds(0.2f);
		for (int i = 0; i < this.m_lblRodOptionArr.Length; i++)
		{
			this.m_lblRodOptionArr[i].parent.GetComponent<UIPanel>().depth = this.GetPanel().depth + 1;
		}
		yield return null;
		base.StartCoroutine(this.RunIt());
		yield break;
	}

	private IEnumerator RunIt()
	{
		// Input stays locked for the whole roll animation.
		ViewMask.Instance.Lock(true);
		yield return base.StartCoroutine(this.RandomAttr());
		this.m_sprSplitLine.gameObject.SetActive(true);
		this.m_lblBuySuccessDes.gameObject.SetActive(true);
		this.m_btnYes.gameObject.SetActive(true);
		ViewMask.Instance.Lock(false);
		this.m_btnClose.isEnabled = true;
		// Called only once the animation is over, with the revealed item's id.
		UserInfo.Instance.Refresh_ItemBuy(this.m_item_id);
		yield break;
	}

	private IEnumerator RandomAttr()
	{
		// Roll labels move in a random order, each tween slightly longer than the last. With 10
		// options, addRatio is 0.018, so durations run 0.118 to 0.28 s, and each step waits 35% of
		// its duration before the next.
		int[] randomSortArr = this.GetRandomSortArr(this.m_listRollRodOption.Count);
		float tLifeTime = 0.1f;
		float addRatio = 0.18f / (float)this.m_listRollRodOption.Count;
		for (int i = 0; i < this.m_listRollRodOption.Count; i++)
		{
			tLifeTime += addRatio;
			yield return null;
			int rkey = randomSortArr[i];
			// The roll stops at the first label whose text is empty.
			if (this.m_listRollRodOption[rkey].text == string.Empty)
			{
				break;
			}
			TweenPosition.Begin(this.m_listRollRodOption[rkey].gameObject, tLifeTime, new Vector3(0f, -60f, 0f));
			yield return new WaitForSeconds(tLifeTime * 0.35f);
			SoundManager.Instance.PlayUISound(UI_SOUND.RandomAttr);
		}
		yield return null;
		// Second phase: the real options drop from y = 30 to 0 one by one, with 0.5 s tweens
		// started 0.3 s apart, stopping at the first empty label.
		for (int i2 = 0; i2 < this.m_lblRodOptionArr.Length; i2++)
		{
			if (this.m_lblRodOptionArr[i2].text == string.Empty)
			{
				break;
			}
			TweenPosition.Begin(this.m_lblRodOptionArr[i2].gameObject, 0.5f, Vector3.zero);
			yield return new WaitForSeconds(0.3f);
			SoundManager.Instance.PlayUISound(UI_SOUND.RandomAttr);
		}
		yield break;
	}

	/// <summary>
	/// Builds a random permutation of 0..length-1 by rejection. A drawn index that is already used
	/// makes j-- retry the same slot. For length 3, draws 2, 2, 0, 1 give [2, 0, 1]; length 0
	/// returns an empty array.
	/// </summary>
	private int[] GetRandomSortArr(int length)
	{
		bool[] used = new bool[length];
		for (int i = 0; i < length; i++)
		{
			used[i] = false;
		}
		int[] sortArr = new int[length];
		for (int j = 0; j < length; j++)
		{
			int idx = UnityEngine.Random.Range(0, length);
			if (!used[idx])
			{
				sortArr[j] = idx;
				used[idx] = true;
			}
			else
			{
				j--;
			}
		}
		return sortArr;
	}

	public void Show()
	{
		base.In();
	}

	private void OnEnsure()
	{
		if (DebugSwitch.bOn)
		{
			UnityEngine.Debug.Log("OnYes");
		}
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
		// Reports confirmation before the one-frame-delayed close. Achievement progress is updated
		// for shop views only, not Chest.
		this.m_delegateEvent(true);
		base.StartCoroutine(this.HideAfter());
		if (this.m_ViewType != ViewTiny_ShopBuyRodOption.ViewType.Chest)
		{
			AchievementInfo.UpdateAchievementItem(this.m_item_id);
		}
	}

	private void OnClose()
	{
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
		// During an in-game lesson, close only plays the cancel sound and does nothing else.
		if (UserInfo.eCurrLesson_InGame != UserInfo.LessonInGame.LessonEnd)
		{
			return;
		}
		if (DebugSwitch.bOn)
		{
			UnityEngine.Debug.Log("OnClose");
		}
		// Close is refused until RunIt has enabled the button at the end of the animation.
		if (!this.m_btnClose.isEnabled)
		{
			if (DebugSwitch.bOn)
			{
				UnityEngine.Debug.Log("ViewTiny_ShopBuyRodOption OnClose: skip, close button layer=" + this.m_btnClose.gameObject.layer);
			}
			return;
		}
		this.m_delegateEvent(false);
		base.StartCoroutine(this.HideAfter());
	}

	private IEnumerator HideAfter()
	{
		yield return null;
		base.Out();
		yield break;
	}

	/// <summary>
	/// Escape follows the same lesson and enabled-button rules as the close button.
	/// </summary>
	public override void OnTinyEscape()
	{
		this.OnClose();
	}

	private void SetQuestMark()
	{
		if (this.m_objQuestMark != null)
		{
			UnityEngine.Object.DestroyImmediate(this.m_objQuestMark);
		}
		List<QuestDataAndParam> questList_Running = QuestInfo.Instance.GetQuestList_Running();
		bool hasQuest = false;
		foreach (QuestDataAndParam questDataAndParam in questList_Running)
		{
			// A mark goes on the confirm button when a running quest has category "equip",
			// condition "equipit" and a target equal to this item id, ignoring case.
			if (questDataAndParam.m_data.m_strCategory == "equip" && questDataAndParam.m_data.m_strPerformCondition == "equipit" && string.Compare(this.m_item_id, questDataAndParam.m_data.m_strPerformTarget, true) == 0)
			{
				hasQuest = true;
				break;
			}
		}
		if (hasQuest)
		{
			this.m_objQuestMark = UnityUtil.LoadQuestMark(this.m_btnYes.transform, new Vector3(0f, 34f, 0f));
		}
	}

	private static ViewTiny_ShopBuyRodOption.DelegateEvent m_npcDialogUIF;

	private TimeAnimation m_aniBlack;

	public UILabel[] m_lblRodOptionArr;

	public UIButton m_btnClose;

	public UIButton m_btnYes;

	/// <summary>
	/// Invoked with true on confirm and false on close.
	/// </summary>
	public ViewTiny_ShopBuyRodOption.DelegateEvent m_delegateEvent;

	private float m_fRodOptionTxtSize;

	private GameObject m_goIcon;

	public int m_iMaker;

	public UISprite[] m_sprStarMarkArr;

	public UISprite m_sprIcon;

	public UISprite m_sprStarBg;

	public UILabel m_lblEquipName;

	public UILabel[] m_lblItemDesArr;

	public UILabel[] m_lblItemCompareDesArr;

	/// <summary>
	/// Read by Start to pick the rod or reel data and the quest match.
	/// </summary>
	public string m_item_id;

	/// <summary>
	/// Option string parsed for the final labels and used in the full name and the ability
	/// comparison.
	/// </summary>
	public string m_rodoption;

	private List<RodOptionValue> m_listRodOption;

	private List<UILabel> m_listRollRodOption;

	private GameObject m_objQuestMark;

	private bool m_skip;

	public UISprite m_sprSplitLine;

	public UILabel m_lblBuySuccessDes;

	/// <summary>
	/// Selects the confirm text and description, and whether confirm updates achievements.
	/// </summary>
	public ViewTiny_ShopBuyRodOption.ViewType m_ViewType;

	private Transform m_tmBtnShopEntryOrigParent;

	private GameObject m_goNilMask;

	public enum ViewType
	{
		Shop,
		ShopTutorial,
		Chest
	}

	public delegate void DelegateEvent(bool yes);
}
