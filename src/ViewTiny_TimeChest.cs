/*
 * Purchase popup for a timed bundle of 120 cash, 61000 gold, two king box keys and 50 of one drink
 * item. Awake finds the four item slots and fills them. Start attaches a particle effect and
 * registers the handlers. Show logs tracking events, waits 0.25 s and enables the controls before
 * sliding in. Closing, buying and checking the toggle first disable all three controls. A
 * successful payment grants the bundle, saves and closes the popup, while a failed one re-enables
 * the controls. The toggle and purchase state are kept in PlayerPrefs and UserInfo.
 */
using System;
using System.Collections;
using UnityEngine;

public class ViewTiny_TimeChest : IView_Tiny
{
    /// <summary>
    /// PlayerPrefs keys: the last purchase date string, a 1 once bought, the day of month when the
    /// toggle last changed, and the toggle's 1 or 0 value.
    /// </summary>
    public const string TIMECHEST_LASTBUYDAY = "TimeChest_LastDay";
    public const string TIMECHEST_ALREADYBUY = "TimeChest_Buy";
    public const string TIMECHEST_DAY = "TimeChest_Day";
    public const string TIMECHEST_SHOW = "TimeChest_Show";

    /// <summary>
    /// Starts as an empty delegate. Out runs it before base.Out on every close, including after a
    /// purchase, where it runs before ActJudge.
    /// </summary>
    public Action ActHide = delegate { };

    public Action ActJudge;

    public UIToggle m_togClose;

    public UIButton m_btnClose;

    public UIButton m_btnJudge;

    public UILabel m_lblTitle;

    GameObject[] m_arrGoItem;

    Transform tmTemp;
    string strTempId;

    public static ViewTiny_TimeChest Instance
	{
		get
		{
            return InstantiateIt("ViewTiny_TimeChest") as ViewTiny_TimeChest;
		}
	}

	protected override void Awake ()
	{
        base.Awake();
        this.bDestroyOnClose = true;

        Transform tmItem = mTm.FindChild("bg/bg2/ItemParent");
        m_arrGoItem = new GameObject[4];
        for (int i = 0; i != 4; ++i)
        {
            m_arrGoItem[i] = tmItem.FindChild("item0" + (i + 1)).gameObject;
        }

        this.InitItemData();

        // The toggle is checked when the popup no longer needs to be shown, so it mirrors the
        // stored preference.
        m_togClose.value = !UserInfo.TimeChest_NeedShow;

        m_lblTitle.text = Singleton<SingleAndroidPluginSdk>.Instance.GetGiftName_MM_10();
	}

	IEnumerator Start()
    {
        GameObject starEffect = Instantiate(Resources.Load("ParticleEffect/Prefab/Star_libao")) as GameObject;
        // The effect is parented only after one frame, and renderQueue 3100 is set on every
        // renderer under it. The handlers are registered after this wait, so clicks in the first
        // frame are not handled.
        yield return null;
        starEffect.transform.parent = mTm.FindChild("bg/bg2/bg80");
        starEffect.transform.localPosition = Vector3.zero;
        var r = starEffect.GetComponentsInChildren<Renderer>();
        foreach (var Renderer in r)
        {
            Renderer.material.renderQueue = 3100;
        }
        EventDelegate.Add(this.m_togClose.onChange, delegate()
        {
            this._TogClose();
        });

        EventDelegate.Add(this.m_btnClose.onClick, delegate()
        {
            this._Close();
        });

        EventDelegate.Add(this.m_btnJudge.onClick, delegate ()
        {
            this._Judge();
        });
    }

    public void Show()
    {
        mGo.SetActive(true);
        StartCoroutine(_Show());
    }

    IEnumerator _Show()
    {
        DataEyeSDK.Instance.OnEvent("10元礼包--进入");
        DataEyeSDK.Instance.OnEvent("10元礼包—全部弹出");
        // The controls stay as they are until this 0.25 s delay ends; then all three are enabled
        // before In.
        yield return new WaitForSeconds(0.25f);

        this.m_togClose.enabled = true;
        this.m_btnClose.isEnabled = true;
        this.m_btnJudge.isEnabled = true;
        this.In();
    }

    void _TogClose()
    {
        ViewMask.Instance.LockSecond(0.25f);
        // Checking the toggle stores 1, sets NeedShow to false and closes the popup. Unchecking
        // stores 0 and sets NeedShow to true but leaves the popup open. Both branches store only
        // DateTime.Today.Day, a day of month from 1 to 31, not the full date.
        if (m_togClose.value)
        {
            PlayerPrefs.SetInt(TIMECHEST_SHOW, 1);
            PlayerPrefs.SetInt(TIMECHEST_DAY, System.DateTime.Today.Day);
            UserInfo.TimeChest_NeedShow = false;
            
            this._Close();
        }
        else
        {
            PlayerPrefs.SetInt(TIMECHEST_SHOW, 0);
            PlayerPrefs.SetInt(TIMECHEST_DAY, System.DateTime.Today.Day);
            UserInfo.TimeChest_NeedShow = true;
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        }
    }

    void _Close()
    {
        // The controls are disabled first, so no further click or toggle is handled while the
        // popup closes.
        this.m_togClose.enabled = false;
        this.m_btnClose.isEnabled = false;
        this.m_btnJudge.isEnabled = false;
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
		DataEyeSDK.Instance.OnEvent("10元礼包—点击关闭按钮");
		Out();
    }

