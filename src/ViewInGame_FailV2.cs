/*
 * Runs the popup shown after a landing fails. GoOn hides it and registers OnReverse as its dismiss
 * action, then shows one of three things: a one-off boss tutorial, a fail chest, or the popup
 * itself through _RunForward. _RunForward builds an animated copy of the lost fish, fills in its
 * stars, name and length, picks a line-break hint for the first of three description pages, and
 * calls In under a locked input mask. Quit and Again both leave through Out after setting
 * m_bReverseIsQuit. _Reverse reads that flag and sends fishing to Ready, or charges the retry
 * jewels and sends it to Retry. The shop button snapshots the equipped gear UIDs and reloads gear
 * on return only if one changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ViewInGame_FailV2 : IView_Tiny
{
    /// <summary>
    /// Page count for the description pager; OnPageDescChange clamps the index to 0..2 to match it.
    /// </summary>
    private const int DESC_COUNT = 3;
    public Action ActQuit;
    public Action ActGoShop;
    public Action ActAgain;
    public Action ActIn_Once;
    public OnclickEnhance m_evtPageLeft;
    public OnclickEnhance m_evtPageRight;
    public UILabel m_lblPageNum;
    public UILabel m_lblDesc;
    private string[] m_arrStrDesc;
    private int m_iDescIdx;
    public UIButton m_btnQuit;
    public UIButton m_btnGoShop;
    public UIButton m_btnAgain;
    public UILabel m_lblRetryCost;
    /// <summary>
    /// Jewel cost of a retry, set by _ReadyToRun from the current map's entry for the target fish.
    /// _Again compares it with cash and _Reverse deducts it.
    /// </summary>
    private int m_RetryJewel;
    private Shader m_shaderMobile;
    private bool bEventBinding;
    /// <summary>
    /// Equipment UIDs captured when the shop opens, compared on shop hide to decide whether gear
    /// must be reloaded.
    /// </summary>
    private long m_nOldRodUID;
    private long m_nOldReelUID;
    private long m_nOldLureUID;
    private long m_nOldLineUID;
    private InGameProc m_InGameProc;
    private GameObject m_goFish;
    private ParticleSystem m_particleBubble;
    public Transform m_tmParentFish;
    public GameObject[] m_arrGoStar;
    public UILabel m_lblFishName;
    public UILabel m_lblFishLength;
    private float tempOn;
    public TargetFishInfo.LineBreakReason m_eLineBreakReason;
    /// <summary>
    /// True when the fail chest was shown first, which shortens the delay in _RunForward from 1.35
    /// to 0.45 seconds.
    /// </summary>
    private bool m_bFromGift;
    public bool GoShopOrBag = true;
    /// <summary>
    /// Chooses the outcome in _Reverse: true returns to Ready, false charges the retry cost and
    /// goes to Retry.
    /// </summary>
    private bool m_bReverseIsQuit = true;
    /// <summary>
    /// Flips on each qualifying failure, so the fail chest appears on every second one: it is shown
    /// while true, and the flag is reset to true the time it is skipped.
    /// </summary>
    private bool isShowChest = true;
    private List<string> m_listDescTag = new List<string>();

	protected override void Awake()
	{
		base.Awake();
		this.m_shaderMobile = Shader.Find("Mobile/Diffuse");
		// Slot 0 stays empty here; _RunForward fills it each time with the hint for the latest
		// line break.
		this.m_arrStrDesc = new string[DESC_COUNT];
		this.m_arrStrDesc[1] = LocalizationFish.Get("_LandingFail_Retry_01", new object[0]);
		this.m_arrStrDesc[2] = LocalizationFish.Get("_LandingFail_Retry_02", new object[0]);
		// Left moves to the previous page and right to the next.
		this.m_evtPageLeft.onClick = delegate(GameObject go)
		{
			this.OnPageDescChange(true);
		};
		this.m_evtPageRight.onClick = delegate(GameObject go)
		{
			this.OnPageDescChange(false);
		};
		EventDelegate.Add(this.m_btnQuit.onClick, delegate
		{
			this._Quit();
		});
		EventDelegate.Add(this.m_btnGoShop.onClick, delegate
		{
			this._GoShop();
		});
		EventDelegate.Add(this.m_btnAgain.onClick, delegate
		{
			this._Again();
		});
	}

	private void OnReverse()
	{
	    PreStart.GoCoroutine(this._Reverse());
	}
	private System.Collections.IEnumerator _Reverse() {
		// Forces a collection and waits until UnloadUnusedAssets reports full progress, then a
		// further 0.15 seconds, before the fishing state changes.
		System.GC.Collect();
		AsyncOperation async = Resources.UnloadUnusedAssets();
        while (async.progress < 1f) {
            yield return null;
        }
		yield return new WaitForSeconds(0.15f);
		if (this.m_bReverseIsQuit) {
			Singleton<LocalMsg>.Instance.ClearQuestTargetRatio();
			Singleton<InGameProc>.Instance.ChangeFishingState(FISHING_STATE.Ready);
		}
		else {
			// Retry path: the jewel cost is applied as a negative cash change; _Again already
			// checked that cash covers it.
			Singleton<MsgManager>.Instance.AddCash("再次挑战", -1 * this.m_RetryJewel);
			Singleton<InGameProc>.Instance.ChangeFishingState(FISHING_STATE.Retry);
		}
		// The fish copy and bubble belong only to this popup, so they are removed before the view
		// is hidden.
		if (this.m_goFish != null) {
			UnityEngine.Object.DestroyImmediate(this.m_goFish);
			this.m_goFish = null;
		}
		if (this.m_particleBubble != null) {
			this.m_particleBubble.gameObject.SetActive(false);
		}
		this.mGo.SetActive(false);
	}
	public override void OnTinyEscape() {
		this._Quit();
	}
	public void GoOn() {
		// Registered before any branch returns, so each path below leaves OnReverse as the dismiss
		// action.
		this.SetOnceAct_DisMissAfter(delegate {
			this.OnReverse();
		});
		this.mGo.SetActive(false);
		this.m_bFromGift = false;
		// First-time boss tutorial, taken only when no BossFail first-enter record exists, the
		// failed fish is Fish_01_01_07 and quest Q01010_05 is running on the current map. Closing
		// the dialog starts _ExperienceQuit instead of the popup.
		if (UserInfo.GetFirstEnter("BossFail") == null && TargetFishInfo.currentFish.m_strID == "Fish_01_01_07") {
			QuestDataAndParam questRunning_MapId = QuestInfo.Instance.GetQuestRunning_MapId(MapInfo.currentMap.m_strID);
			if (questRunning_MapId != null && questRunning_MapId.m_data.m_strID == "Q01010_05") {
				NpcDialogUISytle baseUISytle = new NpcDialogUISytle(Dialog_Style.Full, Dialog_InputType.BlackScreen, Dialog_ContentPlace.Right, Dialog_NpcType.WaterMan, 0.5f);
				View_DialogCtrl dialogCtrl = View_DialogCtrl.Instance;
				dialogCtrl.ShowDialog_Custom("_Intro_BossFail", baseUISytle);
				dialogCtrl.ActHide = delegate {
					PreStart.GoCoroutine(this._ExperienceQuit());
				};
				return;
			}
		}
		// Once the chest conditions are met, calls alternate. The first shows ViewTiny_FailChest
		// and defers _RunForward to its answer, yes or no alike; the next skips the chest and
		// resets isShowChest.
		if (Singleton<SinglePay>.Instance.OnlinePayType != PayType_Online.mi && UserInfo.Data.m_iLevel > 2 && UserInfo.Instance.CheckFailChest()) {
			if (this.isShowChest) {
				this.isShowChest = false;
				ViewTiny_FailChest failChest = ViewTiny_FailChest.Instance;
				failChest.ActJudge = new Action<bool>((bool yes) => {
				    PreStart.GoCoroutine(this._RunForward());
				});
				failChest.In();
				this.m_bFromGift = true;
				return;
			}
			this.isShowChest = true;
		}
		PreStart.GoCoroutine(this._RunForward());
	}
	private System.Collections.IEnumerator _ExperienceQuit() {
		// Recording BossFail first keeps the tutorial branch in GoOn from running again.
		UserInfo.Instance.AppendFirstEnter("BossFail");
		FishingItem fishingItem = new FishingItem();
		fishingItem.m_strItemID = "Rod_0012_01";
		fishingItem.m_strAttr = GameData.GetRandomRodOption(4);
		fishingItem.m_iCount = 15;
		// Random.Range with int bounds excludes the upper one, so the upgrade is 1 to 5.
		fishingItem.m_iUpgrade = UnityEngine.Random.Range(1, 6);
		UserInfo.Instance.AddItem_Enhance(fishingItem);
		// Single-frame yields separate adding, equipping and reloading the new rod.
		yield return null;
		UserInfo.Instance.Equip(fishingItem.m_nItemUID);
		yield return null;
		this.m_InGameProc = Singleton<InGameProc>.Instance;
		this.m_InGameProc.LoadRod();
		this.m_InGameProc.LoadReel();
		this.m_InGameProc.LoadLure();
		this.m_InGameProc.ChangeFishLine();
		EquipUtil.SetEquipInfo();
		UserInfo.SaveNow();
		yield return new WaitForSeconds(0.2f);
		// Goes straight to Retry without the jewel deduction done in _Reverse.
		Singleton<InGameProc>.Instance.ChangeFishingState(FISHING_STATE.Retry);
	}
	private void _Quit() {
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
		if (this.ActQuit != null) {
			this.ActQuit();
		}
		// Set after ActQuit runs and before Out, so _Reverse takes the quit outcome.
		this.m_bReverseIsQuit = true;
		base.CancelInvoke("ratotionQuestionMark");
		base.Out();
	}
	private void _GoShop() {
		// Snapshot of all four equipped UIDs; the hide callback reloads gear only if any of them
		// differs.
		this.m_nOldRodUID = UserInfo.Data.m_equipment.m_nRodUID;
		this.m_nOldReelUID = UserInfo.Data.m_equipment.m_nReelUID;
		this.m_nOldLureUID = UserInfo.Data.m_equipment.m_nLureUID;
		this.m_nOldLineUID = UserInfo.Data.m_equipment.m_nLineUID;
		this.m_InGameProc = Singleton<InGameProc>.Instance;
		if (this.ActGoShop != null) {
			this.ActGoShop();
		}
		if (this.m_goFish != null) {
			this.m_goFish.SetActive(false);
		}
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnGoShop);
		ShopInfo.Instance.m_delegateHide = delegate {
			if (this.m_goFish != null) {
				this.m_goFish.SetActive(true);
			}
			if (this.m_nOldRodUID != UserInfo.Data.m_equipment.m_nRodUID || this.m_nOldReelUID != UserInfo.Data.m_equipment.m_nReelUID || this.m_nOldLureUID != UserInfo.Data.m_equipment.m_nLureUID || this.m_nOldLineUID != UserInfo.Data.m_equipment.m_nLineUID) {
				this.m_InGameProc.LoadRod();
				this.m_InGameProc.LoadReel();
				this.m_InGameProc.LoadLure();
				this.m_InGameProc.ChangeFishLine();
				EquipUtil.SetEquipInfo();
				UserInfo.SaveNow();
			}
		};
		// When GoShopOrBag is false, the player's own items open once, then the flag resets so
		// later visits go to the shop.
		if (this.GoShopOrBag) {
			ShopInfo.Instance.ShowGotoInShop(-9999L, BagViewItemType.Rod);
		}
		else {
			ShopInfo.Instance.ShowGotoInMy(-9999L, BagViewItemType.Rod);
			this.GoShopOrBag = true;
		}
	}
	private void _Again() {
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
		if (this.ActAgain != null) {
			this.ActAgain();
		}
		// Without enough cash the popup stays open and a not-enough-jewel notice is shown instead.
		if (UserInfo.Data.m_iCash >= this.m_RetryJewel) {
			this.m_bReverseIsQuit = false;
			base.Out();
		}
		else {
			ViewTiny_Common.FastType_NotEnoughJewel();
		}
	}
	private void OnPageDescChange(bool isLeft) {
		// Right adds 1 and left subtracts 1, then the index is clamped to 0..2. For example, index
		// 2 plus right stays 2 and shows 3/3, and index 0 plus left stays 0 and shows 1/3.
		this.m_iDescIdx += ((!isLeft) ? 1 : -1);
		this.m_iDescIdx = ((this.m_iDescIdx <= 2) ? this.m_iDescIdx : 2);
		this.m_iDescIdx = ((this.m_iDescIdx >= 0) ? this.m_iDescIdx : 0);
		this.m_lblDesc.text = this.m_arrStrDesc[this.m_iDescIdx];
		this.m_lblPageNum.text = string.Format("{0}/{1}", this.m_iDescIdx + 1, DESC_COUNT);
		this.m_lblDesc.text = this.m_arrStrDesc[this.m_iDescIdx];
	}
	private void _ReadyToRun() {
		this.mGo.SetActive(true);
		this.mTm.localPosition = new Vector3(3000f, 0f, 0f);
		// Defaults to 1 jewel when the current map lists no entry for the target fish; the first
		// matching entry wins.
		this.m_RetryJewel = 1;
		foreach (MapFishData fishData in MapInfo.currentMap.m_fishes) {
			if (fishData.m_strFishID == TargetFishInfo.currentFish.m_strID) {
				this.m_RetryJewel = fishData.m_iRetryCashPrice;
				break;
			}
		}
		this.m_lblRetryCost.text = this.m_RetryJewel.ToString();
		// Any earlier copy is destroyed, so only one fish copy sits under m_tmParentFish.
		if (this.m_goFish != null) {
			UnityEngine.Object.DestroyImmediate(this.m_goFish);
			this.m_goFish = null;
		}
		this.m_goFish = (UnityEngine.Object.Instantiate(Singleton<InGameProc>.Instance.m_objFish) as GameObject);
		this.m_goFish.name = "FishView";
		Transform tmFish = this.m_goFish.transform;
		tmFish.parent = this.m_tmParentFish;
		tmFish.localScale = new Vector3(320f, 320f, 320f);
		// Three placements: key items are rolled 90 degrees with their first child reset, boot
		// models are tilted and scaled to 300 instead of 320, and other fish are turned -90
		// degrees on y at depth 180.
		if (GameData.IsKey(TargetFishInfo.currentFish.m_strID)) {
			tmFish.localPosition = new Vector3(170f, 0f, 180f);
			tmFish.localRotation = Quaternion.Euler(0f, 0f, 90f);
			Transform child = tmFish.GetChild(0);
			child.localRotation = Quaternion.identity;
			child.localPosition = Vector3.zero;
			child.localScale = Vector3.one;
		}
		else if (TargetFishInfo.currentFish.m_strModel.Contains("boot")) {
			tmFish.localPosition = new Vector3(-70f, 0f, 180f);
			tmFish.localRotation = Quaternion.Euler(0f, -90f, 120f);
			tmFish.localScale = new Vector3(300f, 300f, 300f);
		}
		else {
			tmFish.localPosition = new Vector3(0f, 0f, 180f);
			tmFish.localRotation = Quaternion.Euler(0f, -90f, 0f);
		}
		this.m_goFish.SetActive(false);
		// The bubble effect is instantiated once and reused. Its queue of 3025 draws it after the
		// fish, which _ShowFishInfo sets to 3020.
		if (this.m_particleBubble == null) {
			GameObject goBubble = UnityEngine.Object.Instantiate(Resources.Load("ParticleEffect/Prefab/shibai")) as GameObject;
			Transform tmBubble = goBubble.transform;
			tmBubble.parent = this.m_tmParentFish;
			tmBubble.localPosition = new Vector3(0f, 0f, 100f);
			this.m_particleBubble = tmBubble.GetChild(0).GetComponent<ParticleSystem>();
			this.m_particleBubble.GetComponent<Renderer>().material.renderQueue = 3025;
		}
		this.m_particleBubble.gameObject.SetActive(false);
	}
	private System.Collections.IEnumerator _RunForward() {
		// The mask stays locked from building the view until 0.2 seconds after In. ActIn_Once is
		// cleared after its first call, so it runs once.
		ViewMask.Instance.Lock(true);
		this._ReadyToRun();
		this._ShowFishInfo();
		float waitTime = (!this.m_bFromGift) ? 1.35f : 0.45f;
		yield return new WaitForSeconds(waitTime);
		// Only three break reasons get a hint; any other leaves page 0 empty. MaxLineLength picks
		// one of four texts, because Range(1, 5) yields 1 to 4, formatted as 01 to 04.
		this.m_eLineBreakReason = TargetFishInfo.LastLineBreakReason;
		string desc00 = string.Empty;
		if (this.m_eLineBreakReason == TargetFishInfo.LineBreakReason.TensionLow) {
			desc00 = LocalizationFish.Get("_LandingFail_NPCDesc_01", new object[0]);
		}
		else if (this.m_eLineBreakReason == TargetFishInfo.LineBreakReason.TensionHigh) {
			desc00 = LocalizationFish.Get("_LandingFail_NPCDesc_02", new object[0]);
		}
		else if (this.m_eLineBreakReason == TargetFishInfo.LineBreakReason.MaxLineLength) {
			desc00 = LocalizationFish.Get(string.Format("_LandingFail_NPCDesc_03_{0:00}", UnityEngine.Random.Range(1, 5)), new object[0]);
		}
		this.m_arrStrDesc[0] = desc00;
		this.m_iDescIdx = 0;
		// Resetting to 0 and then paging left clamps at 0, which refreshes both labels to page
		// 1/3.
		this.OnPageDescChange(true);
		base.In();
		yield return new WaitForSeconds(0.2f);
		if (this.ActIn_Once != null) {
			this.ActIn_Once();
			this.ActIn_Once = null;
		}
		ViewMask.Instance.Lock(false);
	}
	private void _ShowFishInfo() {
		string lengthOfFish = LocalizationFish.GetLengthOfFish(TargetFishInfo.m_fFishLength);
		string name = LocalizationFish.Get(TargetFishInfo.currentFish.m_strID, new object[0]);
		int rare = TargetFishInfo.currentFish.m_iRareRate;
		Vector3 v = new Vector3(-40f, 0f, 0f);
		// Stars step 40 units left per index, and only the first rare ones show. For example, rare
		// 2 activates stars 0 and 1 at x 0 and -40.
		for (int i = 0; i < this.m_arrGoStar.Length; i++) {
			this.m_arrGoStar[i].transform.localPosition = v * (float)i;
			this.m_arrGoStar[i].SetActive(rare > i);
		}
		this.m_lblFishLength.text = lengthOfFish;
		this.m_lblFishName.text = name;
		this.m_goFish.SetActive(true);
		// The copy and all its children are moved to the NGUI layer, matching the popup's UI
		// objects.
		int nguiLayer = LayerMask.NameToLayer("NGUI");
		this.m_goFish.layer = nguiLayer;
		Transform[] children = this.m_goFish.GetComponentsInChildren<Transform>();
		foreach (Transform tm in children) {
			tm.gameObject.layer = nguiLayer;
		}
		Animation anim = this.m_goFish.transform.GetComponentInChildren<Animation>();
		// Loops the first clip from FishAni.strAni at 0.7 speed.
		anim.Play(FishAni.strAni[0]);
		anim[FishAni.strAni[0]].wrapMode = WrapMode.Loop;
		anim[FishAni.strAni[0]].speed = 0.7f;
		Renderer fishRenderer = this.m_goFish.GetComponentInChildren<Renderer>();
		fishRenderer.material.renderQueue = 3020;
		// The material's shader is replaced with the Mobile/Diffuse shader found in Awake.
		fishRenderer.material.shader = this.m_shaderMobile;
		this.m_particleBubble.gameObject.SetActive(true);
		this.m_particleBubble.Play();
	}
}
