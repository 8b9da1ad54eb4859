/*
 * Singleton that owns named MyTimer objects, finds them by case-insensitive ID, and ticks them all
 * from its Update. Removal is deferred: ReleaseTimer queues a timer with a callback, and the next
 * Update, after ticking, drops the timer from the list and runs the callback. A timer queued for
 * removal is skipped by every lookup, so CreateTimer with the same ID makes a new timer.
 */
using UnityEngine;
using System.Collections.Generic;


public class MyTimerManager
{
	public delegate void DelegateRemoveTimerAfter();
	private bool m_bSafeState;

	private static MyTimerManager s_Instance;

	private Dictionary<MyTimer, DelegateRemoveTimerAfter> m_dicRemoveTimer
		= new Dictionary<MyTimer, DelegateRemoveTimerAfter>();

	private List<MyTimer> m_listTimer = new List<MyTimer>();

	public void CreateTimer(string strTimerID, float fTimer, MyTimer.DelegateTimeOver delTimeOver)
	{
		// Update skips all work while m_bSafeState is false, and every mutating method clears the
		// flag around its own work.
		m_bSafeState = false;
		foreach (MyTimer timer in m_listTimer)
		{
			if (!m_dicRemoveTimer.ContainsKey(timer) && string.Compare(timer.m_strTimerID, strTimerID, true) == 0)
			{
				// An existing ID is only restarted; its elapsed time, duration and callback stay
				// as they were.
				timer.Start();
				m_bSafeState = true;
				return;
			}
		}
		MyTimer item = new MyTimer
		{
			m_iIdx = m_listTimer.Count,
			m_strTimerID = strTimerID,
			m_fTimer = fTimer,
			m_delTimeOver = delTimeOver
		};
		m_listTimer.Add(item);
		m_bSafeState = true;
	}

	public void ReleaseTimer(string strTimerID, DelegateRemoveTimerAfter delRemoveAfter)
	{
		m_bSafeState = false;
		foreach (MyTimer timer in m_listTimer)
		{
			if (!m_dicRemoveTimer.ContainsKey(timer) && string.Compare(timer.m_strTimerID, strTimerID, true) == 0)
			{
				if (DebugSwitch.bOn)
					Debug.LogWarning("Remove : " + strTimerID);

				// The ContainsKey check above keeps one timer from being queued twice.
				m_dicRemoveTimer.Add(timer, delRemoveAfter);
				break;
			}
		}
		m_bSafeState = true;
	}

	public void ResetTimer(string strTimerID)
	{
		m_bSafeState = false;
		foreach (MyTimer timer in m_listTimer)
		{
			if (!m_dicRemoveTimer.ContainsKey(timer) && string.Compare(timer.m_strTimerID, strTimerID, true) == 0)
			{
				if (DebugSwitch.bOn)
					Debug.LogWarning("ResetTimer id : " + strTimerID);

				timer.Reset();
				break;
			}
		}
		m_bSafeState = true;
	}

	public void StartTimer(string strTimerID)
	{
		m_bSafeState = false;
		foreach (MyTimer timer in m_listTimer)
		{
			if (!m_dicRemoveTimer.ContainsKey(timer) && string.Compare(timer.m_strTimerID, strTimerID, true) == 0)
			{
				timer.Start();
				break;
			}
		}
		m_bSafeState = true;
	}

	public void StopTimer(string strTimerID)
	{
		m_bSafeState = false;
		foreach (MyTimer timer in m_listTimer)
		{
			if (!m_dicRemoveTimer.ContainsKey(timer) && string.Compare(timer.m_strTimerID, strTimerID, true) == 0)
			{
				timer.Stop();
				break;
			}
		}
		m_bSafeState = true;
	}

	public void Update()
	{
		if (m_bSafeState)
		{
			if ((m_listTimer != null) && (m_listTimer.Count > 0))
			{
				// Ticking a copy lets callbacks create timers without breaking the enumeration.
				foreach (MyTimer timer in m_listTimer.ToArray())
				{
					timer.Update();
				}
				Dictionary<MyTimer, DelegateRemoveTimerAfter> dicRemoveTimer = m_dicRemoveTimer;
				// A fresh dictionary is swapped in before the after-callbacks run, so any release
				// they request waits for the next frame.
				m_dicRemoveTimer = new Dictionary<MyTimer, DelegateRemoveTimerAfter>();
				foreach (MyTimer timer in dicRemoveTimer.Keys)
				{
					m_listTimer.Remove(timer);
					dicRemoveTimer[timer]();
				}
				dicRemoveTimer.Clear();
			}
		}
	}

	public static MyTimerManager Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new MyTimerManager();
			}
			return s_Instance;
		}
	}
}
