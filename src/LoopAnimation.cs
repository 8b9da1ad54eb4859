/*
 * A value that runs from 0 to 1 over a period and starts again, for as long as it plays. The
 * owner calls Update once a frame; each Update while playing hands the value to the animation
 * set with SetAni (or given to the constructor, which also starts it).
 */
using System;
using UnityEngine;

public class LoopAnimation
{
    float m_fPeriod;
    float m_fTime = 0f;
    bool m_bPlay = false;
    Action<float> m_actAni = null;

    public LoopAnimation(float fPeriod)
    {
        m_fPeriod = fPeriod;
    }

    public LoopAnimation(float fPeriod, Action<float> actAni) : this(fPeriod)
    {
        SetAni(actAni);
        Play();
    }

    public void SetAni(Action<float> actAni)
    {
        m_actAni = actAni;
    }

    public void Play()
    {
        m_fTime = 0f;
        m_bPlay = true;
    }

    public void Stop()
    {
        m_bPlay = false;
    }

    public void Update()
    {
        if (!m_bPlay)
        {
            return;
        }

        m_fTime = (m_fTime + Time.deltaTime) % m_fPeriod;

        if (m_actAni != null)
        {
            m_actAni(m_fTime / m_fPeriod);
        }
    }
}
