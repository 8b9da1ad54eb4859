/*
 * A value that runs from 0 to 1 (Show(true)) or back to 0 (Show(false)) over a duration, in game
 * time, with the callback getting the value and the phase each frame: BeginShow, Showing, EndShow
 * or BeginHide, Hiding, EndHide. It runs by itself (a coroutine on PreStart); a later Show or
 * HideJust replaces a running one. HideJust jumps to 0 at once.
 */
using System;
using System.Collections;
using UnityEngine;

public class TimeAnimation
{
    public enum Ani
    {
        BeginShow,
        Showing,
        EndShow,
        BeginHide,
        Hiding,
        EndHide
    }

    float m_fDuration;
    Action<float, Ani> m_actAni;
    float m_fValue = 0f;
    int m_iRunID = 0;

    public TimeAnimation(float fDuration, Action<float, Ani> actAni)
    {
        m_fDuration = fDuration;
        m_actAni = actAni;
    }

    public void HideJust()
    {
        m_iRunID++;
        m_fValue = 0f;
        m_actAni(m_fValue, Ani.EndHide);
    }

    public void Show(bool bShow)
    {
        PreStart.GoCoroutine(Run(bShow, ++m_iRunID));
    }

    IEnumerator Run(bool bShow, int iRunID)
    {
        float fTarget = bShow ? 1f : 0f;

        m_actAni(m_fValue, bShow ? Ani.BeginShow : Ani.BeginHide);

        while (m_fValue != fTarget)
        {
            yield return null;

            if (iRunID != m_iRunID)
            {
                yield break;
            }

            float fStep = Time.deltaTime / m_fDuration;
            m_fValue = bShow ? Mathf.Min(m_fValue + fStep, 1f) : Mathf.Max(m_fValue - fStep, 0f);

            m_actAni(m_fValue, bShow ? Ani.Showing : Ani.Hiding);
        }

        m_actAni(m_fValue, bShow ? Ani.EndShow : Ani.EndHide);
    }
}
