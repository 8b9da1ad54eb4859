/*
 * The gift pack offered after a lost fish (from ViewInGame_FailV2): below level 16 the 15-yuan
 * pack, from level 16 the 20-yuan one. Buying goes through MsgManager.BuyCash: once paid, the
 * jewels and the gold come with the payment and the king keys are added and saved. Whether
 * bought or closed, the popup closes and ActJudge(bought) runs, so the fail screen goes on.
 */
using System;
using UnityEngine;

public class ViewTiny_FailChest : IView_Tiny
{
    /// <summary>
    /// The packs below and from level 16: jewels, gold and king keys.
    /// </summary>
    static readonly int[][] m_arrItemCount = { new int[] { 150, 30000, 1 }, new int[] { 200, 50000, 2 } };

    public Action<bool> ActJudge;

    public UIButton m_btnClose;

    public UIButton m_btnJudge;

    public UILabel m_lblPrice;

    public GameObject[] m_goItems;

    bool m_bHighLevel;

    public static ViewTiny_FailChest Instance
    {
        get
        {
            return InstantiateIt("ViewTiny_FailChest") as ViewTiny_FailChest;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        this.bDestroyOnClose = true;

        EventDelegate.Add(this.m_btnClose.onClick, delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
            _Close(false);
        });

        EventDelegate.Add(this.m_btnJudge.onClick, delegate()
        {
            this._Judge();
        });
    }

    public override void In()
    {
        m_bHighLevel = UserInfo.Data.m_iLevel >= 16;
        int[] arrCount = m_arrItemCount[m_bHighLevel ? 1 : 0];
        ViewTiny_FirstChest.SetPackItems(m_goItems, arrCount);
        m_lblPrice.text = m_bHighLevel ? "20元" : "15元";
        DataEyeSDK.Instance.OnEvent(m_bHighLevel ? DataEyeSDK.Event_EnterShop_Fail16 : DataEyeSDK.Event_EnterShop_Fail1);
        base.In();
    }

    void _Judge()
    {
        DataEyeSDK.Instance.OnEvent(m_bHighLevel ? DataEyeSDK.Event_BuyShop_Fail16 : DataEyeSDK.Event_BuyShop_Fail1);

        this.m_btnClose.isEnabled = false;
        this.m_btnJudge.isEnabled = false;
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
        int[] arrCount = m_arrItemCount[m_bHighLevel ? 1 : 0];
        TPayMsg tPay = new TPayMsg();
        tPay.m_nAddCash = arrCount[0];
        tPay.m_nAddGold = arrCount[1];
        tPay.m_nPayType = (int)(m_bHighLevel ? PayItemType_SanWang.PAY_GIFT_TWENTEEN_LEVEL16 : PayItemType_SanWang.PAY_GIFT_TWENTEEN_LEVEL1);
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
            UserInfo.Data.m_iBoxKey_King += arrCount[2];
            MarkMgr.Instance.SetAlive_NumMarkUp(NumMarkType.TreasureChest);
            UserInfo.SaveNow();
            _Close(true);
        }, false);
    }

    void _Close(bool bBought)
    {
        Out();
        if (ActJudge != null)
        {
            ActJudge(bBought);
        }
    }

    public override void OnTinyEscape()
    {
        _Close(false);
    }
}
