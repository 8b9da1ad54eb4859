/*
 * Shows the player's gold, cash and energy in a top bar and animates gold and cash changes. Update
 * runs its check once at least 0.1 s of frame time has built up. A bar whose summed local x up to
 * UI_Root is less than the screen width publishes its icon positions to GOLDPOS and CASHPOS and
 * becomes Info_Instance, refreshing its labels when it takes over. A bar that fails this check
 * gives up Info_Instance. The RunIt methods count a label toward the value in UserInfo.Data over
 * several frames, or set the label directly when the bar is inactive in the hierarchy.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;


public class View_UserInfo_TopBar : MonoBehaviour
{
    /// <summary>
    /// Shared reference to the bar that passed the on-screen check most recently, or null.
    /// </summary>
    public static View_UserInfo_TopBar Info_Instance;
    public static Vector3 GOLDPOS;
    public static Vector3 CASHPOS;

    public TopBarShowType m_CurrShowType;

    public UIButton m_btnBuyGold;
    public UIButton m_btnBuyCash;

    public UILabel m_lblGold;
    public UILabel m_lblCash;

    public UISprite m_sprGoldIcon;
    public UISprite m_sprCashIcon;


    private int m_CurrGold;
    private int m_CurrCash;

    private Transform mTm;
    private GameObject mGo;

    bool m_bCurrIsMe;
    public UILabel m_lblEnergy;
    /// <summary>
    /// Real time of the last energy label write, used to limit refreshes to one per second.
    /// </summary>
    float m_fLastEnergyTime = 0;
    private void Awake()
    {
        mTm = transform;
        mGo = gameObject;

        if (m_btnBuyGold != null)
            EventDelegate.Add(m_btnBuyGold.onClick,
                   () =>
                   {
                       // Buy buttons do nothing until the lesson has ended; after that they log an
                       // analytics event, play a sound and open the charge UI.
                       if (!UserInfo.LessonEnd) return;

                       DataEyeSDK.Instance.OnEvent("金币—手动弹出", null);
                       SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
                       Singleton<UIBuyManager>.Instance.ShowChargeUI(BuyType.Gold);
                   });

        if (m_btnBuyCash != null)
            EventDelegate.Add(m_btnBuyCash.onClick,
                   () =>
                   {
                       if (!UserInfo.LessonEnd) return;

                       DataEyeSDK.Instance.OnEvent("钻石—手动弹出", null);
                       SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
                       Singleton<UIBuyManager>.Instance.ShowChargeUI(BuyType.Jewel);
                   });
        // InitTry replaces the serialized energy label with the energy/lblEnergy child when that
        // child exists.
        InitTry();

    }


    private void InitTry()
    {
        Transform t = mTm.FindChild("energy/lblEnergy");
        if(t!=null)
        {
            m_lblEnergy = t.GetComponent<UILabel>();
        }
    }
    void EnergyRefresh()
    {
        // Refreshes at most once per real-time second, and the maximum is fixed at 30, so 12
        // energy shows as "12/30".
        if(m_lblEnergy!=null &&Time.realtimeSinceStartup - m_fLastEnergyTime >=1)
        {
            m_fLastEnergyTime = Time.realtimeSinceStartup;
            m_lblEnergy.text = string.Format("{0}/{1}", UserInfo.Data.m_iEnergy, 30);
        }

    }
    public void UpdateValueWithInActive()
    {
        // The cached counters are updated along with the labels, so a later run animation starts
        // from these values. The n0 format groups thousands in the current culture, for example
        // 1,234,567.
        m_CurrGold = UserInfo.Data.m_iGold;
        m_CurrCash = UserInfo.Data.m_iCash;
        m_lblGold.text = string.Format("{0:n0}", UserInfo.Data.m_iGold);
        m_lblCash.text = string.Format("{0:n0}", UserInfo.Data.m_iCash);

        EnergyRefresh();
    }

    float m_cTime = 0;
    private void Update()
    {
        // Adds frame time until 0.1 s has passed, so the position check and the takeover run about
        // ten times a second.
        m_cTime += Time.deltaTime;
        if (m_cTime < .1f)
            return;

        m_cTime = 0;



        if (CheckThis())
        {
            // Icon positions are republished on every check while the bar is on screen, so they
            // follow the bar if it moves.
            GOLDPOS = m_sprGoldIcon.transform.position;
            CASHPOS = m_sprCashIcon.transform.position;


            // Labels are resynchronised only when this bar takes over from another bar or from
            // null.
            if (Info_Instance != this)
            {

                Info_Instance = this;
                
            
                m_CurrGold = UserInfo.Data.m_iGold;
                m_CurrCash = UserInfo.Data.m_iCash;
                m_lblGold.text = string.Format("{0:n0}", UserInfo.Data.m_iGold);
                m_lblCash.text = string.Format("{0:n0}", UserInfo.Data.m_iCash);

                EnergyRefresh();
            
            }

        }
        else if (Info_Instance == this)
        {
            // The bar gives up the shared reference once it fails the on-screen check.
            Info_Instance = null;
        }
    }

    private void OnDestroy()
    {
        Info_Instance =null;
    }

    bool CheckThis()
    {
        bool b = false;

        // For example, a bar parked at a summed x of 2000 with a screen width of 1280 fails the
        // check and counts as off screen.
        if (GetLocalPosWithRoot().x < PreStart.ScreenWidth)
        {
            b = true;
        }

        return b;
    }
    Vector3 GetLocalPosWithRoot()
    {


        // Adds the bar's localPosition to the localPosition of each ancestor up to and including
        // UI_Root, ignoring rotation and scale. For example, a bar at x 10 under a parent at x 100
        // under UI_Root at x 0 gives 110.
        Transform t = mTm;
        Vector3 v3 = t.localPosition;

        while (t.parent != null)
        {
            if (t.name == "UI_Root")
                break;

            v3 += t.parent.localPosition;

            t = t.parent;
        }

        return v3;
    }
    
    

    public void GoldRunItUP()
    {
        m_CurrShowType = TopBarShowType.Running;

        // A coroutine can't be started on an object that is inactive in the hierarchy, so the
        // labels are set to their final values at once.
        if (!mGo.activeInHierarchy)
        {
            m_CurrShowType = TopBarShowType.Normal;
            UpdateValueWithInActive();
            return;
        }



        StartCoroutine(GoldRunUp());
    }

    IEnumerator GoldRunUp()
    {
        // Waiting one frame gives the caller a chance to update UserInfo.Data before the target
        // value and the distance are read.
        yield return null;

        int max = UserInfo.Data.m_iGold;
        int dist = UserInfo.Data.m_iGold - m_CurrGold;

        // The step is fixed from the first frame's deltaTime. For example, a distance of 1000 at
        // 0.02 s per frame gives ceil(30) = 30 per frame, so the count takes about 34 frames. A
        // distance of zero or less skips the loop.
        int ratio = Mathf.CeilToInt(dist * Time.deltaTime * 1.5f);

        // The last step may overshoot max; the assignment after the loop snaps the label to the
        // exact value.
        while (m_CurrGold < max)
        {
            m_CurrGold += ratio;
            m_lblGold.text = string.Format("{0:n0}", m_CurrGold);
            yield return null;
        }

        m_CurrGold = UserInfo.Data.m_iGold;
        m_lblGold.text = string.Format("{0:n0}", m_CurrGold);
        m_CurrShowType = TopBarShowType.Normal;
    }




    public void GoldRunItDOWN()
    {
        m_CurrShowType = TopBarShowType.Running;
        if (!mGo.activeInHierarchy)
        {
            m_CurrShowType = TopBarShowType.Normal;
            UpdateValueWithInActive();
            return;
        }

        StartCoroutine(GoldRunDown());
    }

    IEnumerator GoldRunDown()
    {
        yield return null;

        int min = UserInfo.Data.m_iGold;
        int dist = m_CurrGold - UserInfo.Data.m_iGold;

        // Mirrors the upward count: the step is a fixed share of the drop, and the label is
        // snapped to the exact value at the end.
        int ratio = Mathf.CeilToInt(dist * Time.deltaTime * 1.5f);

        while (m_CurrGold > min)
        {
            m_CurrGold -= ratio;
            m_lblGold.text = string.Format("{0:n0}", m_CurrGold);
            yield return null;
        }

        m_CurrGold = UserInfo.Data.m_iGold;
        m_lblGold.text = string.Format("{0:n0}", m_CurrGold);
        m_CurrShowType = TopBarShowType.Normal;
    }





    public void CashRunItUP()
    {
        m_CurrShowType = TopBarShowType.Running;
        // Same inactive-object fallback as the gold methods, applied to cash.
        if (!mGo.activeInHierarchy)
        {
            m_CurrShowType = TopBarShowType.Normal;
            UpdateValueWithInActive();
            return;
        }

        StartCoroutine(CashRunUp());
    }

    IEnumerator CashRunUp()
    {
        yield return null;

        int max = UserInfo.Data.m_iCash;
        int dist = UserInfo.Data.m_iCash - m_CurrCash;

        // Same step rule as for gold. For example, a cash rise of 50 at 0.016 s per frame gives
        // ceil(1.2) = 2 per frame.
        int ratio = Mathf.CeilToInt(dist * Time.deltaTime * 1.5f);

        while (m_CurrCash < max)
        {
            m_CurrCash += ratio;
            m_lblCash.text = string.Format("{0:n0}", m_CurrCash);
            yield return null;
        }

        m_CurrCash = UserInfo.Data.m_iCash;
        m_lblCash.text = string.Format("{0:n0}", m_CurrCash);
        m_CurrShowType = TopBarShowType.Normal;
    }


    public void CashRunItDOWN()
    {
        m_CurrShowType = TopBarShowType.Running;
        if (!mGo.activeInHierarchy)
        {
            m_CurrShowType = TopBarShowType.Normal;
            UpdateValueWithInActive();
            return;
        }

        StartCoroutine(CashRunDown());
    }

    IEnumerator CashRunDown()
    {
        yield return null;

        int min = UserInfo.Data.m_iCash;
        int dist = m_CurrCash - UserInfo.Data.m_iCash;

        // The step is rounded up, so any drop of one or more moves by at least 1 per frame and the
        // loop always ends.
        int ratio = Mathf.CeilToInt(dist * Time.deltaTime * 1.5f);

        while (m_CurrCash > min)
        {
            m_CurrCash -= ratio;
            m_lblCash.text = string.Format("{0:n0}", m_CurrCash);
            yield return null;
        }

        // Ends on the exact stored cash value, even if the last step went below it.
        m_CurrCash = UserInfo.Data.m_iCash;
        m_lblCash.text = string.Format("{0:n0}", m_CurrCash);
        m_CurrShowType =  TopBarShowType.Normal;
    }

}
