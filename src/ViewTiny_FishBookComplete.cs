/*
 * Tells the player that fish book pages were completed: the count of newly completed books
 * (FishBookInfo). It comes up from the popup queue (ShowNow); closing runs m_delegateClose.
 */
using UnityEngine;

public class ViewTiny_FishBookComplete : IView_Tiny
{
    public delegate void DelegateClose();

    public DelegateClose m_delegateClose = delegate { };

    public UILabel m_lblCount;

    public UIButton m_btnClose;

    protected override void Awake()
    {
        base.Awake();
        bDestroyOnClose = true;

        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    public void ShowNow()
    {
        m_lblCount.text = FishBookInfo.Instance.GetNewCompleteCount().ToString();
        In();
    }

    public override void OnTinyEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
        Out();
        if (m_delegateClose != null)
        {
            m_delegateClose();
        }
    }
}
