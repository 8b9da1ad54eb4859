/*
 * Jewel shop popup with two tabs. The SMS tab shows PayData entries loaded from GameData. The
 * online-bank tab shows hard-coded prices and amounts. Awake binds the tab and OK buttons and
 * loads ListPay. Start picks a layout from IsOnlySanWang and fires the initial tab's onClick,
 * which runs TabChange. TabChange fills each item's labels and rebinds its buy button to send a
 * TPayMsg through MsgManager.BuyCash. When the online pay type is mi, the SMS tab instead shows a
 * ViewInner_MiCashShop in its own container. Closing destroys the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class UI_BuyJewel : IView_Tiny
{
    public static UI_BuyJewel Instance;
    public UIButton m_Internetbank;
    public GameObject m_InternetbankBg;
    public UIButton m_SMS;
    public GameObject m_SMSBg;
    public GameObject[] m_goBaseItems;
    public Transform m_tmContainerBase; //<<< 原钻石界面组件
    public Transform m_tmCatainerMi; //<<< 小米钻石界面组件
    GameObject objItem6;
    private int nAdd = 0;
    public List<PayData> ListPay;
    /// <summary>
    /// These five arrays are index-aligned: entry i of each describes the same online package.
    /// </summary>
    private string[] arrStrOnlineName = new string[5]
    {"428元钻石礼包","8元钻石礼包","30元钻石礼包", "68元钻石礼包", "198元钻石礼包"};
    string[] jiage = new string[5] { "428", "8", "30", "68", "198" };
    string[] buy = new string[5] { "4280", "80", "300", "680", "1980" };
    string[] zengsong = new string[5] { "4280", "30", "130", "370", "1480" };
    /// <summary>
    /// Filled in TabChange from the arrays above; buy handlers read them back by index.
    /// </summary>
    internal string[] m_strName = new string[5];
    string[] m_Jiage = new string[5];
    string[] m_Zengsong = new string[5];
    string[] m_Buy = new string[5];
    private bool _bOnlySanWangPackage = false;
    int[] _Int = new int[5];

    Color colorTogOn = Color.white;
    Color colorTogOff = new Color(6.0f / 255.0f, 75.0f / 255.0f, 136.0f / 255.0f);

    #region 小米用的字段
    private bool isXiaoMi = false; //支付类型用小米的,小米的支付类型的界面不同
    #endregion

    protected override void Awake()
    {
        base.Awake();
        // Makes DisMiss destroy this popup instead of only deactivating it.
        bDestroyOnClose = true;
        UI_BuyJewel.Instance = this;

        TCommonFunc.SetLabelText(gameObject, "lblRecommend", "_Store_HighRecom");

        m_SMSBg.SetActive(false);
        m_InternetbankBg.SetActive(true);

       

        // Swaps sprite names and depths between the two tab buttons, then rebuilds the items for
        // the online tab.
        EventDelegate.Set(m_Internetbank.onClick, () =>
        {
            var spr_SmsBtn = m_SMS.GetComponent<UISprite>();
            var spr_IntnetBtn = m_Internetbank.GetComponent<UISprite>();
            spr_SmsBtn.spriteName = "selected";
            spr_IntnetBtn.spriteName = "uncheck";
            spr_SmsBtn.depth = 3;
            spr_IntnetBtn.depth = 4;
            TabChange(true);
        });
       
        EventDelegate.Set(m_SMS.onClick, () =>
        {
            var spr_SmsBtn = m_SMS.GetComponent<UISprite>();
            var spr_IntnetBtn = m_Internetbank.GetComponent<UISprite>();
            spr_SmsBtn.spriteName = "uncheck";
            spr_IntnetBtn.spriteName = "selected";
            spr_SmsBtn.depth = 4;
            spr_IntnetBtn.depth = 3;
            TabChange(false);
        });

        UIButton btnOK = mTm.FindChild("bg03Bottom/btnOk").GetComponent<UIButton>();
        EventDelegate.Set(btnOK.onClick, () =>
        {
            DataEyeSDK.Instance.OnEvent("钻石—点击确定按钮");
            _Close();
        });

        // Loaded in Awake so ListPay exists before Start fires the first tab click.
        ListPay = GameData.GetPayData("Jewel");
    }

    void Start()
    {
        GameObject r_goBg01Small = mTm.FindChild("bg01Top_V1").gameObject;
        GameObject r_goBg01Big = mTm.FindChild("bg01Top_V2").gameObject;

        //小米用的盖戳
        isXiaoMi = (Singleton<SinglePay>.Instance.OnlinePayType == PayType_Online.mi);

        // Only-SanWang layouts use the large header, a 608-high centre sprite at y 2 and start on
        // the SMS tab; the others use the small header, height 698 at y 47, and the online tab.
        bool bIsOnlySanWang = Singleton<SinglePay>.Instance.IsOnlySanWang();
        r_goBg01Small.SetActive(!bIsOnlySanWang);
        r_goBg01Big.SetActive(bIsOnlySanWang);
        UISprite r_spriteCenter = mTm.FindChild("bg02Center").GetComponent<UISprite>();
        if (bIsOnlySanWang)
        {
            r_spriteCenter.height = 608;
            r_spriteCenter.transform.localPosition = new Vector3(0, 2, 0);
            // EventDelegate.Execute runs the onClick handlers directly, just as a real click
            // would.
            EventDelegate.Execute(m_SMS.onClick);
        }
        else
        {
            r_spriteCenter.height = 698;
            r_spriteCenter.transform.localPosition = new Vector3(0, 47, 0);
            EventDelegate.Execute(m_Internetbank.onClick);
        }
    }

    void TabChange(bool isOnLine)
    {
        // The mi branch replaces only the SMS tab; the online tab always uses the base container.
        if (isXiaoMi && !isOnLine) //小米通道
        {
            if (m_tmContainerBase.gameObject.activeSelf)
            {
                m_tmContainerBase.gameObject.SetActive(false);
            }
            if (!m_tmCatainerMi.gameObject.activeSelf)
            {
                m_tmCatainerMi.gameObject.SetActive(true);
                // The inner shop is attached only while the container is empty, so later tab
                // switches reuse it.
                if (m_tmCatainerMi.childCount == 0)
                {
                    ViewInner_MiCashShop r_viewMiCashShop = ViewInner_MiCashShop.Instance;
                    r_viewMiCashShop.SetParent(m_tmCatainerMi);

                    r_viewMiCashShop.In();
                }
            }
            m_SMS.transform.GetChild(0).GetComponent<UILabel>().color = colorTogOn;
            m_Internetbank.transform.GetChild(0).GetComponent<UILabel>().color = colorTogOff;
        }
        else //非小米通道
        {
            if (!m_tmContainerBase.gameObject.activeSelf)
            {
                m_tmContainerBase.gameObject.SetActive(true);
            }
            if (m_tmCatainerMi.gameObject.activeSelf)
            {
                m_tmCatainerMi.gameObject.SetActive(false);
            }
            // ListPay may hold at most five entries and no more than m_goBaseItems, because the
            // same index is used for every array.
            for (int i = 0; i < ListPay.Count; i++)
            {
                m_strName[i] = arrStrOnlineName[i];
                m_Jiage[i] = jiage[i];
                m_Zengsong[i] = zengsong[i];
                m_Buy[i] = buy[i];
                // Copying i gives each closure its own index; the loop variable itself is shared
                // by all iterations.
                int idx = i;
                GameObject goItem = m_goBaseItems[idx];
                UIButton mBtnBuy = goItem.transform.FindChild("btnBuy").GetComponent<UIButton>();
                // EventDelegate.Set replaces earlier handlers, so switching tabs rebinds each
                // button instead of stacking handlers.
                EventDelegate.Set(mBtnBuy.onClick, () =>
                {
                    string[] strs = new string[5]
            {"4元付费--购买", "8元付费--购买", "15元付费--购买", "20元付费--购买", "30元付费--购买"};
                    SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);

                    // isOnLine is captured, so a button keeps the tab behaviour it had when it was
                    // last bound.
                    if (!isOnLine)
                    {
                        // SMS purchase adds the purchase amount plus the gift amount, with a
                        // 1-based pay type and false as BuyCash's last argument.
                        nAdd = ListPay[idx].m_iGetNumberPurchase + ListPay[idx].m_iGiveNumber;
                        TPayMsg msg = new TPayMsg();
                        msg.m_nAddCash = nAdd;
                        msg.m_nPayType = idx + 1;
                        msg.m_strSrc = "付费成功";
                        Singleton<MsgManager>.Instance.BuyCash(msg, null, false);
                        DataEyeSDK.Instance.OnEvent("钻石—点击" + LocalizationFish.Get(ListPay[idx].m_sIndex));
                    
                    }
                    else
                    {
                        // Online purchase at index 2 adds 130 + 300 = 430 jewels, with the 0-based
                        // pay type 2 and true as BuyCash's last argument.
                        nAdd = int.Parse(m_Zengsong[idx]) + int.Parse(m_Buy[idx]);
                        TPayMsg msg = new TPayMsg();
                        msg.m_nAddCash = nAdd;
                        msg.m_nPayType = idx;
                        msg.m_strSrc = "付费成功";
                        Singleton<MsgManager>.Instance.BuyCash(msg, null, true);
                        DataEyeSDK.Instance.OnEvent("网银钻石—点击" + m_strName[idx]);
                    }
                });
                // Used as a localization key for the description label on the SMS tab.
                string strDesKey = ListPay[idx].m_sIndex;



                if (!isOnLine)//点击短信充值
                {
                    m_SMS.transform.GetChild(0).GetComponent<UILabel>().color = colorTogOn;
                    m_Internetbank.transform.GetChild(0).GetComponent<UILabel>().color = colorTogOff;
                    TCommonFunc.SetLabelText(goItem, "lblValueDes", strDesKey);
                    TCommonFunc.SetLabelText(goItem, "lblValueBase", ListPay[idx].m_iGetNumberPurchase.ToString() + LocalizationFish.Get("_Jewel"), false);
                    TCommonFunc.SetLabelText(goItem, "lblValueAdd", "+" + ListPay[idx].m_iGiveNumber.ToString() + LocalizationFish.Get("_Jewel"), false);
                    TCommonFunc.SetLabelText(goItem, "lblPrice", ListPay[idx].m_iConsumerPrices.ToString(), false);
                    TCommonFunc.SetLabelText(goItem, "lblRMBDes", "_ChinaYuan");
                    // Gives the same result on every iteration; one-cent pricing hides the Telcom
                    // layout.
                    if (Singleton<SinglePay>.Instance.IsOneCent())
                    {
                        PageChange_PaySwitch(false);
                    }
                    else
                    {
                        PageChange_PaySwitch(true);
                    }
                    continue;
                }
                else
                {
                    m_SMS.transform.GetChild(0).GetComponent<UILabel>().color = colorTogOff;
                    m_Internetbank.transform.GetChild(0).GetComponent<UILabel>().color = colorTogOn;
                    TCommonFunc.SetLabelText(goItem, "lblValueDes", m_strName[i]);
                    TCommonFunc.SetLabelText(goItem, "lblValueBase", m_Buy[idx] + LocalizationFish.Get("_Jewel"), false);
                    TCommonFunc.SetLabelText(goItem, "lblValueAdd", "+" + m_Zengsong[idx] + LocalizationFish.Get("_Jewel"), false);
                    TCommonFunc.SetLabelText(goItem, "lblPrice", m_Jiage[idx], false);
                    TCommonFunc.SetLabelText(goItem, "lblRMBDes", "_ChinaYuan");
                    PageChange_PaySwitch(false);
                    continue;
                }
                
            }
        }
    }

    GameObject goTelComBg, goItem03, goItem04, goItem05;

    /// <summary>
    /// Looks up the four children on the first call only.
    /// </summary>
    void PageChange_PaySwitch(bool isTelcom)
    {
        // 初始化赋值
        if (goTelComBg == null)
        {
            goTelComBg = TCommonFunc.FindChildInObject(gameObject, "Telcom_BG");
            goItem03 = TCommonFunc.FindChildInObject(gameObject, "item03");
            goItem04 = TCommonFunc.FindChildInObject(gameObject, "item04");
            goItem05 = TCommonFunc.FindChildInObject(gameObject, "item05");
        }

		// The Telcom layout shows its background, moves item03 to item05's height and hides
		// item05. The other layout moves item03 to item04's height and shows item05. Assigning a
		// Vector2 to localPosition also sets z to 0.
		if (isTelcom) {
			goTelComBg.SetActive (true);
			goItem03.transform.localPosition = new Vector2 (goItem03.transform.localPosition.x, goItem05.transform.localPosition.y);
			goItem05.SetActive (false);
		} else {
			goTelComBg.SetActive (false);
			goItem03.transform.localPosition = new Vector2 (goItem03.transform.localPosition.x, goItem04.transform.localPosition.y);
			goItem05.SetActive (true);
		}
    }

    /// <summary>
    /// Logs the open event, then shows the popup through IView_Tiny.In with its sound and input
    /// lock.
    /// </summary>
    public void Show()
    {
        DataEyeSDK.Instance.OnEvent("钻石—总弹出");
        In();
    }
    void _Close()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        // Out leads to DisMiss, which destroys the popup because bDestroyOnClose is set.
        Out();
    }

    #region IView_Tiny
    /// <summary>
    /// The Android back key logs its own event, then closes the popup the same way as the OK
    /// button.
    /// </summary>
    public override void OnTinyEscape()
    {
        DataEyeSDK.Instance.OnEvent("钻石—点击手机返回键");
        _Close();
    }
    #endregion
}

/// <summary>
/// 因为目前立式老虎机使用的相机直接放在场景中的,所以不能自由控制开关,现在讲渲染
/// 使用的相机做成了一个Prefab,直接实例化prefab使用
/// </summary>
public class CreateAquaScene
{

    AquaRenderCamera m_AquaRenderCamera;
    GameObject m_objAquaPrefab;
    private bool m_bCreate = false;



    void Awake()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// A second Show first destroys the prefab from the previous call, then instantiates a fresh
    /// copy from Resources.
    /// </summary>
    public void Show(List<string> ListLoadString, AquaRenderCamera.DelegateLoadFishComplete ShowCall = null)
    {
        if (m_bCreate)
        {
            Hide();
        }

        m_objAquaPrefab = UnityEngine.Object.Instantiate(Resources.Load("UI/UI_Main/AquaPrefab")) as GameObject;

        GameObject goMainCamera = TCommonFunc.FindChildInObject(m_objAquaPrefab, "Main Camera");
        // The prefab's "Main Camera" stays enabled only if it is the scene's Camera.main;
        // otherwise it is disabled.
        if(Camera.main.gameObject != goMainCamera)
        {
            goMainCamera.SetActive(false);
        }

        GameObject objCamera = TCommonFunc.FindChildInObject(m_objAquaPrefab, "AquaBackgroundCamera");
        if (objCamera != null)
        {
            m_AquaRenderCamera = objCamera.GetComponent<AquaRenderCamera>();
        }

        // Init receives the load list before BeginLoadFish starts loading and later calls
        // ShowCall.
        m_AquaRenderCamera.Init(ListLoadString);
        m_AquaRenderCamera.BeginLoadFish(ShowCall);

        m_bCreate = true;
    }

    public void Hide()
    {
        // Destroys the instantiated prefab together with its cameras.
        GameObject.Destroy(m_objAquaPrefab);
    }
}
