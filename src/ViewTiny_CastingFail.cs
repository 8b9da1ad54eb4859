/*
 * Popup listing which gear pieces are flagged as failed before a cast. Callers set the four flags
 * after creating it, and Start builds one localized line per set flag and then calls In, so the
 * flags must be set before Start runs. When exactly one flag is set, the button gets a check label
 * and closing opens that item's equipment view; otherwise it only confirms. OnClose runs both
 * delegates and hides one frame later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// 耐久为0 投钩失败弹窗
/// </summary>
public class ViewTiny_CastingFail : IView_Tiny
{
    public UILabel m_lblCastingFail;

    public UILabel m_lblCastingFailReason;

    public UIButton m_btnEnsure;

    public UILabel m_lblBtnClose;

    public bool m_rod_fail = false;

    public bool m_reel_fail = false;

    public bool m_line_fail = false;

    public bool m_lure_fail = false;

    /// <summary>
    /// m_delegateClose is called without a null check in OnClose, so it relies on this no-op
    /// default rather than null.
    /// </summary>
    public PopupDelegateClose m_delegateClose = () => { };

    public PopupDelegateClose m_delegateCallBack = () => { };

    bool m_show;

    public override void OnTinyEscape()
    {
        OnClose();
    }

    protected override void Awake()
    {
	    base.Awake();
	    bDestroyOnClose = true;
        EventDelegate.Add(m_btnEnsure.onClick, ()=> {OnClose(); });
    }

    void Start()
    {
        m_lblCastingFail.SetText("_CheckDuration");

        string checkReasonStr = string.Empty;
        // Counts the set flags; rod and line both failed, for example, gives 2.
        int iGoEquipmentCheck = 0;

        if (m_rod_fail)
        {
            checkReasonStr = checkReasonStr + LocalizationFish.Get("*DurableEquipRod") + "\n";
            iGoEquipmentCheck++;
        }
        if (m_reel_fail)
        {
            checkReasonStr = checkReasonStr + LocalizationFish.Get("*DurableEquipReel") + "\n";
            iGoEquipmentCheck++;
        }
        if (m_line_fail)
        {
            checkReasonStr = checkReasonStr + LocalizationFish.Get("*DurableEquipLine") + "\n";
            iGoEquipmentCheck++;
        }
        if (m_lure_fail)
        {
            checkReasonStr = checkReasonStr + LocalizationFish.Get("*DurableEquipLure") + "\n";
            iGoEquipmentCheck++;
        }
        // Trim drops the newline after the last reason.
        m_lblCastingFailReason.text = checkReasonStr.Trim();

        if (DebugSwitch.bOn)
            Debug.LogError("m_reel_fail=" + m_reel_fail);
        if (DebugSwitch.bOn)
            Debug.LogError("iGoEquipmentCheck=" + iGoEquipmentCheck);
        
        // With exactly one flag set, only one block below matches, so m_delegateClose targets that
        // single item.
        if (iGoEquipmentCheck == 1)
        {
            m_lblBtnClose.SetText("_Check_Casting");

            if (m_rod_fail)
            {
                m_delegateClose = () => {
                    UI_InGame.Instance.DelegateInGameEquipEvent(EQUIP_UI_EVENT.TapRod);
                };
            }
            if (m_reel_fail)
            {
                m_delegateClose = () => {
                    UI_InGame.Instance.DelegateInGameEquipEvent(EQUIP_UI_EVENT.TapReel);
                };
            }
            if (m_line_fail)
            {
                m_delegateClose = () => {
                    UI_InGame.Instance.DelegateInGameEquipEvent(EQUIP_UI_EVENT.TapLine);
                };
            }
            if (m_lure_fail)
            {
                m_delegateClose =  () => {
                    UI_InGame.Instance.DelegateInGameEquipEvent(EQUIP_UI_EVENT.TapLure);
                };
            }
        }
        else
        {
            m_lblBtnClose.SetText("_Confirm");
        }
        // The popup appears only here, once the text and button action are ready.
        base.In();
    }

    void OnClose()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        m_delegateClose();
        if (m_delegateCallBack != null)
        {
            m_delegateCallBack();
        }
        StartCoroutine(HideAfter());
    }

    /// <summary>
    /// Defers Out by one frame after the delegates have run.
    /// </summary>
    IEnumerator HideAfter()
    {
        yield return null;
        base.Out();
    }

    public static ViewTiny_CastingFail Instance
    {
        get { return IView_Tiny.InstantiateIt("ViewTiny_CastingFail") as ViewTiny_CastingFail; }
    }
}
