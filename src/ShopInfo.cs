/*
 * The shop and bag screen. ShowGotoInShop opens it on the shop page, ShowGotoInMy on the bag
 * page (UI_Bag), each at an item type tab and, for the bag, at an item (uid -9999 for none);
 * the page buttons switch between the two. The close button or the back key closes it and runs
 * m_delegateHide. The grade colors of item names and star backgrounds, and the price color,
 * are kept here for every view that shows items.
 * The shop page's rows are the rods on sale: a tap asks to buy one (ViewTiny_ShopBuy) for gold
 * or jewels; with room in the bag the rod is bought (too little money opens its shop) and its
 * options are revealed (ViewTiny_ShopBuyRodOption), whose yes equips it; a full bag offers more
 * room (ViewTiny_Common.FastType_BagSlotFull).
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopInfo : IView_Tiny
{
    /// <summary>
    /// Item name and star colors by grade 1..6: white, green, blue, purple, orange, red.
    /// </summary>
    static readonly Color[] m_arrColorGrade =
    {
        new Color(1f, 1f, 1f),
        new Color(0.45f, 0.9f, 0.3f),
        new Color(0.3f, 0.65f, 1f),
        new Color(0.75f, 0.4f, 1f),
        new Color(1f, 0.6f, 0.15f),
        new Color(1f, 0.3f, 0.3f)
    };

    public static readonly Color colorGold_TopBar = new Color(1f, 0.85f, 0.25f);

    const long NONE_UID = -9999L;

    public System.Action m_delegateHide;

    public GameObject m_goShopPage;

    public UI_Bag m_viewBag;

    /// <summary>
    /// One tab for each BagViewItemType, in its order.
    /// </summary>
    public UIToggle[] m_arrTogItemType;

    public UIButton m_btnShop;

    public UIButton m_btnBag;

    public UIButton m_btnClose;

    public GameObject[] m_goShopItems;

    public static ShopInfo Instance
    {
        get
        {
            return InstantiateIt("ShopInfo") as ShopInfo;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        EventDelegate.Add(m_btnShop.onClick, delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
            ShowPage(true, NONE_UID);
        });
        EventDelegate.Add(m_btnBag.onClick, delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
            ShowPage(false, NONE_UID);
        });
        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });

        List<ItemRodData> listRod = GameData.GetShopRodList();
        for (int i = 0; i < m_goShopItems.Length; i++)
        {
            m_goShopItems[i].SetActive(i < listRod.Count);
            if (i >= listRod.Count)
            {
                continue;
            }
            ItemRodData data = listRod[i];
            m_goShopItems[i].transform.FindChild("sprIcon").GetComponent<UISprite>().spriteName = data.m_strIcon;
            TCommonFunc.SetLabelText(m_goShopItems[i], "lblName", data.m_strID);
            EventDelegate.Add(m_goShopItems[i].GetComponent<UIButton>().onClick, delegate()
            {
                SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
                ShowBuy(data);
            });
        }
    }

    void ShowBuy(ItemRodData data)
    {
        ViewTiny_ShopBuy popup = ViewTiny_ShopBuy.Instantiate();
        popup.Grade = data.m_iGrade;
        popup.Icon = data.m_strIcon;
        popup.TitleName = data.m_strID;
        popup.ContentsText = GameData.GetRodAttr1(data.m_strID, 0);
        if (data.m_iBuyGold > 0)
        {
            popup.GoldPrice = data.m_iBuyGold;
        }
        if (data.m_iBuyCash > 0)
        {
            popup.CashPrice = data.m_iBuyCash;
        }
        popup.BtnGroupType(data.m_iBuyCash <= 0 ? ViewTiny_ShopBuy.BtnTypeWithGroup.OnlyGold
            : data.m_iBuyGold <= 0 ? ViewTiny_ShopBuy.BtnTypeWithGroup.OnlyCash : ViewTiny_ShopBuy.BtnTypeWithGroup.Between);
        popup.ActJudge = delegate(ViewTiny_ShopBuy.ButtonType eType)
        {
            popup.Hide();
            if (eType != ViewTiny_ShopBuy.ButtonType.Close)
            {
                Buy(data, eType == ViewTiny_ShopBuy.ButtonType.UseCash);
            }
        };
        popup.Show();
    }

    void Buy(ItemRodData data, bool bCash)
    {
        if (UserInfo.Data.m_listItem.Count >= UserInfo.Data.m_iSlotRod)
        {
            ViewTiny_Common.FastType_BagSlotFull();
            return;
        }
        FishingReqBuyCashItem req = new FishingReqBuyCashItem();
        req.m_strAction = "BUY_ITEM";
        req.m_strItemID = data.m_strID;
        req.m_iCashPrice = bCash ? data.m_iBuyCash : 0;
        req.m_iGoldPrice = bCash ? 0 : data.m_iBuyGold;
        PhantomOfService.Instance.SendRequest(req, (FishingResBuyCashItem res) =>
        {
            if (res.IsReturn(-2))
            {
                ViewTiny_Common.FastType_NotEnoughJewel();
                return;
            }
            if (res.IsReturn(-3))
            {
                ViewTiny_Common.FastType_NotEnoughGold();
                return;
            }
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnBuy);
            long nUID = UserInfo.Data.m_listItem[UserInfo.Data.m_listItem.Count - 1].m_nItemUID;
            ViewTiny_ShopBuyRodOption view = ViewTiny_ShopBuyRodOption.Instance;
            view.m_item_id = res.m_strItemID;
            view.m_rodoption = res.m_strItemAttr;
            view.m_ViewType = ViewTiny_ShopBuyRodOption.ViewType.Shop;
            view.m_delegateEvent = delegate(bool yes)
            {
                if (yes)
                {
                    UserInfo.Instance.Equip(nUID);
                }
            };
            view.Show();
        });
    }

    public static Color GetGradeColor(int iGrade)
    {
        return m_arrColorGrade[Mathf.Clamp(iGrade - 1, 0, m_arrColorGrade.Length - 1)];
    }

    /// <summary>
    /// The grade color at half brightness, for the star background.
    /// </summary>
    public static Color GetGradeOutlineColor(int iGrade)
    {
        Color color = GetGradeColor(iGrade);
        return new Color(color.r * 0.5f, color.g * 0.5f, color.b * 0.5f);
    }

    public void ShowGotoInShop()
    {
        ShowGotoInShop(NONE_UID, BagViewItemType.All);
    }

    public void ShowGotoInShop(long nItemUID, BagViewItemType eType)
    {
        Show(true, nItemUID, eType);
    }

    public void ShowGotoInMy()
    {
        ShowGotoInMy(NONE_UID, BagViewItemType.All);
    }

    public void ShowGotoInMy(long nItemUID, BagViewItemType eType)
    {
        Show(false, nItemUID, eType);
    }

    void Show(bool bShop, long nItemUID, BagViewItemType eType)
    {
        m_arrTogItemType[(int)eType].value = true;
        ShowPage(bShop, nItemUID);
        In();
    }

    void ShowPage(bool bShop, long nItemUID)
    {
        m_goShopPage.SetActive(bShop);
        m_viewBag.gameObject.SetActive(!bShop);
        if (!bShop)
        {
            m_viewBag.Select(nItemUID);
        }
    }

    public override void OnTinyEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        Out();
        if (m_delegateHide != null)
        {
            m_delegateHide();
        }
    }
}
