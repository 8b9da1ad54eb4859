/*
 * The bag page of the shop screen (ShopInfo). It shows the item it is opened at and the bonus
 * the player's level gives to rod damage and line length; Instance is the page while it is
 * open, else null. Its buy-bag button offers the next bag size (ViewTiny_BuyBag) for its price.
 */
using UnityEngine;

public class UI_Bag : MonoBehaviour
{
    static UI_Bag _instance;

    public UILabel m_lblSelectItem;

    public UILabel m_lblLevel;

    public UILabel m_lblLevelBonus;

    public UIButton m_btnBuyBag;

    public static UI_Bag Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        EventDelegate.Add(m_btnBuyBag.onClick, delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
            ShowBuyBag();
        });
    }

    void ShowBuyBag()
    {
        InvenExtendData data = GameData.GetBuySlot(UserInfo.Data.m_iSlotRod);
        if (data == null)
        {
            return;
        }
        ViewTiny_BuyBag popup = ViewTiny_BuyBag.Instance;
        popup.Init(data);
        popup.m_delegateCommand = delegate(ViewTiny_BuyBag p, bool yes)
        {
            p.Hide();
            if (!yes)
            {
                return;
            }
            FishingReqBuyCashItem req = new FishingReqBuyCashItem();
            req.m_strAction = "BUY_INVENSLOT";
            req.m_strItemID = data.m_strID;
            req.m_iCashPrice = data.m_iCashPrice;
            req.m_iGoldPrice = data.m_iGoldPrice;
            PhantomOfService.Instance.SendRequest(req, (FishingResBuyCashItem res) =>
            {
                if (res.IsReturn(-2))
                {
                    ViewTiny_Common.FastType_NotEnoughJewel();
                }
                else if (res.IsReturn(-3))
                {
                    ViewTiny_Common.FastType_NotEnoughGold();
                }
            });
        };
        popup.Show();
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
