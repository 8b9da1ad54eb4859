/*
 * Runs an item-upgrade popup in two stages. RefreshUI fills the base panel from m_data: name,
 * grade stars, prices scaled by DCRate, and previews of each rod option. The gold and cash buttons
 * pass the player's choice to m_delegateCommand, which the owner of the view supplies.
 * UpgradeFromBase then runs three coroutines in order while ViewMask locks input: the icon moves
 * into the upgrade panel, a progress bar fills and m_delRefresh is called, and the result is shown
 * row by row. The Yes button reverses the icon move. The static _instance is set in Awake and
 * cleared in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 道具升级始祖UI
// 继承IView_Tiny是由于，把它当0层处理
public class ViewTiny_Upgrade : IView_Tiny
{
    public enum ButtonType
    {
        UseCash = 0,    // 包月用户 使用现金升级
        UseGold = 1,    // 普通用户 使用金币升级
    };

    private const float sppedGlow = 90f;
    private const float scaleIcon = 0.85f;
    private const float timeFadeIn = 0.2f;
    private const float timeFadeOut = 1f;

    /// <summary>
    /// Assigned in Awake. Instance relies on that assignment after IView_Tiny.InstantiateIt creates
    /// the prefab, so the getter returns null if Awake has not run.
    /// </summary>
    private static ViewTiny_Upgrade _instance;

    public UILabel m_lblTitle;
    public UIButton m_btnClose;
    public UIButton m_btnUseGold;   // 使用金币进行升级的功能
    public UILabel m_lblUseGoldDes; // 使用金币的文字
    public UIButton m_btnUseCash;   // 使用现金进行升级的功能
    public UILabel m_lblUseCashDes; // 使用现金的文字
    public UISprite m_sprIcon;      // 装备图片
    public UISprite m_sprStarBg;    // 装备星级框图片
    public UISprite[] m_arrSprStar; // 5个星星
    public UILabel m_lblUpgradeCount;   // 升级次数
    public UILabel m_lblEquipName;  // 装备名字
    public UILabel m_lblRemainUpCount;  // 升级剩余次数（右上的）
    public UILabel m_lblEquipAttr1_Name; // 装备的当前(手竿的)属性名字
    public UILabel m_lblEquipAttr1_OldVal; // 装备的当前(手竿的)属性升级前的值
    public UILabel m_lblEquipAttr1_CurVal; // 装备的当前(手竿的)属性升级后的值
    public UILabel m_lblNormalUpDes; // 普通升级描述
    public UILabel m_lblHighUpDes; // 高级升级描述

    private bool m_bNowProgress = false; // 是否正在进行购买过程

    private Transform m_tmGlow; // 光环
    private int m_down_grade = 0;   // 将武器等级往后降几级

    #region 动画相关
    private float m_rotate = 0f; // 光环的旋转量
    #endregion 动画相关

    // 升级开始前
    public UIPanel m_panelBase;
    // 升级进行中
    public UIPanel m_panelUpgrade;
    /// <summary>
    /// Transform of the item icon. It is reparented into m_panelUpgrade by Action01_MoveToReady and
    /// back to m_tmOriUpgradeIcon by UpgradeBack.
    /// </summary>
    private Transform m_tmUpgradeIcon;
    /// <summary>
    /// Parent of the icon captured in Awake, before any reparenting, so UpgradeBack can return the
    /// icon to the base panel.
    /// </summary>
    private Transform m_tmOriUpgradeIcon;
    public Transform m_tmUpgradeSuccess;
    public UIProgressBar m_barUpgrade;
    public UILabel m_lblTitle_up;
    public UILabel m_lblEquipName_up;
    public GameObject m_goBaseAttr_up;
    public GameObject[] m_goAddAttrArr_up;
    public UISprite m_sprBg02_up;
    public Transform m_tmBg03_up;
    public UIButton m_btnYes_up;
    public GameObject m_goSuccessBg_up;

    /// <summary>
    /// Read only in the result stage (Action03_UpgradeEnd and SetShowBaseAttr_up), where it selects
    /// the title key, fireworks, colors and the success background. It must hold the outcome before
    /// that stage starts.
    /// </summary>
    public bool m_bUpgradeSuccess = false;

    /// <summary>
    /// Text of the old-value label captured at the start of Action01_MoveToReady, before
    /// m_delRefresh can change m_data. It already contains the arrow text that RefreshUI appends.
    /// </summary>
    private string m_strOldDamage;
    
    // 面版数据
    public ViewDataUpgrade m_data = new ViewDataUpgrade();

    /// <summary>
    /// Set to true by OnBuy_Gold and false by OnBuy_Cash. It is passed to m_delegateCommand and
    /// later picks the next-value color and whether option rows show the previous level.
    /// </summary>
    private bool m_play_gold = true;    // 用于区别最终是否扣除物品

    // deleget Hide
    public delegate void DelegateHide();
    /// <summary>
    /// Starts as a no-op lambda so callers need no null check unless someone assigns null.
    /// </summary>
    public DelegateHide m_delHide = () => { };

    // delegate command 命令
    public delegate void DelegateCommand(bool isgold);
    /// <summary>
    /// Receives m_play_gold: true for the gold path, false for the cash path.
    /// </summary>
    public DelegateCommand m_delegateCommand = (bool a) => { };

    #region 升级相关动作
    /// <summary>
    /// Called exactly once per upgrade, from Action02_UpgradeRunn, after the bar reaches 0.95 and
    /// before the result is shown.
    /// </summary>
    public System.Action m_delRefresh = () => { };

    #endregion 升级相关动作

    public static ViewTiny_Upgrade Instance
    {
        get
        {
            if (!_instance)
                IView_Tiny.InstantiateIt("ViewTiny_Upgrade");
            return _instance;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        bDestroyOnClose = true;

        _instance = this;

        m_tmUpgradeIcon = m_sprIcon.transform;
        // Captured before any reparenting, so the stored value is the icon's home parent in the
        // base panel.
        m_tmOriUpgradeIcon = m_sprIcon.transform.parent;

        EventDelegate.Add(m_btnClose.onClick, () => {
            OnClose();
        });
        
        EventDelegate.Add(m_btnUseGold.onClick, () => {
            OnBuy_Gold();
        });

        EventDelegate.Add(m_btnUseCash.onClick, () => {
            OnBuy_Cash();
        });

        EventDelegate.Add(m_btnYes_up.onClick, () => {
            OnBack();
        });
    }

    void Start()
    {
        // The upgrade panel stays hidden until Action01_MoveToReady positions it and brings it in.
        m_panelUpgrade.gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        _instance = null;
    }

    public override void In()
    {
        base.In();
        
        // The base panel sits one depth above this view's panel and the upgrade panel two above.
        // The upgrade layer therefore draws over the base while both are visible during the
        // transition.
        m_panelBase.depth = mPanel.depth + 1;
        m_panelUpgrade.depth = mPanel.depth + 2;
        
        m_panelBase.BringInSelf();
        m_panelUpgrade.DisMissSelf();
    }

    public override void Out()
    {
        base.Out();
    }

    /// <summary>
    /// Entry point for the upgrade animation. UpgradeStart re-enables m_btnYes_up when the sequence
    /// ends.
    /// </summary>
    public void UpgradeFromBase()
    {
        StartCoroutine(UpgradeStart());
    }

    private void OnBack()
    {
        // Disabled first so a second tap cannot start another UpgradeBack while one is running.
        m_btnYes_up.isEnabled = false;
        StartCoroutine(UpgradeBack());
    }

    /// <summary>
    /// The three stages are chained with yield return StartCoroutine, so each stage finishes before
    /// the next starts. The input lock spans all of them. Quest progress is reported only after
    /// LessonEnd.
    /// </summary>
    IEnumerator UpgradeStart()
    {
        ViewMask.Instance.Lock(true);
        yield return null;
        yield return StartCoroutine(Action01_MoveToReady());
        yield return StartCoroutine(Action02_UpgradeRunn());
        yield return StartCoroutine(Action03_UpgradeEnd());

        if (UserInfo.LessonEnd)
        {
            UserInfo.UpdateQuest_ItemUpgrade(m_data.ItemID);
        }
        ViewMask.Instance.Lock(false);
        m_btnYes_up.isEnabled = true;
    }

    /// <summary>
    /// Reverses Action01_MoveToReady. It stops the fireworks and plays MoveToBase while the base
    /// panel fades back in over 0.4 s. After that wait the icon goes back to its original parent,
    /// and one frame later the upgrade panel is hidden.
    /// </summary>
    IEnumerator UpgradeBack()
    {
        UIParticleCtrl.PlayFireWork(false);
        m_tmUpgradeSuccess.gameObject.SetActive(false);
        m_tmUpgradeIcon.animation.Play("MoveToBase");
        m_panelBase.BringInSelf(0.4f);
        yield return new WaitForSeconds(0.4f);
        // The icon is deactivated and reactivated around the parent change, the same pattern used
        // in Action01_MoveToReady.
        m_tmUpgradeIcon.gameObject.SetActive(false);
        m_tmUpgradeIcon.parent = m_tmOriUpgradeIcon;
        m_tmUpgradeIcon.gameObject.SetActive(true);
        yield return null;

        m_panelUpgrade.gameObject.SetActive(false);
    }

    IEnumerator Action01_MoveToReady()
    {
        m_strOldDamage = m_lblEquipAttr1_OldVal.text;
        // Resets the upgrade panel to its starting layout, so stretching from a previous upgrade
        // does not accumulate.
        PanelUpgrade_ReadyTo();
        m_panelUpgrade.transform.localPosition = Vector3.zero;
        m_panelUpgrade.BringInSelf();

        // 将图标换个置放位置
        m_tmUpgradeIcon.gameObject.SetActive(false);
        // The icon is moved under the upgrade panel so it stays visible while the base panel is
        // dismissed.
        m_tmUpgradeIcon.parent = m_panelUpgrade.transform;
        m_tmUpgradeIcon.gameObject.SetActive(true);

        yield return null;

        // 图标放大换到指定区域
        m_tmUpgradeIcon.animation.Play("MoveToUpgrade");
        m_panelBase.DisMissSelf(0.4f);

        // The 0.5 s wait covers the 0.4 s dismissal of the base panel before the success effect
        // turns on.
        yield return new WaitForSeconds(0.5f); // 配合动画时间
        m_tmUpgradeSuccess.gameObject.SetActive(true);
        yield return null;
    }

    IEnumerator Action02_UpgradeRunn()
    {
        m_barUpgrade.gameObject.SetActive(true);
        m_lblEquipName_up.text = m_data.ItemNameBefore;
        m_lblEquipName_up.color = ShopInfo.GetGradeColor(m_data.ItemGrade);
        m_lblEquipName_up.gameObject.SetActive(true);
        // 进度条开始慢慢读取
        float vValue = 0;
        // The bar rises 0.5 per second from 0, so reaching 0.95 takes about 1.9 s, roughly 114
        // frames at 60 fps.
        while (vValue < 0.95f)
        {
            vValue += Time.deltaTime * 0.5f;
            m_barUpgrade.value = vValue;
            yield return null;
        }
        
        // m_delRefresh runs here, after the wait and before the bar is forced to 1. Anything it
        // changes in m_data is visible to the result stage.
        m_delRefresh();

        m_barUpgrade.value = 1f;
        yield return new WaitForSeconds(0.25f);
        yield return null;
        // ItemNameBefore is read again after m_delRefresh, so the label follows any name change
        // that callback made.
        m_lblEquipName_up.text = m_data.ItemNameBefore;
        m_barUpgrade.gameObject.SetActive(false);
    }

    IEnumerator Action03_UpgradeEnd()
    {
        if (m_bUpgradeSuccess)
        {
            UIParticleCtrl.PlayFireWork();
        }

        yield return null;
        string title = m_bUpgradeSuccess ? "_Shop_UpgradeSuccess" : "_Shop_UpgradeFail";
        m_lblTitle_up.SetText(title);
        m_lblTitle_up.gameObject.SetActive(true);
        m_goSuccessBg_up.SetActive(m_bUpgradeSuccess);
        SetShowBaseAttr_up();

        // Three cases set the next-value color. Success by gold gives white, success by cash gives
        // the green tag, and failure gives red.
        string strNextColor = string.Empty;
        if (m_bUpgradeSuccess)
        {
            if (m_play_gold)
                strNextColor = "[FFFFFF]";
            else
                strNextColor = "[2BFFA6]";
        }
        else
        {
            strNextColor = "[FF0000]";
        }
        
        int addAttrIdx = 0;
        string arrow = LocalizationFish.Get("_Shop_->");
        // Each parsed option fills one row of m_goAddAttrArr_up, indexed by addAttrIdx in list
        // order.
        List<RodOptionValue> optList = GameData.ParsingRodOption(m_data.RodOption);
        foreach (RodOptionValue rod in optList)
        {
            string strName = GameData.LocalizationRodOptionName(rod);
            string strPreValue = GameData.LocalizationRodOptionValue(rod);
            string strCurrValue = strPreValue;
            // Only a successful cash upgrade lowers the level by one to build the previous value.
            // For upgrade 3, the row shows the level-2 value → the level-3 value. In every other
            // case both sides show the same string.
            if (m_bUpgradeSuccess && !m_play_gold)
            {
                rod.upgrade -= 1;
                strPreValue = GameData.LocalizationRodOptionValue(rod);
            }

            strName = "[69B5FF]" + strName + ":";
            strPreValue = "[69B5FF]" + strPreValue + arrow;
            strCurrValue = strNextColor + strCurrValue;
            SetShowAddAttr_up(addAttrIdx, strName, strPreValue, strCurrValue);
            ++addAttrIdx;
        }

        yield return null;

        m_btnYes_up.gameObject.SetActive(true);
        // Rows appear one at a time, and each is followed by a 34-unit stretch. Three options grow
        // the background from 340 to about 442.
        for (int z = 0; z < addAttrIdx; ++z)
        {
            m_goAddAttrArr_up[z].SetActive(true);
            yield return StartCoroutine(StretchBgAndBottom());
        }

        yield return null;
    }

    /// <summary>
    /// Grows m_sprBg02_up and moves m_tmBg03_up down by the same amount at 340 units per second (34
    /// × 10), so each step takes about 0.1 s. It starts from the current height, so successive
    /// calls stack.
    /// </summary>
    IEnumerator StretchBgAndBottom()
    {
        float oriBg = m_sprBg02_up.height;
        Vector3 oriBottom = m_tmBg03_up.transform.localPosition;
        float itp = 34f;

        float currBg = oriBg;
        float nextBg = oriBg + itp;

        Vector3 nextBottom = oriBottom - new Vector3(0, itp, 0);
        while(currBg < nextBg)
        {
            currBg += itp * Time.deltaTime * 10f;
            oriBottom.y -= itp * Time.deltaTime * 10f;
            // The cast to int truncates. currBg keeps the fractional part, so the fractions are
            // not lost between frames.
            m_sprBg02_up.height = (int)currBg;
            m_tmBg03_up.localPosition = oriBottom;
            yield return null;
        }
        yield return null;
    }

    private void PanelUpgrade_ReadyTo()
    {
        m_goSuccessBg_up.SetActive(false);
        m_barUpgrade.value = 0;
        m_barUpgrade.gameObject.SetActive(false);
        m_lblTitle_up.gameObject.SetActive(false);
        m_lblEquipName_up.gameObject.SetActive(false);
        m_goBaseAttr_up.SetActive(false);
        for (int z = 0; z < m_goAddAttrArr_up.Length; ++z)
        {
            m_goAddAttrArr_up[z].SetActive(false);
        }
        m_btnYes_up.gameObject.SetActive(false);
        // Fixed starting size and bottom position that StretchBgAndBottom grows from on every
        // upgrade.
        m_sprBg02_up.height = 340;
        m_tmBg03_up.transform.localPosition = new Vector3(0f, -240f, 0f);
        m_tmUpgradeSuccess.gameObject.SetActive(false);
    }

    private void SetShowBaseAttr_up()
    {
        string strName = m_data.ItemDiffName;
        // The snapshot from Action01 is the "before" text, and ItemDiffOldVal, read after
        // m_delRefresh, is the "after" text.
        string strOldVal = m_strOldDamage;
        string strNewVal = m_data.ItemDiffOldVal.ToString();

        Transform tm = m_goBaseAttr_up.transform;
        tm.FindChild("lblDes").GetComponent<UILabel>().text = strName;
        tm.FindChild("lblOld").GetComponent<UILabel>().text = strOldVal;
        UILabel lbl = tm.FindChild("lblNew").GetComponent<UILabel>();
        lbl.text = strNewVal;
        // A success shows the new value in the same green-cyan as the base panel. A failure shows
        // it in red.
        lbl.color = m_bUpgradeSuccess ? new Color(0, 1, 0.64f) : Color.red;
        m_goBaseAttr_up.SetActive(true);
    }

    // 设置 新的属性显示
    private void SetShowAddAttr_up(int idx, string des, string oldAttr, string newAttr)
    {
        // Children are found by the names lblDes, lblOld and lblNew. idx must be a valid index
        // into m_goAddAttrArr_up.
        Transform tm = m_goAddAttrArr_up[idx].transform;
        tm.FindChild("lblDes").GetComponent<UILabel>().text = des;
        tm.FindChild("lblOld").GetComponent<UILabel>().text = oldAttr;
        tm.FindChild("lblNew").GetComponent<UILabel>().text = newAttr;
    }

    private void CalcBarSpeed() // 计算控制动画速度
    {
    }

    public void Show() // 显示 升级面板
    {
        // In() runs only when the view is not already running. Calling Show again just refreshes
        // the panel.
        if (!Running)
            In();
        StartCoroutine(ReadyRefresh());
    }

    private IEnumerator ReadyRefresh()
    {
        // RefreshUI runs one frame after Show, so values written to m_data in the same frame as
        // Show are picked up.
        yield return null;
        RefreshUI(false, false);
    }

    public void ResetBuyBtnState(bool isEnable)
    {
        if (isEnable)
        {
            m_btnUseGold.isEnabled = true;
            // Default colors are restored only when the buttons are enabled. Disabling leaves the
            // colors to UIButton.
            m_btnUseGold.ResetDefaultColor();
            m_btnUseCash.isEnabled = true;
            m_btnUseCash.ResetDefaultColor();
        }
        else
        {
            m_btnUseGold.isEnabled = false;
            m_btnUseCash.isEnabled = false;
        }
    }

    public override void OnTinyEscape()
    {
        // Escape behaves exactly like the close button.
        OnClose();
    }

    #region 升级 购买相关话 functions

    /// <summary>
    /// 使用金币购买物品
    /// </summary>
    void OnBuy_Gold()
    {
        ViewMask.Instance.LockSecondAndWaiting(0.5f);

        SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
        m_play_gold = true;
        // Post-increment: the old value is compared, so the confirmation dialog appears while it
        // is 0 through 3, which covers the first four gold presses. Later presses send the command
        // directly. The counter advances even when the player cancels.
        if (UserInfo.PlayData.m_iIndexCount++ < 4)
        {     
            ViewTiny_Common v = ViewTiny_Common.InstantiateIt();
            v.ActHide = null;
            v.ActJudge1 = (ViewTiny_Common view, bool yes) =>
            {
                // Cancel only hides the dialog. The buttons stay enabled and no command is sent.
                if (!yes)
                {
                    view.Hide();
                    return;
                }

                // Both buttons are disabled before the command is sent, so no second purchase can
                // start. RefreshUI re-enables them through ResetBuyBtnState.
                m_btnUseGold.isEnabled = false;
                m_btnUseCash.isEnabled = false;
                m_delegateCommand(m_play_gold);
                view.Hide();
                return;
            };
            v.m_lblContent.text = LocalizationFish.Get("_Shop_UpgradeNormalLost") + "\n" + LocalizationFish.Get("_Shop_UpgradeNormalQuastion");
            v.m_btnYes1.Text.SetText("_Confirm");
            v.m_lblTitle.SetText("_Shop_UpgradeByGold");
            v.Show();
        }
        else
        {
            m_btnUseGold.isEnabled = false;
            m_btnUseCash.isEnabled = false;
            m_delegateCommand(m_play_gold);
        }
    }

    /// <summary>
    /// 使用现金购买物品
    /// </summary>
    void OnBuy_Cash()
    {
        ViewMask.Instance.LockSecondAndWaiting(0.5f);
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
        // The cash path skips the confirmation dialog entirely.
        m_play_gold = false;
        m_btnUseGold.isEnabled = false;
        m_btnUseCash.isEnabled = false;
        m_delegateCommand(m_play_gold);
    }

    void OnClose()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        Out();
        // Passes null to ViewInner_EquipQuest.Quest before the quest-completion check runs.
        ViewInner_EquipQuest.Quest(null);   // 为了确定
        UserInfo.CheckQuestCompleteAndShow();
    }

    /// <summary>
    /// 刷新面板UI函数
    /// </summary>
    /// <param name="b_UpgradeEnd"> 升级是否结束</param>
    /// <param name="b_UpgradeResult"> 升级结果 ：true 表示成功， false 表示失败</param>
    void RefreshUI(bool b_UpgradeEnd, bool b_UpgradeResult)
    {
        // The buttons are enabled only while ItemUpgradeCount is below 10. At 10 both are
        // disabled.
        ResetBuyBtnState(m_data.ItemUpgradeCount < 10);
        // 没有 升级 的时候 不显示 字符
        if (m_data.ItemUpgradeCount > 0)
            m_lblUpgradeCount.text = string.Format("+{0}", m_data.ItemUpgradeCount);
        else
            m_lblUpgradeCount.text = string.Empty;
        m_lblEquipName.text = m_data.ItemNameBefore;
        m_lblEquipName.color = ShopInfo.GetGradeColor(m_data.ItemGrade);
        m_lblTitle.SetText("_Shop_UpgradeTitle");
        m_lblEquipAttr1_Name.text = m_data.ItemDiffName;
        m_lblEquipAttr1_OldVal.text = m_data.ItemDiffOldVal.ToString() + " " + LocalizationFish.Get("_Shop_->");
        m_lblEquipAttr1_CurVal.text = m_data.ItemDiffNewVal.ToString();
        m_lblEquipAttr1_CurVal.color = new Color(0, 1, 0.64f, 0);

        if (m_data.GoldPrice > 0)
        {
            m_lblUseGoldDes.color = new Color(38.0f / 255.0f, 94.0f / 255.0f, 148.0f / 255.0f);
            m_lblUseGoldDes.SetText("_Shop_UpgradeByGold");
            // The displayed price is the ceiling of price × DCRate. For example, 999 × 0.85 =
            // 849.15 shows as 850. The format adds group separators.
            int goldPrice = Mathf.CeilToInt(m_data.GoldPrice * m_data.DCRate);
            m_btnUseGold.Text.text = string.Format("{0:n0}", goldPrice);
        }
        else
        {
            // A price of zero or less hides that purchase button.
            m_btnUseGold.gameObject.SetActive(false);
        }

        if (m_data.CashPrice > 0)
        {
            m_lblUseCashDes.color = new Color(168.0f / 255.0f, 75.0f / 255.0f, 0);
            m_lblUseCashDes.SetText("_Shop_UpgradeByJewel");

            int cashPrice = Mathf.CeilToInt(m_data.CashPrice * m_data.DCRate);
            m_btnUseCash.Text.text = string.Format("{0:n0}", cashPrice);
        }
        else
        {
            m_btnUseCash.gameObject.SetActive(false);
        }


        m_sprIcon.spriteName = m_data.IconName;
        m_sprStarBg.color = ShopInfo.GetGradeColor(m_data.ItemGrade);

        // Stars with an index below ItemGrade are shown. Grade 3 shows stars 0–2 and hides the
        // rest.
        for (int z = 0; z < m_arrSprStar.Length; ++z)
        {
            if (z >= (m_data.ItemGrade))
            {
                m_arrSprStar[z].gameObject.SetActive(false);
            }
            else
            {
                m_arrSprStar[z].gameObject.SetActive(true);
            }
        }

        Color col = new Color(0, 1, 0.64f);
        m_lblEquipAttr1_CurVal.color = col;
        string arrow = LocalizationFish.Get("_Shop_->");
        // The string starts with the tip and a newline. The Length check is therefore true for
        // every option, and each option line gets another newline before it.
        string newValueDesc = LocalizationFish.Get("_Shop_UpgradeJewelTip") + "\n";
        List<RodOptionValue> optList = GameData.ParsingRodOption(m_data.RodOption);
        foreach (RodOptionValue rod in optList)
        {
            if (newValueDesc.Length > 0)
                newValueDesc += "\n";
            string oldName = GameData.LocalizationRodOptionName(rod);
            string oldValue = GameData.LocalizationRodOptionValue(rod);
            // Raising the parsed option's upgrade by one renders the next-level value. Upgrade 2
            // shows the level-2 value → the level-3 value.
            rod.upgrade += 1;
            string newValue = GameData.LocalizationRodOptionValue(rod);
            newValueDesc += string.Format("[69B5FF]{0}: {1} {2} [2BFFA6]{3}", oldName, oldValue, arrow, newValue);
        }
        m_lblHighUpDes.text = newValueDesc;
        if (null != m_lblNormalUpDes)
        {
            m_lblNormalUpDes.text = LocalizationFish.Get("_Shop_UpgradeGoldTip");
        }
        if (null != m_lblRemainUpCount)
        {
            string remainUpText = LocalizationFish.Get("_Shop_UpgradeRemainNum");
            // Remaining count is the maximum grade minus ItemUpgradeCount. With a maximum of 10
            // and a count of 4, it shows 6.
            m_lblRemainUpCount.text = remainUpText + " : " + string.Format("{0}", GameData.GetMaxUpgradeGrade() - m_data.ItemUpgradeCount);
        }
    }

    #endregion 升级 购买相关话 functions
}
