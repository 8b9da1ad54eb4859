/*
 * The fishing scene's UI (prefab "UI/IUI/UI_InGame", shown by UISceneManager for
 * SCENEType.UI_InGame). It holds the main panel with the reel button, the casting panel, the
 * tension panel and warning, the twinkle, the fish information, the combo and popup controls and
 * the top bar; UI_Actor sits on this view and is joined to it at Start. The gear slots
 * (m_arrEquipItem in EQUIP_UI_EVENT order from TapShop, m_arrSodaItem for the three boosters)
 * open the shop or the bag at their item, and gear that changed there is loaded into the scene
 * when it closes. The back key or the menu button pauses the scene and opens View_MenuInGame,
 * whose closing calls Resume.
 */
using UnityEngine;

public class UI_InGame : IView_UI
{
    private static UI_InGame _instance;

    public UI_InGame_MainCtrl m_mainCtrl;
    public UI_InGame_CastingCtrl m_castingCtrl;
    public UI_InGame_SomeEffectCtrl m_SomeEffectCtrl;
    public UI_InGame_ComboCtrl m_ComboCtrl;
    public View_BarTop m_TopBarCtrl;

    public InGameTension m_InGameTension;
    public InGameTensionWarning m_InGameTensionWarning;
    public TwinkleObject m_TwinkleObject;
    public InGameFishingInfo m_InGameFishingInfo;

    public UIButton m_btnMenu;
    public GameObject m_goEquip;
    public EquipItem[] m_arrEquipItem;
    public SodaItem[] m_arrSodaItem;

    public static UI_InGame Instance
    {
        get
        {
            if (_instance == null)
            {
                return IView_UI.InstantiateIt("UI_InGame") as UI_InGame;
            }

            return _instance;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        _instance = this;

        EventDelegate.Add(m_btnMenu.onClick, OnSceneEscape);

        for (int i = 0; i < m_arrEquipItem.Length; i++)
        {
            EQUIP_UI_EVENT evt = (EQUIP_UI_EVENT)i;

            m_arrEquipItem[i].m_evt = evt;
            m_arrEquipItem[i].m_callBack = DelegateInGameEquipEvent;
            m_arrEquipItem[i].Init(evt == EQUIP_UI_EVENT.TapRod || evt == EQUIP_UI_EVENT.TapReel);
        }

        for (int i = 0; i < m_arrSodaItem.Length; i++)
        {
            m_arrSodaItem[i].m_evt = EQUIP_UI_EVENT.TapBooster1 + i;
            m_arrSodaItem[i].m_callBack = DelegateInGameEquipEvent;
        }
    }

    void Start()
    {
        if (!UI_Actor.InitOK)
        {
            UI_Actor.Instance.Init();
        }
    }

    public override void OnSceneEscape()
    {
        SceneMgr_InGame.Instance.m_bPauseShow = true;
        View_MenuInGame.Instance.In();
    }

    public void Resume()
    {
        SceneMgr_InGame.Instance.m_bPauseShow = false;
        m_mainCtrl.TweenReelActive(true);
    }

    public void OnBag()
    {
        GoShopOrBag(false, -9999L, BagViewItemType.Rod);
    }

    public void DelegateInGameEquipEvent(EQUIP_UI_EVENT evt)
    {
        FishingEquipment equip = UserInfo.Data.m_equipment;

        switch (evt)
        {
            case EQUIP_UI_EVENT.TapShop:
                GoShopOrBag(true, -9999L, BagViewItemType.Rod);
                break;
            case EQUIP_UI_EVENT.TapKeys:
                GoShopOrBag(true, -9999L, BagViewItemType.Chest);
                break;
            case EQUIP_UI_EVENT.TapLure:
                GoShopOrBag(false, equip.m_nLureUID, BagViewItemType.Lure);
                break;
            case EQUIP_UI_EVENT.TapLine:
                GoShopOrBag(false, equip.m_nLineUID, BagViewItemType.Line);
                break;
            case EQUIP_UI_EVENT.TapRod:
                GoShopOrBag(false, equip.m_nRodUID, BagViewItemType.Rod);
                break;
            case EQUIP_UI_EVENT.TapReel:
                GoShopOrBag(false, equip.m_nReelUID, BagViewItemType.Reel);
                break;
            case EQUIP_UI_EVENT.TapBooster1:
                GoShopOrBag(false, equip.m_nSodaUID_1, BagViewItemType.Etc);
                break;
            case EQUIP_UI_EVENT.TapBooster2:
                GoShopOrBag(false, equip.m_nSodaUID_2, BagViewItemType.Etc);
                break;
            case EQUIP_UI_EVENT.TapBooster3:
                GoShopOrBag(false, equip.m_nSodaUID_3, BagViewItemType.Etc);
                break;
        }
    }

    /// <summary>
    /// Opens the shop or the bag at an item (-9999 for none); when it closes, the gear whose
    /// equipped item changed meanwhile is loaded again, the fight values follow and the user
    /// data is saved.
    /// </summary>
    void GoShopOrBag(bool bShop, long nItemUID, BagViewItemType eType)
    {
        long nOldRodUID = UserInfo.Data.m_equipment.m_nRodUID;
        long nOldReelUID = UserInfo.Data.m_equipment.m_nReelUID;
        long nOldLureUID = UserInfo.Data.m_equipment.m_nLureUID;
        long nOldLineUID = UserInfo.Data.m_equipment.m_nLineUID;

        SoundManager.Instance.PlayUISound(UI_SOUND.BtnGoShop);

        ShopInfo.Instance.m_delegateHide = delegate()
        {
            FishingEquipment equip = UserInfo.Data.m_equipment;
            InGameProc proc = InGameProc.Instance;

            if (nOldRodUID != equip.m_nRodUID) proc.LoadRod();
            if (nOldReelUID != equip.m_nReelUID) proc.LoadReel();
            if (nOldLureUID != equip.m_nLureUID) proc.LoadLure();
            if (nOldLineUID != equip.m_nLineUID) proc.ChangeFishLine();

            EquipUtil.SetEquipInfo();
            UserInfo.SaveNow();
        };

        if (bShop)
        {
            ShopInfo.Instance.ShowGotoInShop(nItemUID, eType);
        }
        else
        {
            ShopInfo.Instance.ShowGotoInMy(nItemUID, eType);
        }
    }
}
