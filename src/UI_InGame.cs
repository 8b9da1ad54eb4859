/*
 * The fishing scene's UI (prefab "UI/IUI/UI_InGame", shown by UISceneManager for
 * SCENEType.UI_InGame). It holds the main panel with the reel button, the casting panel, the
 * tension panel and warning, the twinkle, the fish information, the combo and popup controls,
 * the top bar and the lens flare of a cast; UI_Actor sits on this view and is joined to it at
 * Start. The gear slots (m_arrEquipItem in EQUIP_UI_EVENT order from TapShop, m_arrSodaItem for
 * the three boosters) open the shop or the bag at their item, and gear that changed there is
 * loaded into the scene when it closes; RefreshEquip shows the equipped gear on them (icon,
 * grade, upgrade, uses left with a warning when few or none are left). The fever gauge shows the
 * fish landed towards a fever, and while it lasts the time left (a fever that has run out ends
 * here). The landing result shows a landed fish. The back key or the menu button pauses the
 * scene and opens View_MenuInGame, whose closing calls Resume.
 */
using System;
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
    public FightingMessage m_FightingMessage;
    public LensEffectObject m_LensEffect;

    public GameObject m_goLandingResult;
    public UISprite m_sprFever;
    public UILabel m_lblFever;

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

    void Update()
    {
        FeverTimeInfo fever = FeverTimeInfo.instance;
        if (fever.isEndFever(DateTime.Now))
        {
            fever.SetFeverInfo(DateTime.Now, fever.m_ResetDate, 0, 0, fever.m_iMaxAmount, 0);
            fever.Reset();
        }

        m_sprFever.fillAmount = fever.isActive() ? fever.GetFeverRemainTimePercent() : fever.GetFeverRemainGaugePercent();
        m_lblFever.text = fever.isActive() ? fever.GetFeverRemainTime() : string.Empty;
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

    public void RefreshEquip()
    {
        FishingEquipment equip = UserInfo.Data.m_equipment;
        ItemRodData rod = EquipInfo.currentRod;
        ItemReelData reel = EquipInfo.currentReel;
        ItemBaitData lure = EquipInfo.currentLure;
        ItemLineData line = EquipInfo.currentLine;

        SetEquipItem(EQUIP_UI_EVENT.TapRod, equip.m_nRodUID, rod == null ? 0 : rod.m_iGrade, rod == null ? 0 : rod.m_iMaxDuration);
        SetEquipItem(EQUIP_UI_EVENT.TapReel, equip.m_nReelUID, reel == null ? 0 : reel.m_iGrade, 0);
        SetEquipItem(EQUIP_UI_EVENT.TapLure, equip.m_nLureUID, lure == null ? 0 : lure.m_iGrade, 0);
        SetEquipItem(EQUIP_UI_EVENT.TapLine, equip.m_nLineUID, line == null ? 0 : line.m_iGrade, 0);

        long[] arrSodaUID = { equip.m_nSodaUID_1, equip.m_nSodaUID_2, equip.m_nSodaUID_3 };
        for (int i = 0; i < m_arrSodaItem.Length; i++)
        {
            FishingItem item = UserInfo.Instance.GetItem(arrSodaUID[i]);
            ItemEtcData soda = item == null ? null : GameData.GetItemEtc(item.m_strItemID);
            if (soda == null)
            {
                m_arrSodaItem[i].SetIt();
                continue;
            }
            m_arrSodaItem[i].SetIt(item.m_strItemID, ShopInfo.GetGradeColor(soda.m_iGrade));
            m_arrSodaItem[i].SetDuration("x" + item.m_iCount);
        }
    }

    /// <summary>
    /// A gear slot with its item: uses left of the most (a rod's durability) or, with no most, the
    /// count; yellow warning at a fifth or less left, red at none.
    /// </summary>
    void SetEquipItem(EQUIP_UI_EVENT evt, long nUID, int iGrade, int iMaxDuration)
    {
        EquipItem slot = m_arrEquipItem[(int)evt];
        FishingItem item = UserInfo.Instance.GetItem(nUID);
        if (item == null)
        {
            slot.SetIt();
            slot.SetWarning();
            return;
        }
        slot.SetIt(item.m_strItemID, ShopInfo.GetGradeColor(iGrade));
        slot.SetUpgradeText(item.m_iUpgrade > 0 ? "+" + item.m_iUpgrade : string.Empty);
        slot.SetDurationText(iMaxDuration > 0 ? item.m_iCount + "/" + iMaxDuration : "x" + item.m_iCount);
        slot.SetWarning(item.m_iCount * 5 <= iMaxDuration, item.m_iCount <= 0);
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
            RefreshEquip();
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
