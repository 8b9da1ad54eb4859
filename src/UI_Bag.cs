/*
 * The bag page of the shop screen (ShopInfo). It shows the item it is opened at and the bonus
 * the player's level gives to rod damage and line length; Instance is the page while it is
 * open, else null. Its buy-bag button offers the next bag size (ViewTiny_BuyBag) for its price.
 * Its upgrade button, shown for a rod, opens the upgrade popup (ViewTiny_Upgrade) on it: gold
 * pays the rod's gold price and succeeds the less often the more the rod is upgraded already
 * (always at +0); jewels always succeed and raise each rod option a step too.
 */
using UnityEngine;

public class UI_Bag : MonoBehaviour
{
    static UI_Bag _instance;

    public UILabel m_lblSelectItem;

    public UILabel m_lblLevel;

    public UILabel m_lblLevelBonus;

    public UIButton m_btnBuyBag;

    public UIButton m_btnUpgrade;

    long m_nSelectUID;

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
        EventDelegate.Add(m_btnUpgrade.onClick, delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
            ShowUpgrade(UserInfo.Instance.GetItem(m_nSelectUID));
        });
    }

    void ShowUpgrade(FishingItem item)
    {
        ViewTiny_Upgrade view = ViewTiny_Upgrade.Instance;
        SetUpgradeData(view.m_data, item);
        view.m_delegateCommand = delegate(bool bGold)
        {
            ItemRodData rod = GameData.GetItemRod(item.m_strItemID);
            int iGold = bGold ? rod.m_iUpgradeGoldPrice : 0;
            int iCash = bGold ? 0 : rod.m_iUpgradeCashPrice;
            if (UserInfo.Data.m_iGold < iGold || UserInfo.Data.m_iCash < iCash)
            {
                view.ResetBuyBtnState(true);
                if (bGold) ViewTiny_Common.FastType_NotEnoughGold(); else ViewTiny_Common.FastType_NotEnoughJewel();
                return;
            }

            view.m_bUpgradeSuccess = !bGold || Random.value < 1f - item.m_iUpgrade / (GameData.GetMaxUpgradeGrade() + 1f);
            if (view.m_bUpgradeSuccess)
            {
                string strAttr = string.Empty;
                foreach (RodOptionValue option in GameData.ParsingRodOption(item.m_strAttr))
                {
                    strAttr += option.key + "," + (bGold ? option.upgrade : option.upgrade + 1) + ";";
                }
                FishingReqBuyCashItem req = new FishingReqBuyCashItem();
                req.m_strAction = "UPGRADE_ITEM";
                req.m_strItemID = item.m_strItemID;
                req.m_iGoldPrice = iGold;
                req.m_iCashPrice = iCash;
                PhantomOfService.Instance.SendRequest(req, (FishingResBuyCashItem res) => { item.m_strAttr = strAttr; });
            }
            else
            {
                Singleton<MsgManager>.Instance.AddGold("装备强化", -iGold);
            }
            UserInfo.Save();

            view.m_delRefresh = delegate()
            {
                SetUpgradeData(view.m_data, item);
                Select(item.m_nItemUID);
                view.Show();
            };
            view.UpgradeFromBase();
        };
        view.Show();
    }

    /// <summary>
    /// The popup's data for a rod as it is now: its damage now and after one more upgrade.
    /// </summary>
    static void SetUpgradeData(ViewDataUpgrade data, FishingItem item)
    {
        ItemRodData rod = GameData.GetItemRod(item.m_strItemID);
        EquipAbilityInfo now = new EquipAbilityInfo();
        now.SetRod(rod, string.Empty, item.m_iUpgrade);
        EquipAbilityInfo next = new EquipAbilityInfo();
        next.SetRod(rod, string.Empty, item.m_iUpgrade + 1);

        data.IconName = rod.m_strIcon;
        data.ItemID = item.m_strItemID;
        data.ItemGrade = rod.m_iGrade;
        data.ItemUpgradeCount = item.m_iUpgrade;
        data.ItemNameBefore = GameData.LocalizationRodFullName(item.m_strItemID, item.m_iUpgrade, item.m_strAttr);
        data.ItemNameAfter = GameData.LocalizationRodFullName(item.m_strItemID, item.m_iUpgrade + 1, item.m_strAttr);
        data.RodOption = item.m_strAttr;
        data.ItemDiffName = LocalizationFish.Get("_Shop_Damage", string.Empty);
        data.ItemDiffOldVal = now.BaseRodDamage;
        data.ItemDiffNewVal = next.BaseRodDamage;
        data.GoldPrice = rod.m_iUpgradeGoldPrice;
        data.CashPrice = rod.m_iUpgradeCashPrice;
        data.DCRate = 1f;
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
        m_nSelectUID = nItemUID;
        m_btnUpgrade.gameObject.SetActive(item != null && GameData.IsRod(item.m_strItemID));
        m_lblSelectItem.text = item != null ? GameData.LocalizationRodFullName(item.m_strItemID, item.m_iUpgrade, item.m_strAttr) : string.Empty;
    }

    public void UpdateLevelBonusInfo()
    {
        int iLevel = UserInfo.Data.m_iLevel;
        m_lblLevel.text = "Lv." + iLevel;
        m_lblLevelBonus.text = string.Format("+{0:0.#} / +{1:0.#}m", GameData.GetLevelBonusDamage(iLevel), GameData.GetLevelBonusLength(iLevel));
    }
}
