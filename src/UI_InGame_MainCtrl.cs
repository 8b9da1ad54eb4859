/*
 * The main panel of the fishing UI (UI_InGame.m_mainCtrl, InGameProc.m_uiInGamePanel): the reel
 * button and the panel's parts shown by InGameProc.ShowUI (m_arrGoCtrl, in MAIN_PANEL_CTRL
 * order). The reel button reports whether it is held (m_bReelBtnDn); pressed while the panel is
 * ready to cast, it casts the rod, and while it is active (a fish is on) each press reels. The
 * tutorial shows, hides and highlights the button, and the in-game menu slides it out and back.
 */
using System;
using UnityEngine;

public class UI_InGame_MainCtrl : MonoBehaviour
{
    public UISprite m_sprReelIcon;
    public GameObject[] m_arrGoCtrl;

    public bool m_bReelBtnDn = false;

    REEL_STATE m_eReelState = REEL_STATE.Nil;
    Vector3 m_vReelOrgPos;

    void Awake()
    {
        m_vReelOrgPos = m_sprReelIcon.transform.localPosition;

        UIEventListener.Get(m_sprReelIcon.gameObject).onPress = OnPressReel;
    }

    void OnPressReel(GameObject go, bool bPressed)
    {
        m_bReelBtnDn = bPressed;

        if (bPressed && !InGameData.bInputLock &&
            (m_eReelState == REEL_STATE.ReadyToCast || m_eReelState == REEL_STATE.Pointer_Show))
        {
            SetState(REEL_STATE.Casting);
            InGameProc.Instance.m_RodObject.SetRodState(ROD_STATE.Casting);
        }
        else if (bPressed && m_eReelState == REEL_STATE.Active)
        {
            InGameProc.Instance.Reel();
        }
    }

    public void Ready()
    {
        m_bReelBtnDn = false;
        SetState(REEL_STATE.Ready);

        foreach (GameObject goCtrl in m_arrGoCtrl)
        {
            goCtrl.SetActive(false);
        }

        ResetReelButtonPos();
        m_sprReelIcon.gameObject.SetActive(true);
    }

    public void SetState(REEL_STATE eState)
    {
        m_eReelState = eState;
    }

    public void ActiveReelEffect(bool bActive)
    {
        m_arrGoCtrl[(int)MAIN_PANEL_CTRL.ReelEffect].SetActive(bActive);
    }

    public void ShowReelButtonInTutorial(Action actShown)
    {
        m_sprReelIcon.gameObject.SetActive(true);
        actShown();
    }

    public void ActiveReelButtonInTutorial()
    {
        ActiveReelEffect(true);
    }

    public void HideReelButtonInTutorial()
    {
        m_sprReelIcon.gameObject.SetActive(false);
    }

    public void ResetReelButtonPos()
    {
        m_sprReelIcon.transform.localPosition = m_vReelOrgPos;
    }

    /// <summary>
    /// Slides the reel button in to its place or out below the screen.
    /// </summary>
    public void TweenReelActive(bool bActive)
    {
        Vector3 vPos = bActive ? m_vReelOrgPos : m_vReelOrgPos + new Vector3(0f, -400f, 0f);

        TweenPosition.Begin(m_sprReelIcon.gameObject, 0.2f, vPos);
    }
}
