/*
 * A lazily created singleton tracks a fever gauge and a timed fever period. SetFeverInfo and
 * SetCurAmount store the state, and UpdateFeverTime polls the clock to latch end and reset flags
 * once each. The query methods turn the state into a damage multiplier, gauge fractions and
 * countdown strings, and Reset clears the latched flags. Results that depend on fever also require
 * InGameInfo.IsBattleMode to be false.
 */
using UnityEngine;
using System;

public class FeverTimeInfo
{
    public float m_fDamagePercent;               // 피버타임 데미지 비율
    public int m_iCurAmount;
    public int m_iMaxAmount;
    public int m_iFeverStatus;                   // 0:일반, 1:피버타임
    public DateTime m_ResetDate;                 // 값 초기화 시간
    public DateTime m_FeverStartDate;            // 피버타임 시작 시간
    public DateTime m_FeverEndDate;              // 피버타임 종료 시간
    public double m_dKeepTime;                   // 남은시간(초)
    public bool m_bShowDelay = true;
    public int m_iAddAmount;

    private bool m_bEndFeverCall = false;        // 피버타임 종료시간 체크용
    private bool m_bResetCall = false;           // Reset 종료시간 체크용

    static FeverTimeInfo ms_Instance = null;

    /// <summary>
    /// The instance is created on first access, and every caller then shares it.
    /// </summary>
    public static FeverTimeInfo instance { get { if (ms_Instance == null) ms_Instance = new FeverTimeInfo(); return ms_Instance; } }

    public float FeverDamagePercent {
        get {
            // The stored percent applies only under the same condition as isActive; anything else
            // gets the neutral multiplier.
            if (m_iFeverStatus == 1 && InGameInfo.IsBattleMode == false)
                return m_fDamagePercent;

            // 피버타임 데미지 비율 기본값:1.0
            return 1.0f;
        }
    }

    public void SetFeverInfo(DateTime feverstart, DateTime reset, double dkeeptime, int iCurAmount, int iMaxAmout, int iFeverStatus)
    {
        m_FeverStartDate = feverstart;
        // The end time is derived once: a start plus a keep time of 300 gives an end five minutes
        // later. Later end checks use this field, not m_dKeepTime.
        m_FeverEndDate = feverstart.AddSeconds(dkeeptime);
        m_ResetDate = reset;
        m_dKeepTime = dkeeptime;
        m_iCurAmount = iCurAmount;
        m_iMaxAmount = iMaxAmout;
        m_iFeverStatus = iFeverStatus;
    }

    public void SetCurAmount(int iAmount)
    {
        m_iCurAmount = iAmount;
    }

    public void UpdateFeverTime()
    {
        // Without a positive maximum, neither flag is latched.
        if (m_iMaxAmount > 0)
        {
            DateTime curtime = DateTime.Now;

            // Each flag turns true once its time has passed and stays true until Reset.
            if (isEndFever(curtime) && m_bEndFeverCall == false)
                m_bEndFeverCall = true;

            if (isResetTime(curtime) && m_bResetCall == false)
                m_bResetCall = true;
        }
    }

    public bool isMaxFever()
    {
        // This needs exact equality, so an amount above the maximum returns false here, while
        // ActiveFever accepts it.
        if (m_iFeverStatus == 0 && m_iCurAmount == m_iMaxAmount && m_iMaxAmount > 0)
            return true;
        return false;
    }

    public bool ActiveFever()
    {
        // Unlike isMaxFever, this needs no positive maximum, so 0 of 0 in status 0 returns true.
        if (m_iCurAmount < m_iMaxAmount)
            return false;
        if (m_iFeverStatus != 0)
            return false;

        return true;
    }

    public bool isEndFever(DateTime curtime)
    {
        return m_iFeverStatus == 1 && m_FeverEndDate <= curtime;
    }

    public bool isResetTime(DateTime curtime)
    {
        // The reset time counts only outside fever, so a reset that falls due during fever waits
        // until the status changes.
        return m_iFeverStatus != 1 && m_ResetDate <= curtime;
    }

    public bool isActive()
    {
        return m_iFeverStatus == 1 && InGameInfo.IsBattleMode == false;        
    }

    public string GetResetTime()
    {
        DateTime curtime = DateTime.Now;
        if (m_ResetDate <= curtime)
            return "00:00:00";

        // Only the Hours component is shown, so whole days are dropped: 1 day 2 hours left shows
        // as "02:00:00".
        TimeSpan ts = m_ResetDate - curtime;

        int iSecond = ts.Seconds;
        int iMinute = ts.Minutes;
        int iHour = ts.Hours;

        return string.Format("{0:d2}:{1:d2}:{2:d2}", iHour, iMinute, iSecond);
    }

    public float GetFeverRemainTimePercent()
    {
        DateTime curtime = DateTime.Now;
        if (m_iFeverStatus == 1 && m_FeverEndDate > curtime)
        {
            TimeSpan ts = m_FeverEndDate - curtime;

            int iSecond = ts.Seconds;
            int iMinute = ts.Minutes;

            // The remaining seconds are rebuilt from their components, which drops days and
            // fractions. For example, 150.7 seconds left with a keep time of 300 gives 150/300 =
            // 0.5.
            return (ts.Hours * 3600 + iMinute * 60 + iSecond) / (float)m_dKeepTime;
        }

        return 0.0f;
    }

    public string GetFeverRemainTime()
    {
        DateTime curtime = DateTime.Now;
        if (m_iFeverStatus != 1 || m_FeverEndDate <= curtime)
            return "0s"; //초

        TimeSpan ts = m_FeverEndDate - curtime;

        int iSecond = ts.Seconds;
        int iMinute = ts.Minutes;
        int iHour = ts.Hours;

        string sRemainTime = String.Empty;

        // With hours, a zero minute part is left out and no spaces are used: 1h0m5s gives "1h5s".
        // Without hours, the minutes are followed by a space, as in "2m 5s".
        if (iHour > 0)
        {
            sRemainTime = iHour + "h"; // 시간
            if (iMinute > 0)
                sRemainTime += iMinute + "m";

            return sRemainTime + iSecond + "s"; //초
        }

        if (iMinute > 0)
            sRemainTime = iMinute + "m ";

        return sRemainTime + iSecond + "s"; //초
    }

    public float GetFeverRemainGaugePercent()
    {
        float size = 0.0f;

        if (m_iFeverStatus == 0 && m_iMaxAmount > 0)
            size = (float)(m_iCurAmount - m_iAddAmount) / m_iMaxAmount;

        return size;
    }

    public void Reset()
    {
        // Clearing both flags lets UpdateFeverTime latch them again.
        m_bResetCall = false;
        m_bEndFeverCall = false;
    }
}
