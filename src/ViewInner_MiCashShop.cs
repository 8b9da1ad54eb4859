/*
 * Shows three fixed jewel packs and starts a purchase when one is clicked. Awake fills each
 * button's sibling labels from the parallel price, base and bonus arrays, then binds each button
 * to Pay. LoadData and Pay both take a one-based pack number and decrement it before indexing
 * those arrays.
 */
using System.Collections.Generic;
using UnityEngine;

public class ViewInner_MiCashShop : IViewInner
{
    public UIButton m_btn1;
    public UIButton m_btn2;
    public UIButton m_btn3;

    const string descPostFix = "元钻石礼包";
    const string rmbPostFix = "元";
    List<PayData> ListPayData;
    /// <summary>
    /// These are parallel arrays indexed by pack number minus one; pack 1, for example, grants 80 +
    /// 16 = 96 jewels at price 8.
    /// </summary>
    int[] baseCash = new int[3] { 80, 150, 40 };
    int[] addCash = new int[3] { 16, 60, 0 };
    int[] price = new int[3] { 8, 15, 4 };
    public static ViewInner_MiCashShop Instance
    {
        get { return IViewInner.InstantiateIt("ViewInner_MiCashShop") as ViewInner_MiCashShop; }
    }

    protected override void Awake()
    {
        base.Awake();

        ListPayData = GameData.GetPayData(BuyType.Jewel.ToString());
        // Button 1 maps to pack 3 (index 2: 40 jewels, no bonus, price 4), so the button order
        // differs from the array order.
        LoadData(m_btn1.transform,3);
        LoadData(m_btn2.transform, 1);
        LoadData(m_btn3.transform, 2);
        EventDelegate.Add(m_btn1.onClick, () =>
        {
            Pay(3);
        }); 
        EventDelegate.Add(m_btn2.onClick, () =>
        {
            Pay(1);
        });
        EventDelegate.Add(m_btn3.onClick, () =>
        {
            Pay(2);
        });
    }
    void LoadData(Transform tmItem,int payIdx) 
    {
        payIdx--;
        tmItem.parent.FindChild("lblValueDes").GetComponent<UILabel>().text = price[payIdx] + descPostFix;
        tmItem.parent.FindChild("lblValueBase").GetComponent<UILabel>().text = baseCash[payIdx] + LocalizationFish.Get("_Jewel");
        tmItem.parent.FindChild("lblValueAdd").GetComponent<UILabel>().text = "+" + addCash[payIdx] + LocalizationFish.Get("_Jewel");
        tmItem.parent.Find("btnBuy/lblPrice").GetComponent<UILabel>().text = price[payIdx].ToString();
        tmItem.parent.Find("btnBuy/lblRMBDes").GetComponent<UILabel>().text = rmbPostFix;
    }
    void Pay(int payIdx)
    {
        payIdx--;
        TPayMsg info = new TPayMsg();
        // The grant is base plus bonus, while m_nPayType receives the zero-based index rather than
        // the one-based pack number.
        info.m_nAddCash = baseCash[payIdx] + addCash[payIdx];
        info.m_nPayType = payIdx;
        info.m_strSrc = "付费成功";
        Singleton<MsgManager>.Instance.BuyCash(info, null, true);
    }
}
