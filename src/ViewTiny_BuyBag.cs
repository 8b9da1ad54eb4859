/*
 * Confirmation popup for buying more bag slots. Init takes an extension record, or looks one up
 * from the current slot count. It fills the title, the current items/slots usage and the size
 * after purchase, and shows either the cash or the gold price. The confirm and close buttons only
 * report the choice through the command delegates, which the caller assigns. Hide plays a sound,
 * logs when no delegate is linked, and calls Out.
 */
using System;
using UnityEngine;

public class ViewTiny_BuyBag : IView_Tiny
{
    public delegate void DelegateHide(ViewTiny_BuyBag popup);

    public delegate void DelegateCommand(ViewTiny_BuyBag popup, Boolean yes);

    public delegate void DelegateCommand2(ViewTiny_BuyBag popup, Boolean gold, Boolean cash);

    const string strCashIconName = "iconCash";
    const string strGoldIconName = "iconGold";
    static ViewTiny_BuyBag _instance;

    public DelegateHide m_delegateHide;

    public DelegateCommand m_delegateCommand;

    public DelegateCommand2 m_delegateCommand2;

    public Camera m_cameraPopup;

    public UISprite m_imgBlack;

    public UISprite[] m_arrBg3x3;

    public UIButton[] m_arrBtn;

    public UIButton m_btnClose;

    public UIButton m_btnEnsure;

    public UILabel m_lblBuyPrice;

    public UISprite m_sprBuyIcon;

    public UILabel m_lblTitle;

    public UILabel m_lblMyBagSlot;

    public UILabel m_lblMyBagQustion;

    public UILabel m_lblMyBagDes;

    InvenExtendData m_data;

    public static ViewTiny_BuyBag Instance
    {
        get { return IView_Tiny.InstantiateIt("ViewTiny_BuyBag") as ViewTiny_BuyBag; }
    }

    public override void OnTinyEscape()
    {
        Hide();
    }

    protected override void Awake()
    {
        base.Awake();
        bDestroyOnClose = true;
        _instance = this;
        EventDelegate.Add(m_btnClose.onClick, delegate () { OnClose(); });
        EventDelegate.Add(m_btnEnsure.onClick, delegate () { OnEnsure(); });
    }

    private void OnDestroy()
    {
        _instance = null;
    }

    public void Init(InvenExtendData data = null)
    {
        // A null argument falls back to the record for the current slot count, and data must end
        // up non-null because its fields are read below.
        if (data == null) data = GameData.GetBuySlot(UserInfo.Data.m_iSlotRod);
        m_data = data;
        UnityUtil.SetButtonScript(this);
        m_lblTitle.SetText("_Shop_BuyBagTitle");

        string myBagText = LocalizationFish.Get("_Shop_MyBag");
        // The text is colour-tagged; with 12 items and 20 slots it shows the localized label
        // followed by (12/20).
        string MyBagStr = string.Format("[#6fe8ff]{0} [#ffffff]({1}/{2})",myBagText,UserInfo.Data.m_listItem.Count,UserInfo.Data.m_iSlotRod);
        m_lblMyBagSlot.text = MyBagStr;
        m_lblMyBagQustion.text = LocalizationFish.Get("*B1_BuyBag_sure",5);
        m_lblMyBagDes.text = LocalizationFish.Get("*B1_BuyBag_Desc", data.m_iAfterBagSize);

        // A positive cash price takes precedence; otherwise the gold price is shown, formatted
        // with group separators (1500 becomes 1,500).
        if (data.m_iCashPrice > 0)
        {
            m_lblBuyPrice.text = string.Format("{0:n0}", data.m_iCashPrice);
            m_sprBuyIcon.spriteName = strCashIconName;
        }
        else
        {
            m_lblBuyPrice.text = string.Format("{0:n0}", data.m_iGoldPrice);
            m_sprBuyIcon.spriteName = strGoldIconName;
        }
    }

    void OnEnsure()
    {
        // Unlike OnClose, this calls m_delegateCommand without a null check, so it must be
        // assigned before confirm is pressed, and m_delegateCommand2 is not called here.
        m_delegateCommand(this, true);
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);

        // Round-tripping the event name through UTF-8 yields the same string.
        string str = "背包不足—点击购买新的背包付费";
        Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
        string words = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        DataEyeSDK.Instance.OnEvent(words);
    }

    void OnClose()
    {
        // Closing notifies whichever command delegates are set, with false for every flag.
        if (m_delegateCommand != null)
        {
            m_delegateCommand(this, false);
        }
        if (m_delegateCommand2 != null)
        {
            m_delegateCommand2(this, false, false);
        }
        
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
    }

    public void Show()
    {
        In();
    }

    public void Hide()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);

        // These checks only log, and Out runs either way.
        if (m_delegateHide == null)
        {
            if (DebugSwitch.bOn)
                Debug.LogError("link is null");
        }

        if (m_delegateCommand == null && m_delegateCommand2 == null)
        {
            if (DebugSwitch.bOn)
                Debug.LogError("link is null");
        }
        
        Out();
    }
}
