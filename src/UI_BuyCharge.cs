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

    protected override void Awake()
    {
        base.Awake();
        bDestroyOnClose = true;
        UI_BuyCharge.Instance = this;

        SetPacks(m_goItems, "Energy", (nAdd, nPrice, done) => Singleton<MsgManager>.Instance.BuyEnergy(nAdd, nPrice, done));

        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    /// <summary>
    /// Shows the packs of a pay table in the shop's rows (a row more than the packs is hidden);
    /// a row's buy button buys its pack with buy (amount, jewel price, done).
    /// </summary>
    public static void SetPacks(GameObject[] arrGoItems, string strPayType, System.Action<int, int, System.Action> buy)
    {
        List<PayData> listPay = GameData.GetPayData(strPayType);
        for (int i = 0; i < arrGoItems.Length; i++)
        {
            if (i >= listPay.Count)
            {
                arrGoItems[i].SetActive(false);
                continue;
            }
            PayData data = listPay[i];
            int nAdd = data.m_iGetNumberPurchase + data.m_iGiveNumber;
            TCommonFunc.SetLabelText(arrGoItems[i], "lblValueDes", data.m_sIndex);
            TCommonFunc.SetLabelText(arrGoItems[i], "lblValue", "x" + nAdd, false);
            TCommonFunc.SetLabelText(arrGoItems[i], "lblPrice", data.m_iConsumerPrices.ToString(), false);
            UIButton btnBuy = arrGoItems[i].transform.FindChild("btnBuy").GetComponent<UIButton>();
            EventDelegate.Add(btnBuy.onClick, delegate()
            {
                SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
                buy(nAdd, data.m_iConsumerPrices, delegate()
                {
                    SoundManager.Instance.PlayUISound(UI_SOUND.BtnBuy);
                });
            });
        }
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
