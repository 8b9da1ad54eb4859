/*
 * Popup view that registers with TinyPanelMgr through the events BingdingEvent hooks up in Awake.
 * It is pushed before it is brought in and popped after it is dismissed, optionally resyncing a
 * child panel's depth each time. In plays the pop-up sound, locks input through ViewMask and calls
 * BringIn. SetParent places the view at panel depth 25 and z 8001 under its parent.
 */
using UnityEngine;

public class IView_Tiny : IView , ITinyPanel
{
    bool m_bAdjustChildPanelDepth = false;

    #region unity
    protected override void Awake()
    {
        base.Awake();
        BingdingEvent(InBefore, InAfter, OutBefore, OutAfter);
    }
    #endregion

    #region event management
    void InBefore()
    {
        // Pushed under its runtime type name before activation.
        TinyPanelMgr.Push(this, GetType().ToString());
        if(m_bAdjustChildPanelDepth)
        {
            AdjustChildPanelDepth();
        }
    }

    void InAfter()
    {
    }

    void OutBefore()
    {
    }

    void OutAfter()
    {
        // Popped only after the view has been hidden or destroyed.
        TinyPanelMgr.Pop(this);
        if (m_bAdjustChildPanelDepth)
        {
            AdjustChildPanelDepth();
        }
    }

    #endregion

    #region  virtual
    /// <summary>
    /// 点Android 返回键时的响应
    /// </summary>
    public virtual void OnTinyEscape()
    {
        Out();
    }
    #endregion

    #region override(IView)
    /// <summary>
    /// 播放页面弹出效果和加遮挡
    /// </summary>
    public override void In()
    {
        // Without a panel the view is only moved to the origin; BringIn is skipped, so no events
        // fire and TinyPanelMgr never receives it.
        if (mPanel == null)
        {
            mTm.localPosition = Vector3.zero;
            return;
        }
      
        //playt sound effect
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnPopUp);
        //add mask
        ViewMask.Instance.LockSecond(0.15f);
        BringIn();
    }

    /// <summary>
    /// 页面取消显示并清除相关效果
    /// </summary>
    public override void Out()
    {
        DisMiss();
    }

    
    /// <summary>
    /// Hides by moving the view off-screen through DisMissUsePos rather than deactivating or
    /// destroying it.
    /// </summary>
    public void Out(bool bUsePos)
    {
        DisMissUsePos();
    }

    public void In(float time)
    {
        if (mPanel == null)
        {
            mTm.localPosition = Vector3.zero;
            return;
        }

        //playt sound effect
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnPopUp);
        //add mask
        ViewMask.Instance.LockSecond(time * 0.5f);
        BringIn();
    }

    public override void SetParent(Transform parent = null)
    {
        if (!parent)
        {
            parent = UISceneManager.IViewTiny;
        }
        if (!mTm)
        {
            mTm = transform;
        }

        // Returns early when already under this parent, so depth, position and scale are not reset
        // on repeated calls.
        if (mTm.parent == parent)
            return;
        if (!mPanel)
        {
            mPanel = GetComponent<UIPanel>();
        }
        mPanel.depth = 25;
        mTm.parent = parent;
        mTm.localPosition = new Vector3(0f, 0f, 8001f);
        mTm.localScale = Vector3.one;
    }
    #endregion

    #region static
    public static IView_Tiny InstantiateIt(string typeS)
    {
        // Both overloads delegate creation or reuse to UI_ViewPool.
        return UI_ViewPool.Instance.GiveTinyUI(typeS, CustomPrefix.Nil);
    }

    public static IView_Tiny InstantiateIt(string typeS, bool bOnceUse)
    {
        return UI_ViewPool.Instance.GiveTinyUI_OnceUse(typeS);
    }
    #endregion

    void AdjustChildPanelDepth()
    {
        UIPanel panel_Child = TCommonFunc.FindChildInObject<UIPanel>(gameObject, false);
        if (panel_Child)
        {
            // With this view at depth 25, the first UIPanel found beneath it is set to 26.
            panel_Child.depth = mPanel.depth + 1;
        }
    }

    public void EnableAdjustChildPanel(bool bEnable)
    {
        m_bAdjustChildPanelDepth = bEnable;
    }

    #region ITinyPanel

    UIPanel ITinyPanel.GetPanel()
    {
        return GetPanel();
    }

    bool ITinyPanel.CheckBgCollider()
    {
        return CheckBgCollider();
    }
    #endregion
}
