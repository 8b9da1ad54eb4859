/*
 * The 1-cent gift pack, opened from the Event_yifenChest icon of the main screen or the world
 * map until it is bought. Buying goes through MsgManager.BuyCash as the PAY_ONE pack: once paid,
 * the jewels and the gold come with the payment, the king key is added, the pack is marked bought
 * and saved, the event chest icons are refreshed and ActJudge runs. Closing runs ActHide. In
 * m_bOneCentMode the price reads one cent, else one jiao (SinglePay.IsOneCent).
 */
using System;
using UnityEngine;

public class ViewTiny_FirstChest : IView_Tiny
{
    /// <summary>
    /// The pack: jewels, gold and king keys.
    /// </summary>
    static readonly string[] m_arrStrItemID = { CommonValue.CASH_ID, CommonValue.GOLD_ID, CommonValue.Key_King_ID };
    static readonly int[] m_arrItemCount = { 20, 10000, 1 };

    public Action ActHide = delegate { };

    public Action ActJudge;

    public bool m_bOneCentMode;

    public UIButton m_btnClose;

    public UIButton m_btnJudge;

    public UILabel m_lblPrice;

    public GameObject[] m_goItems;

    public static ViewTiny_FirstChest Instance
    {
        get
        {
            return InstantiateIt("ViewTiny_FirstChest") as ViewTiny_FirstChest;
        }
    }

    /// <summary>
    /// Shows a pack's jewels, gold and king keys (arrCount, in that order) in its item rows.
    /// </summary>
    public static void SetPackItems(GameObject[] arrGoItems, int[] arrCount)
    {
        for (int i = 0; i < arrGoItems.Length; i++)
        {
            Transform tmItem = arrGoItems[i].transform;
            tmItem.FindChild("sprIcon").GetComponent<UISprite>().spriteName = m_arrStrItemID[i];
            tmItem.FindChild("lblItemName").GetComponent<UILabel>().SetText(m_arrStrItemID[i]);
            tmItem.FindChild("lblItemCount").GetComponent<UILabel>().text = "x" + arrCount[i];
        }
    }

    protected override void Awake()
    {
        base.Awake();
        this.bDestroyOnClose = true;

        SetPackItems(m_goItems, m_arrItemCount);

        EventDelegate.Add(this.m_btnClose.onClick, delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
            Out();
        });

        EventDelegate.Add(this.m_btnJudge.onClick, delegate()
        {
            this._Judge();
        });
    }

    public void Show()
    {
        m_lblPrice.text = m_bOneCentMode ? "0.01元" : "0.1元";
        DataEyeSDK.Instance.OnEvent(DataEyeSDK.Event_EnterShop_FirstGift);
        In();
    }

    void _Judge()
    {
        DataEyeSDK.Instance.OnEvent(DataEyeSDK.Event_BuyShop_FirstGift);

        this.m_btnClose.isEnabled = false;
        this.m_btnJudge.isEnabled = false;
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
        TPayMsg tPay = new TPayMsg();
        tPay.m_nAddCash = m_arrItemCount[0];
        tPay.m_nAddGold = m_arrItemCount[1];
        tPay.m_nPayType = (int)PayItemType_SanWang.PAY_ONE;
        tPay.m_strSrc = "付费成功";
        Singleton<MsgManager>.Instance.BuyCash(tPay, delegate(PayRetType eType)
        {
            this.m_btnClose.isEnabled = true;
            this.m_btnJudge.isEnabled = true;
            if (eType != PayRetType.PayRetSuc)
            {
                return;
            }
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnBuy);
            UserInfo.Data.m_bFirstChestBuy = true;
            UserInfo.Data.m_iBoxKey_King += m_arrItemCount[2];
            MarkMgr.Instance.SetAlive_NumMarkUp(NumMarkType.TreasureChest);
            UserInfo.SaveNow();
            UI_Main.Instance.RefreshEventChest();
            UI_WorldMap.Instance.RefreshEventChest();
            Out();
            if (ActJudge != null)
            {
                ActJudge();
            }
        }, false);
    }

    public override void Out()
    {
        if (ActHide != null)
        {
            ActHide();
        }
        base.Out();
    }
}
