/*
 * Manages the bottom button bar shared by the main screen and the world map. Awake gives the
 * quest, fish book, achievement and chest buttons default actions. Each click handler calls its
 * overridable delegate if set, then logs two analytics events through OnEvent. In() lays out the
 * buttons for m_CurrBottomType: every button is parked under m_cacheBtnParent, then the mode's
 * five are moved into the grid. It then refreshes the quest marks. Start registers number badges
 * with MarkMgr.
 */
using UnityEngine;

public class View_BarBottom : IViewInner
{
    private static View_BarBottom _instance;

    public static View_BarBottom Instance
    {
        get
        {
            if (_instance != null)
                return _instance;
            // When no instance exists, the instance comes straight from IViewInner.InstantiateIt's
            // result, cast to this type.
            return IViewInner.InstantiateIt("View_BarBottom") as View_BarBottom;
        }
    }

    public UIGrid m_grid;
    public Transform m_cacheBtnParent;   // 按钮隐藏的时间 存储的位置
    public UISprite m_sprBg;
    public UIButton m_btnQuest;
    public UIButton m_btnAqua;
    public UIButton m_btnAchievement;
    public UIButton m_btnFishBook;
    public UIButton m_btnChest;
    public UIButton m_btnBag;
    public UIButton m_btnFriendBattle;
    public UIButton m_btnRanking;
    public UIButton m_btnShop;

    public System.Action m_delQuest;
    public System.Action m_delAqua;
    public System.Action m_delAchievement;
    public System.Action m_delFishBook;
    public System.Action m_delChest;
    public System.Action m_delBag;
    public System.Action m_delFriendBattle;
    public System.Action m_delRanking;
    public System.Action m_delShop;

    /// <summary>
    /// In() reads this to pick the layout, so it must be set before In is called.
    /// </summary>
    public BottomBarType m_CurrBottomType;

    /// <summary>
    /// Quest marks are created lazily on first need, then only toggled on or off.
    /// </summary>
    private GameObject m_goBagMark;
    private GameObject m_goBoxMark;

    private GameObject m_goNumMark_Achievement;
    private GameObject m_goNumMark_FishBook;
    private GameObject m_goNumMark_Aquarium;
    private GameObject m_goNumMark_Chest;

    protected override void Awake()
    {
        base.Awake();

        _instance = this;

        m_delQuest = () => {
            ViewTiny_Quest.Instance.SetPopupMode(QUEST_MODE.Default);
            ViewTiny_Quest.Instance.Show();
        };

        m_delFishBook = () => {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
            var c = UI_FishBook.Instance;
            c.ActHide = (UI_FishBook v) => {};
            c.Show();

            // Any mode other than Main logs the world-map entry event.
            if (m_CurrBottomType == BottomBarType.Main)
            {
                DataEyeSDK.Instance.OnEvent("图鉴—主界面进入");
            }
            else
            {
                DataEyeSDK.Instance.OnEvent("图鉴—大钓场进入");
            }
        };

        m_delAchievement = () => {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
            UI_Achievement.Instance.Show();
            DataEyeSDK.Instance.OnEvent("成就—主界面进入");
        };

        m_delChest = () => {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
            var a = ViewTiny_TreasureChest.Instance;
            a.m_actCloseView = () => { };
            // Opens the chest view with entry index 0.
            a.m_iEntryIdxFromBoxBtn = 0;
            a.In();

            if (m_CurrBottomType == BottomBarType.Main)
            {
                DataEyeSDK.Instance.OnEvent("宝箱—主界面进入");
            }
            else
            {
                DataEyeSDK.Instance.OnEvent("宝箱—大钓场进入");
            }
        };

        // ---- Event Delegate ----
        EventDelegate.Add(m_btnQuest.onClick, () => {
            if (m_delQuest != null)    m_delQuest();
            OnEvent("任务");
        });
        
        EventDelegate.Add(m_btnAqua.onClick, () => { 
            if (m_delAqua != null)     m_delAqua(); 
            OnEvent("水族箱列表");
            DataEyeSDK.Instance.OnEvent("水族箱—大钓场进入");
        });
        
        EventDelegate.Add(m_btnAchievement.onClick, () => {
            if (m_delAchievement != null)  m_delAchievement();
            OnEvent("成就");
        });
        
        EventDelegate.Add(m_btnFishBook.onClick, () => {
            if (m_delFishBook != null)     m_delFishBook();
            OnEvent("图鉴");
        });
        
        EventDelegate.Add(m_btnChest.onClick, () => {
            if (m_delChest != null)        m_delChest();
            OnEvent("宝箱");
        });
        
        EventDelegate.Add(m_btnBag.onClick, () => {
            if (m_delBag != null)          m_delBag();            
            OnEvent("背包");
        });
        
        EventDelegate.Add(m_btnShop.onClick, () => {
            if (m_delShop != null)         m_delShop();
            OnEvent("商店");
        });
    }

    /// <summary>
    /// Sends two events. The first uses a screen-based ID and the button name as label. The second
    /// uses the button name plus a suffix as ID and the screen as label. Both follow
    /// UISceneManager.IsInMain, not m_CurrBottomType.
    /// </summary>
    private void OnEvent(string strCur)
    {
        OnBtnEvent(strCur);
        OnUISrcEvent(strCur);
    }

