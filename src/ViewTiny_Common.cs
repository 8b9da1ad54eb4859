/*
 * General text popup with up to three buttons, each routed to a caller-supplied action: No and
 * Yes1 call ActJudge1 with false or true, and Yes2 calls ActJudge2. Instances come from
 * InstantiateIt, which loads the prefab. The static helpers build common dialogs on top of it,
 * including a bag-full dialog that can buy a slot extension through a service request. Hide runs
 * ActHide first, waits two frames, then calls Out and disables the buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通用的单个文本的弹窗
/// </summary>
public class ViewTiny_Common : IView_Tiny
{
    public UILabel m_lblTitle;

    public UILabel m_lblContent;

    public UIButton m_btnNo;

    public UIButton m_btnYes1;
    public UIButton m_btnYes2;

    public Action<ViewTiny_Common> ActHide;

    public Action<ViewTiny_Common,Boolean> ActJudge1;

    public Action<ViewTiny_Common> ActJudge2;

    protected override void Awake()
    {
        base.Awake();
        bDestroyOnClose = true;
        m_lblTitle.text = string.Empty;
        Btn1Text("_Confirm");
        EventDelegate.Add(m_btnNo.onClick, ()=>{ OnNo(); });
        EventDelegate.Add(m_btnYes1.onClick, () => { OnYes1(); });
        EventDelegate.Add(m_btnYes2.onClick, () => { OnYes2(); });
        BtnType(true);
    }

    /// <summary>
    /// 单个按钮还是是双按钮
    /// </summary>
    public void BtnType(bool isOnce)
    {
        // Yes1 is always visible; single mode centres it, and double mode puts Yes1 at x=106 and
        // Yes2 at x=-106.
        m_btnYes1.gameObject.SetActive(true);
        if (isOnce)
        {
            m_btnYes1.transform.localPosition = Vector3.zero;
            m_btnYes2.gameObject.SetActive(false);
        }
        else
        {
            m_btnYes1.transform.localPosition = new Vector3(106,0,0);
            m_btnYes2.gameObject.SetActive(true);
            m_btnYes2.transform.localPosition = new Vector3(-106, 0, 0);
        }
    }

    /// <summary>
    /// Loads the prefab from Resources on every call and returns null if the prefab or its
    /// component is missing; the helpers below dereference the result directly.
    /// </summary>
    public static ViewTiny_Common InstantiateIt()
    {
        UnityEngine.Object prefab = Resources.Load("UI/ITiny/ViewTiny_Common");
        if (null == prefab)
        {
            Debug.LogError("Resources.Load(ViewTiny_Common) fail");
            return null;
        }
        GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        ViewTiny_Common comp = go.GetComponent<ViewTiny_Common>();
        if (null != comp)
        {
            comp.SetParent(null);
            return comp;
        }
        return null;
    }

    /// <summary>
    /// One-button info dialog whose Confirm runs the optional callback and then hides.
    /// </summary>
    public static ViewTiny_Common InstantiateSimple(string text,Action disMissAfterOnce = null)
    {
        var view = ViewTiny_Common.InstantiateIt();
        view.m_lblContent.SetText(text);
        view.m_btnYes1.Text.SetText("_Confirm");
        view.ActHide = null;
        view.ActJudge1 = (ViewTiny_Common a, Boolean b) =>
          {
              if (disMissAfterOnce != null)
              {
                  disMissAfterOnce();
              }
              view.Hide();
          };
        // The No button is hidden, so only Yes1 can reach ActJudge1 here.
        view.m_btnNo.gameObject.SetActive(false);
        view.Show();
        return view;
    }

    public static void FastType_NotEnoughGold()
    {
        DataEyeSDK.Instance.OnEvent("金币—自动弹出");
        Singleton<UIBuyManager>.Instance.ShowChargeUI(BuyType.Gold);
    }

    public static void FastType_NotEnoughJewel()
    {
        // Round-tripping the event name through UTF-8 yields the same string.
        string str = "钻石—自动弹出";
        Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
        string words = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        DataEyeSDK.Instance.OnEvent(words);
        Singleton<UIBuyManager>.Instance.ShowChargeUI(BuyType.Jewel);
    }

    public static ViewTiny_Common FastType_BagSlotFull()
    {
        DataEyeSDK.Instance.OnEvent("背包不足—弹出次数");
        var view = ViewTiny_Common.InstantiateIt();
        view.ContentText("_Shop_FullSlot");
        view.Btn1Text("_Shop_FullSlotBtnOk");
        view.BtnType(false);
        view.ActJudge1 = (ViewTiny_Common v, Boolean b) => { v.Hide(); };
        // Captured before the purchase so the success message can show both the old and the new
        // capacity.
        int LastSlot = UserInfo.Data.m_iSlotRod;
        InvenExtendData dataBuyBag = GameData.GetBuySlot(UserInfo.Data.m_iSlotRod);
        // When no further extension exists, Yes2 is disabled and labelled as such, so a click
        // cannot run ActJudge2 with a null dataBuyBag.
        bool HasSlot = dataBuyBag != null;
        var strText = HasSlot ? "快速扩充" : "无法继续扩充";
        view.m_btnYes2.isEnabled = HasSlot;
        view.Btn2Text(strText, false);
        view.ActJudge2 = (ViewTiny_Common v) =>
          {
              DataEyeSDK.Instance.OnEvent("背包不足—快速扩充按钮");
              var req = new FishingReqBuyCashItem();
              req.m_strAction = "BUY_INVENSLOT";
              req.m_iCashPrice = dataBuyBag.m_iCashPrice;
              req.m_iGoldPrice = dataBuyBag.m_iGoldPrice;
              req.m_strItemID = dataBuyBag.m_strID;

              PhantomOfService.Instance.SendRequest(req, (FishingResBuyCashItem res) =>
                {
                    if (res.IsReturnFail)
                    {
                        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
                        // -2 opens the jewel top-up and -3 the gold top-up; any other failure code
                        // only plays the cancel sound.
                        if (res.IsReturn(-2))
                        {
                            FastType_NotEnoughJewel();
                        }
                        else if (res.IsReturn(-3))
                        {
                            FastType_NotEnoughGold();
                        }
                    }
                    else
                    {
                        SoundManager.Instance.PlayUISound(UI_SOUND.BtnBuy);
                        // On success the result dialog is deferred to ActHide, so it opens as this
                        // dialog starts hiding and reads the slot count from UserInfo at that
                        // moment as the new capacity.
                        v.ActHide = (ViewTiny_Common a) =>{

                            var strcontent = string.Empty;
                            ViewTiny_Common viewBase = ViewTiny_Common.InstantiateSimple(strcontent);
                            viewBase.TitleText("背包扩充完成", false);
                            string strDoneText = string.Format("背包扩充完成，\n背包容量从[6fe8ff]{0}[ffffff]提升到[6fe8ff]{1}[ffffff]。", LastSlot, UserInfo.Data.m_iSlotRod);
                            viewBase.ContentText(strDoneText, false);
                            DataEyeSDK.Instance.OnEvent("背包不足—成功快速扩充");
                        };
                        v.Hide();
                    }
                });
          };
        view.Show();
        return view;
    }

    /// <summary>
    /// OnNo, OnYes1 and OnYes2 call their actions without null checks, so every visible button
    /// needs its action set.
    /// </summary>
    void OnNo()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        ActJudge1(this,false);
    }

    void OnYes1()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
        ActJudge1(this, true);
    }

    void OnYes2()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
        ActJudge2(this);
    }

    public override void OnTinyEscape()
    {
        Hide();
    }

    public void Hide()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        // The hide coroutine runs on PreStart, not on this object.
        PreStart.GoCoroutine(_Hide());
    }

    IEnumerator _Hide()
    {
        if (ActHide != null)
        {
            ActHide(this);
        }

        // Two frames pass between ActHide and Out, and disabling the buttons after Out keeps
        // further clicks on this instance from reaching the actions.
        yield return null;
        yield return null;
        Out();

        m_btnYes1.isEnabled = false;
        m_btnNo.isEnabled = false;
    }

    public void Show()
    {
        In(0);
    }

    /// <summary>
    /// Activates the GameObject at once but calls In only after t seconds.
    /// </summary>
    public void Show(float t)
    {
        if (!mGo.activeSelf)
            mGo.SetActive(true);
        StartCoroutine(_ShowDelay(t));
    }

    IEnumerator _ShowDelay(float t)
    {
        yield return new WaitForSeconds(t);
        In();
    }

    /// <summary>
    /// These text helpers pass isLocalize on to SetText, and callers pass false for literal strings
    /// such as the built expansion message.
    /// </summary>
    public void ContentText(string key, bool isLocalize = true)
    {
        m_lblContent.SetText(key, isLocalize);
    }

    public void Btn1Text(string key, bool isLocalize = true)
    {
        m_btnYes1.Text.SetText(key, isLocalize);
    }

    public void Btn2Text(string key, bool isLocalize = true)
    {
        m_btnYes2.Text.SetText(key, isLocalize);
    }

    public void TitleText(string key, bool isLocalize = true)
    {
        m_lblTitle.SetText(key, isLocalize);
    }
}
