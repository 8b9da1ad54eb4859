/*
 * Asks the player to confirm a purchase: a title and a text that the caller sets, the price in
 * gold or in jewels (Init), a buy button that hands the popup to ActJudge, and a close button.
 */
using System;
using UnityEngine;

public class ViewTiny_Buy : IView_Tiny
{
    public UILabel m_lblTitle;
    public UILabel m_lblContent;
    public UISprite m_sprPriceIcon;
    public UILabel m_lblPrice;
    public UIButton m_btnBuy;
    public UIButton m_btnClose;

    public Action<ViewTiny_Buy> ActJudge;

    public static ViewTiny_Buy Instance
    {
        get
        {
            return InstantiateIt("ViewTiny_Buy") as ViewTiny_Buy;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        bDestroyOnClose = true;

        EventDelegate.Add(m_btnBuy.onClick, delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
            if (ActJudge != null)
            {
                ActJudge(this);
            }
        });

        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    /// <summary>
    /// The price in gold when iGold is above 0, else in jewels.
    /// </summary>
    public void Init(int iGold, int iCash)
    {
        bool bGold = iGold > 0;
        m_sprPriceIcon.spriteName = bGold ? "iconGold" : "iconCash";
        m_lblPrice.text = string.Format("{0:n0}", bGold ? iGold : iCash);
    }

    public void Show()
    {
        In();
    }

    public void Hide()
    {
        Out();
    }

    public override void OnTinyEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        Hide();
    }
}
