/*
 * The energy shop (UI/Charge/UI_BuyCharge, opened by UIBuyManager). Each row is a pack of the
 * Energy pay table, bought with jewels through MsgManager.BuyEnergy; too few jewels opens the
 * jewel shop instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_BuyCharge : IView_Tiny
{
    public static UI_BuyCharge Instance;

    public GameObject[] m_goItems;
    public UIButton m_btnClose;

    List<PayData> m_listPay;

    protected override void Awake()
    {
        base.Awake();
        bDestroyOnClose = true;
        UI_BuyCharge.Instance = this;

        m_listPay = GameData.GetPayData("Energy");
        for (int i = 0; i < m_goItems.Length; i++)
        {
            if (i >= m_listPay.Count)
            {
                m_goItems[i].SetActive(false);
                continue;
            }
            PayData data = m_listPay[i];
            int nAdd = data.m_iGetNumberPurchase + data.m_iGiveNumber;
            TCommonFunc.SetLabelText(m_goItems[i], "lblValueDes", data.m_sIndex);
            TCommonFunc.SetLabelText(m_goItems[i], "lblValue", "x" + nAdd, false);
            TCommonFunc.SetLabelText(m_goItems[i], "lblPrice", data.m_iConsumerPrices.ToString(), false);
            UIButton btnBuy = m_goItems[i].transform.FindChild("btnBuy").GetComponent<UIButton>();
            EventDelegate.Add(btnBuy.onClick, delegate()
            {
                SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
                Singleton<MsgManager>.Instance.BuyEnergy(nAdd, data.m_iConsumerPrices, delegate()
                {
                    SoundManager.Instance.PlayUISound(UI_SOUND.BtnBuy);
                });
            });
        }

        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    public void Show()
    {
        In();
    }

    public override void OnTinyEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        Out();
    }
}
