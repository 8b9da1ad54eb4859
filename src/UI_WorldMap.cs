/*
 * The world map (UI/IUI/UI_WorldMap), reached from the main screen's boat after the tutorial.
 * Each fishing map has a button, locked below the map's level; a tap with enough energy for a
 * cast sets the map and its page and goes fishing, with too little it opens the energy shop.
 * It hosts the bottom bar in its world map mode (aquarium, bag, shop) and the icons of the gift
 * packs not yet bought; the back key returns to the main screen.
 */
using UnityEngine;

public class UI_WorldMap : IView_UI
{
    private static UI_WorldMap _instance;

    static readonly string[] m_arrStrMapID = { MapInfo.Map1_1, MapInfo.Map1_2, MapInfo.Map1_3, MapInfo.Map2_1, MapInfo.Map2_2, MapInfo.Map2_3 };

    /// <summary>
    /// One button for each map of m_arrStrMapID, in its order.
    /// </summary>
    public UIButton[] m_arrBtnMap;

    public UIButton m_btnBack;

    public UIButton m_btnFirstChest;

    public UIButton m_btnTimeChest;

    public static UI_WorldMap Instance
    {
        get
        {
            if (_instance == null)
            {
                return IView_UI.InstantiateIt("UI_WorldMap") as UI_WorldMap;
            }
            return _instance;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        _instance = this;

        for (int i = 0; i < m_arrBtnMap.Length; i++)
        {
            string strMapID = m_arrStrMapID[i];
            EventDelegate.Add(m_arrBtnMap[i].onClick, delegate()
            {
                GoFishing(strMapID);
            });
        }

        EventDelegate.Add(m_btnBack.onClick, delegate()
        {
            OnSceneEscape();
        });

        EventDelegate.Add(m_btnFirstChest.onClick, delegate()
        {
            ViewTiny_FirstChest viewChest = ViewTiny_FirstChest.Instance;
            viewChest.ActJudge = RefreshEventChest;
            viewChest.m_bOneCentMode = Singleton<SinglePay>.Instance.IsOneCent();
            viewChest.Show();
        });

        EventDelegate.Add(m_btnTimeChest.onClick, delegate()
        {
            ViewTiny_TimeChest viewChest = ViewTiny_TimeChest.Instance;
            viewChest.ActJudge = RefreshEventChest;
            viewChest.Show();
        });
    }

    public override void In()
    {
        Singleton<StatisticsUIProc>.Instance.EnterUI(StatisticUI.UI_WorldMap);

        InitBar();

        for (int i = 0; i < m_arrBtnMap.Length; i++)
        {
            MapData map = GameData.GetMap(m_arrStrMapID[i]);
            m_arrBtnMap[i].Text.SetText(map.m_strID + "_Name");
            m_arrBtnMap[i].isEnabled = UserInfo.Data.m_iLevel >= map.m_iRequiresLevel;
        }

        RefreshEventChest();

        base.In();
    }

    void InitBar()
    {
        View_BarBottom bottomBar = View_BarBottom.Instance;

        bottomBar.SetParent(mTm.FindChild("Container"));
        bottomBar.m_CurrBottomType = BottomBarType.WorldMap;

        bottomBar.m_delAqua = delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnGoAqua);
            UI_Aquarium aquaView = UI_ViewPool.Instance.GiveTinyUI(VIEWType.UI_Aquarium, CustomPrefix.Aquarium) as UI_Aquarium;
            aquaView.Init();
            aquaView.Show();
            AquaCurData.m_eLastType = SCENEType.UI_WorldMap;
        };

        bottomBar.m_delBag = delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnGoShop);
            ShopInfo.Instance.m_delegateHide = delegate() {};
            ShopInfo.Instance.ShowGotoInMy();
        };

        bottomBar.m_delShop = delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnGoShop);
            ShopInfo.Instance.m_delegateHide = delegate() {};
            ShopInfo.Instance.ShowGotoInShop();
        };

        bottomBar.In();
    }

    void GoFishing(string strMapID)
    {
        MapData map = GameData.GetMap(strMapID);
        if (UserInfo.Data.m_iEnergy < map.m_iRequiresCastingEnergy)
        {
            Singleton<UIBuyManager>.Instance.ShowChargeUI(BuyType.Energy);
            return;
        }

        SoundManager.Instance.PlayUISound(UI_SOUND.BtnGoFishing);

        // Map_0001_xx is page 0, Map_0002_xx page 1 ...
        MapInfo.m_strMapID = strMapID;
        WorldMapData.nSelMapPage = int.Parse(strMapID.Substring(4, 4)) - 1;

        UISceneManager.Instance.ChangeScene(SCENEType.UI_InGame);
    }

    /// <summary>
    /// Shows the icon of each gift pack the player has not bought (none on the Mi channel).
    /// </summary>
    public void RefreshEventChest()
    {
        bool bMi = Singleton<SinglePay>.Instance.OnlinePayType == PayType_Online.mi;
        m_btnFirstChest.gameObject.SetActive(!bMi && !UserInfo.Data.m_bFirstChestBuy);
        m_btnTimeChest.gameObject.SetActive(!bMi && !UserInfo.TimeChest_AlreadyBuy);
    }

    public override void OnSceneEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        UISceneManager.Instance.ChangeScene(SCENEType.UI_Main);
    }
}
