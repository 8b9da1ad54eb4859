/*
 * The treasure chest screen: the king, silver and copper chests on a carousel (TestDrag) that
 * the player drags from one to the next, with the keys the player holds for the chest in the
 * middle. It opens at the chest m_iEntryIdxFromBoxBtn names (a ChestType); closing runs
 * m_actCloseView.
 */
using System;
using UnityEngine;

public class ViewTiny_TreasureChest : IView_Tiny
{
    public int m_iEntryIdxFromBoxBtn;

    public Action m_actCloseView;

    public TestDrag m_drag;

    public UILabel m_lblKeyCount;

    public UIButton m_btnClose;

    public static ViewTiny_TreasureChest Instance
    {
        get
        {
            return InstantiateIt("ViewTiny_TreasureChest") as ViewTiny_TreasureChest;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        m_drag.OnFinish = ShowKeyCount;

        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    public override void In()
    {
        base.In();
        ShowKeyCount(m_iEntryIdxFromBoxBtn);
        m_drag.CenterOn((ChestType)m_iEntryIdxFromBoxBtn);
    }

    void ShowKeyCount(int iChest)
    {
        int iKey = UserInfo.Data.m_iBoxKey_King;
        if ((ChestType)iChest == ChestType.Silver)
        {
            iKey = UserInfo.Data.m_iBoxKey_Silver;
        }
        else if ((ChestType)iChest == ChestType.Copper)
        {
            iKey = UserInfo.Data.m_iBoxKey_Copper;
        }
        m_lblKeyCount.text = "x" + iKey;
    }

    public override void Out()
    {
        base.Out();
        if (m_actCloseView != null)
        {
            m_actCloseView();
        }
    }

    public override void OnTinyEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        Out();
    }
}