    private void OnBtnEvent(string strLabel)
    {
        string strEvetID = "世界地图底部列表";
        if (UISceneManager.IsInMain)
            strEvetID = "主界面底部列表";

        strEvetID += "操作";

        DataEyeSDK.Instance.OnEvent(strEvetID, strLabel);
    }

    private void OnUISrcEvent(string strEventID)
    {
        string strLabel = "世界地图底部列表";
        if (UISceneManager.IsInMain)
            strLabel = "主界面底部列表";

        strEventID += "来源";

        DataEyeSDK.Instance.OnEvent(strEventID, strLabel);
    }

    void Start()
    {
        Sign_NumMark();
    }

    private void OnDestroy()
    {
        _instance = null;
    }

    public override void In()
    {
        ChangeViewMode(m_CurrBottomType);
        UpdateQuestMark();
        base.In();
    }

    void ChangeViewMode(BottomBarType type)
    {
        m_CurrBottomType = type;

        // 先把所有的移动到 cache的地方
        MoveParent(m_cacheBtnParent, m_btnQuest, m_btnAqua, m_btnBag, m_btnChest,
                m_btnFishBook, m_btnFriendBattle,
                m_btnRanking, m_btnRanking, m_btnShop, m_btnAchievement);

        switch(m_CurrBottomType)
        {
            case BottomBarType.Main:
                // Main shows achievement, fish book, chest, bag and shop. WorldMap swaps
                // achievement for aqua. Any other type leaves the grid empty.
                MoveParent(m_grid,
                    m_btnAchievement,m_btnFishBook, m_btnChest, m_btnBag, m_btnShop);
                break;
            case BottomBarType.WorldMap:
                MoveParent(m_grid,
                    m_btnAqua, m_btnFishBook, m_btnChest,m_btnBag, m_btnShop);
                break;
        }
        // Makes UIGrid lay out its new children.
        m_grid.repositionNow = true;
    }

    /// <summary>
    /// 把所有的 都移动到指定的地方去
    /// 这个地方包括 页面内的各个位置 和 隐藏的指定位置，用来重生和销毁 活动按钮
    /// </summary>
    void MoveParent(Component showParent, params Component[] tts)
    {
        // Each button moves to y = -1000 under the new parent until the grid repositions it. Each
        // button is renamed to its index in this call, so the names are "0" to "4" in argument
        // order.
        for (int z = 0; z < tts.Length; z++)
        {
            tts[z].transform.parent = showParent.transform;
            tts[z].transform.localPosition = new Vector3(0, -1000, 0);
            tts[z].name = z.ToString(); // 要基于 目前的名字 唯一，所以用数字表示下
        }
    }

    void ShowG(Component t)
    {
        t.gameObject.SetActive(true);
    }

    /// <summary>
    /// When one argument is given, the single-Component overloads are chosen over the params
    /// versions.
    /// </summary>
    void ShowG(params Component[] tt)
    {
        for (int z = 0; z < tt.Length; z++)
            tt[z].gameObject.SetActive(true);
    }

    void HideG(Component t)
    {
        t.gameObject.SetActive(false);
    }

    void HideG(params Component[] tt)
    {
        for (int z = 0; z < tt.Length; z++)
            tt[z].gameObject.SetActive(false);
    }

    /// <summary>
    /// Both marks are hidden first, then each is shown again only while a matching quest category
    /// is running. Equip quests mark the shop button, and box quests mark the chest button.
    /// </summary>
    public void UpdateQuestMark()
    {
        if (m_goBagMark != null)
            m_goBagMark.SetActive(false);

        if (m_goBoxMark != null)
            m_goBoxMark.SetActive(false);

        bool b = QuestInfo.Instance.CheckRunningQuest_Category("box"); // 是否有 宝箱
        bool c = QuestInfo.Instance.CheckRunningQuest_Category("equip");// 是否有 装备

        if (c)
        {
            if (m_goBagMark == null)
                m_goBagMark = UnityUtil.LoadQuestMark(m_btnShop.transform, Vector3.zero);
            else m_goBagMark.SetActive(true);
        }
        if (b)
        {
            if (m_goBoxMark == null)
                m_goBoxMark = UnityUtil.LoadQuestMark(m_btnChest.transform, Vector3.zero);
            else m_goBoxMark.SetActive(true);
        }
    }

    public void Sign_NumMark()
    {
        //下面生成标记 数字的
        Vector3 local = new Vector3(22, 28);
        NumMarkAttr m1 = new NumMarkAttr(){
            eType = NumMarkType.Achievement,goParent = m_btnAchievement.gameObject,vBornPos = local};
        NumMarkAttr m2 = new NumMarkAttr(){
            eType = NumMarkType.FishBook,goParent = m_btnFishBook.gameObject,vBornPos = local};
        NumMarkAttr m3 = new NumMarkAttr(){
            goParent = m_btnAqua.gameObject,vBornPos = local};
        NumMarkAttr m4 = new NumMarkAttr(){
            eType = NumMarkType.TreasureChest,goParent = m_btnChest.gameObject,vBornPos = local};
        
        MarkMgr.Instance.Sign_NumMark(m1);
        MarkMgr.Instance.Sign_NumMark(m2);
        MarkMgr.Instance.Sign_NumMark(m3);
        MarkMgr.Instance.Sign_NumMark(m4);
    }
}
