/*
 * Shows one item as the caller hands it (a quest reward's, from ViewTiny_QuestDes): its icon,
 * its name with upgrade and first rod option, its count and each of its rod options.
 */
using System.Collections.Generic;
using UnityEngine;

public class ViewTiny_ItemDetail : IView_Tiny
{
    public UISprite m_sprIcon;
    public UILabel m_lblName;
    public UILabel m_lblCount;
    public UILabel m_lblOption;
    public UIButton m_btnClose;

    public static ViewTiny_ItemDetail Instance
    {
        get
        {
            return InstantiateIt("ViewTiny_ItemDetail") as ViewTiny_ItemDetail;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        bDestroyOnClose = true;

        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    public void Init(string strItemID, int iCount, int iUpgrade, string strAttr, BagViewType eFrom)
    {
        m_sprIcon.spriteName = strItemID;
        m_lblName.text = GameData.LocalizationRodFullName(strItemID, iUpgrade, strAttr);
        m_lblCount.text = "x" + iCount;

        string strOption = string.Empty;
        List<RodOptionValue> listOption = GameData.ParsingRodOption(strAttr);
        for (int i = 0; i < listOption.Count; i++)
        {
            strOption += "· " + GameData.LocalizationRodOptionNameValue(listOption[i]) + "\n";
        }
        m_lblOption.text = strOption.TrimEnd('\n');

        In();
    }

    public override void OnTinyEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        Out();
    }
}
