/*
 * The gold shop (UI/Charge/UI_BuyGod, opened by UIBuyManager). Each row is a pack of the
 * Gold pay table, bought with jewels through MsgManager.BuyGold; too few jewels opens the
 * jewel shop instead.
 */
using UnityEngine;

public class UI_BuyGod : IView_Tiny
{
    public static UI_BuyGod Instance;

    public GameObject[] m_goItems;
    public UIButton m_btnClose;

    protected override void Awake()
    {
        base.Awake();
        bDestroyOnClose = true;
        UI_BuyGod.Instance = this;

        UI_BuyCharge.SetPacks(m_goItems, "Gold", (nAdd, nPrice, done) => Singleton<MsgManager>.Instance.BuyGold(nAdd, nPrice, done));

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
