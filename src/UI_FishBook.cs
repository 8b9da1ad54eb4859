/*
 * The fish book: its main page with the count of newly completed books (FishBookInfo) and the
 * page of the current map's book; the page buttons switch between them. Show reopens the book
 * on the page last seen, Show(true) on its start page, the main page when m_bStartViewMain is
 * set, else the map's page. Closing runs ActHide.
 */
using System;
using UnityEngine;

public class UI_FishBook : IView_Tiny
{
    public Action<UI_FishBook> ActHide;

    public bool m_bStartViewMain;

    public GameObject m_goViewMain;

    public GameObject m_goViewMap;

    public UILabel m_lblNewComplete;

    public UILabel m_lblMapBook;

    public UIButton m_btnViewMain;

    public UIButton m_btnViewMap;

    public UIButton m_btnClose;

    public static UI_FishBook Instance
    {
        get
        {
            return UI_ViewPool.Instance.GiveTinyUI(VIEWType.UI_FishBook) as UI_FishBook;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        EventDelegate.Add(m_btnViewMain.onClick, delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
            ShowPage(true);
        });
        EventDelegate.Add(m_btnViewMap.onClick, delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
            ShowPage(false);
        });
        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    public void Show()
    {
        Show(false);
    }

    public void Show(bool bReset)
    {
        ShowPage(bReset ? m_bStartViewMain : m_goViewMain.activeSelf);
        In();
    }

    void ShowPage(bool bViewMain)
    {
        m_goViewMain.SetActive(bViewMain);
        m_goViewMap.SetActive(!bViewMain);
        m_lblNewComplete.text = FishBookInfo.Instance.GetNewCompleteCount().ToString();
        m_lblMapBook.SetText(MapInfo.currentMap.m_strMainFishBookID);
    }

    public override void OnTinyEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        Out();
        if (ActHide != null)
        {
            ActHide(this);
        }
    }
}
