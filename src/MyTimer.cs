/*
 * Counts frame time up to m_fTimer, then calls m_delTimeOver on every later Update while not
 * stopped, because the elapsed time is not cleared. A zero m_fTimer keeps it from counting.
 */
using UnityEngine;

public class MyTimer
{
	public bool m_bStop;
	public DelegateTimeOver m_delTimeOver;
	private float m_fElapsedTime;
	public float m_fTimer;
	public int m_iIdx;
	public string m_strTimerID = string.Empty;

	public delegate void DelegateTimeOver();

	public void Reset()
	{
		m_fElapsedTime = 0f;
		m_bStop = false;
	}

	public void Start()
	{
		m_bStop = false;
	}

	public void Stop()
	{
		m_bStop = true;
	}

	public void Update()
	{
		if ((this.m_fTimer != 0f) && !this.m_bStop)
		{
			if (this.m_fElapsedTime < this.m_fTimer)
			{
				this.m_fElapsedTime += Time.deltaTime;
			}
			else if (this.m_delTimeOver != null)
			{
				this.m_delTimeOver();
			}
		}
	}
}