    void _Judge()
    {
        DataEyeSDK.Instance.OnEvent("10元礼包--购买");
        DataEyeSDK.Instance.OnEvent("10元礼包—点击购买按钮");

        // The controls are locked before the payment request, so a second purchase cannot start
        // while one is pending.
        this.m_togClose.enabled = false;
        this.m_btnClose.isEnabled = false;
        this.m_btnJudge.isEnabled = false;
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
		TPayMsg tPay = new TPayMsg();
        tPay.m_nAddCash = 120;
        tPay.m_nAddGold = 61000;
        tPay.m_nPayType = PAY_SOURCETYPE.PAY_SRC_TIMECHEST;
        tPay.m_strSrc = "付费成功";
        // On success, the date as yyyy/MM/dd and the bought flag are saved. The keys and the drink
        // item are granted here, while cash and gold travel in tPay. UserInfo is saved before both
        // chest displays refresh, and _Close runs before ActJudge. Any other result re-enables the
        // controls so the player can try again.
        Singleton<MsgManager>.Instance.BuyCash(tPay, delegate (PayRetType eType)
        {
            if (eType == PayRetType.PayRetSuc)
            {
                SoundManager.Instance.PlayUISound(UI_SOUND.BtnBuy);
                PlayerPrefs.SetString(ViewTiny_TimeChest.TIMECHEST_LASTBUYDAY, DateTime.Today.ToString("yyyy/MM/dd"));
                PlayerPrefs.SetInt(ViewTiny_TimeChest.TIMECHEST_ALREADYBUY, 1);
                UserInfo.TimeChest_AlreadyBuy = true;
                UserInfo.TimeChest_NeedShow = false;
                UserInfo.Data.m_iBoxKey_King += 2;
                MarkMgr.Instance.SetAlive_NumMarkUp(NumMarkType.TreasureChest);
				string itemId = "Drink_0003_01";
				FishingItem item = new FishingItem()
				{
					m_strItemID = itemId,
					m_iCount = 50,
					m_iUpgrade = 0
				};
				UserInfo.Instance.AddItem_Enhance(item);
				DataEyeSDK.Instance.GetItem(item.m_strItemID, item.m_iCount, "限时礼包");

				DataEyeSDK.Instance.OnEvent("10元礼包—购买成功");

                UserInfo.SaveNow();
                UI_Main.Instance.RefreshEventChest();
                UI_WorldMap.Instance.RefreshEventChest();
                this._Close();
                if (ActJudge != null)
                    ActJudge();
            }
            else
            {
                this.m_togClose.enabled = true;
                this.m_btnClose.isEnabled = true;
                this.m_btnJudge.isEnabled = true;
            }
        }, false);
    }

    void InitItemData()
    {
        // Fills the four slots with the same rewards and counts as the purchase. Each id serves as
        // both the sprite name and the name label text.
        tmTemp = m_arrGoItem[0].transform;
        strTempId = "Ie_jewel_01";
        tmTemp.FindChild("sprIcon").GetComponent<UISprite>().spriteName = strTempId;
        tmTemp.FindChild("lblItemName").GetComponent<UILabel>().SetText(strTempId);
        tmTemp.FindChild("lblItemCount").GetComponent<UILabel>().text = "x120";

        tmTemp = m_arrGoItem[1].transform;
        strTempId = "Ie_gold_01";
        tmTemp.FindChild("sprIcon").GetComponent<UISprite>().spriteName = strTempId;
        tmTemp.FindChild("lblItemName").GetComponent<UILabel>().SetText(strTempId);
        tmTemp.FindChild("lblItemCount").GetComponent<UILabel>().text = "x61000";

        tmTemp = m_arrGoItem[2].transform;
        strTempId = "Key_0101_12";
        tmTemp.FindChild("sprIcon").GetComponent<UISprite>().spriteName = strTempId;
        tmTemp.FindChild("lblItemName").GetComponent<UILabel>().SetText(strTempId);
        tmTemp.FindChild("lblItemCount").GetComponent<UILabel>().text = "x2";

        tmTemp = m_arrGoItem[3].transform;
        strTempId = "Drink_0003_01";
        tmTemp.FindChild("sprIcon").GetComponent<UISprite>().spriteName = strTempId;
        tmTemp.FindChild("lblItemName").GetComponent<UILabel>().SetText(strTempId);
        tmTemp.FindChild("lblItemCount").GetComponent<UILabel>().text = "x50";
    }

    public override void In()
    {
        base.In();
    }

    public override void Out()
    {
        if (ActHide != null)
            ActHide();
        base.Out();
    }

    public override void OnTinyEscape()
    {
        // The base escape handling runs first and the tracking event is logged afterwards.
        base.OnTinyEscape();
        DataEyeSDK.Instance.OnEvent("10元礼包—点击手机返回键");
    }

    long RandomTestUID()
    {
        // Random.Range with ints excludes its maximum, so the value lies between 1000001 and
        // 100000997. It draws again recursively until no item in UserInfo has that uid.
        long uid = UnityEngine.Random.Range(1000000, 100000000) + UnityEngine.Random.Range(1, 999);
        if (UserInfo.Instance.GetItem(uid) != null)
        {
            return RandomTestUID();
        }
        else
            return uid;
    }
}
