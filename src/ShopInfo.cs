/*
 * The shop and bag screen. ShowGotoInShop opens it on the shop page, ShowGotoInMy on the bag
 * page (UI_Bag), each at an item type tab and, for the bag, at an item (uid -9999 for none);
 * the page buttons switch between the two. The close button or the back key closes it and runs
 * m_delegateHide. The grade colors of item names and star backgrounds, and the price color,
 * are kept here for every view that shows items.
 */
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
