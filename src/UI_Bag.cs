/*
 * The bag page of the shop screen (ShopInfo). It shows the item it is opened at and the bonus
 * the player's level gives to rod damage and line length; Instance is the page while it is
 * open, else null.
 */
using UnityEngine;

public class UI_Bag : MonoBehaviour
{
    static UI_Bag _instance;

    public UILabel m_lblSelectItem;

    public UILabel m_lblLevel;

    public UILabel m_lblLevelBonus;

    public static UI_Bag Instance
    {
        get
        {
            return _instance;
        }
    }

    void OnEnable()
    {
        _instance = this;
        UpdateLevelBonusInfo();
    }

    void OnDisable()
    {
        _instance = null;
    }

    /// <summary>
    /// Shows the item with the uid, none for a uid the player does not own.
    /// </summary>
    public void Select(long nItemUID)
    {
        FishingItem item = UserInfo.Instance.GetItem(nItemUID);
        m_lblSelectItem.text = item != null ? GameData.LocalizationRodFullName(item.m_strItemID, item.m_iUpgrade, item.m_strAttr) : string.Empty;
    }

    public void UpdateLevelBonusInfo()
    {
        int iLevel = UserInfo.Data.m_iLevel;
        m_lblLevel.text = "Lv." + iLevel;
        m_lblLevelBonus.text = string.Format("+{0:0.#} / +{1:0.#}m", GameData.GetLevelBonusDamage(iLevel), GameData.GetLevelBonusLength(iLevel));
    }
}
