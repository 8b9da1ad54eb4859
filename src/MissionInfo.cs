/*
 * Static state for a three-fish mission with a finish time. Assigning Data copies the response's
 * three fish IDs and catch flags into parallel arrays. CheckMissionFish then matches the current
 * target fish against uncaught slots and remembers the slot. UpdateGotFish marks that slot caught
 * in the arrays, in Data, and in the user's matching MissionParam. Most readers catch exceptions
 * and fall back to false or null.
 */
using UnityEngine;
using System;

public class MissionInfo
{
	public const int GOLD_EVENT_ID = 1000;
	public const int SPECIAL_MISSION_ID = 1001;

	/// <summary>
	/// Index i in m_arrGotFish and m_arrMissionFish describes the same slot. Both hold three
	/// entries, matching the three ID and catch fields copied from Data.
	/// </summary>
	public static bool[] m_arrGotFish = new bool[3];
	public static string[] m_arrMissionFish = new string[3];
	public static bool m_bExistEvent = false;
	public static bool m_bLoadComplete = false;
	public static bool m_bLoadSkip = false;
	public static bool m_bNewMission = false;
	public static bool m_bUpdateUI = false;
	public static int m_iTestIdx = 0;

	private static FishingResMissionFish m_resData;
	private static int m_iUpdateIdx = -1;	
	private static MissionInfo sInstance;

	public static bool CheckMissionComplete()
	{
		bool bComplete;
		try
		{
			// A null Data throws here and is caught, so the result is false.
			bComplete = (Data.m_bCatch_1 && Data.m_bCatch_2) && Data.m_bCatch_3;
		}
		catch (Exception exception)
		{
			if (DebugSwitch.bOn)
				Debug.LogError("CheckMissionCompleteError e=" + exception.Message);

			bComplete = false;
		}
		return bComplete;
	}

	public static bool CheckMissionFish()
	{
		string strID = TargetFishInfo.currentFish.m_strID;
		
		bool bMissionFish = false;
		for (int i = 0; i < m_arrMissionFish.Length; i++)
		{
			// IDs compare case-insensitively and the first uncaught match wins. When nothing
			// matches, m_iUpdateIdx keeps its old value.
			if ((string.Compare(strID, m_arrMissionFish[i], true) == 0) && !GetGotFishState(i))
			{
				bMissionFish = true;
				m_iUpdateIdx = i;
				break;
			}
		}

		if (DebugSwitch.bOn)
			Debug.Log("CheckMissionFish res : " + bMissionFish);

		return bMissionFish;
	}

	public static bool CheckTimeOver()
	{
		// Parses the finish value with Convert.ToDateTime under the current culture and compares
		// it with local time. A failed parse throws to the caller.
		return (Convert.ToDateTime(Data.m_dateFinish) < DateTime.Now);
	}

	public static string GetFishID(int idx)
	{
		string strRes;
		try
		{
			strRes = m_arrMissionFish[ idx ];
		}
		catch (Exception exception)
		{
			if (DebugSwitch.bOn)
				Debug.LogError("e:" + exception.Message);

			strRes = null;
		}

		return strRes;
	}

	public static bool GetGotFishState(int idx)
	{
		bool bGot;
		try
		{
			bGot = m_arrGotFish[idx];
		}
		catch (Exception exception)
		{
			if (DebugSwitch.bOn)
				Debug.LogError("e:" + exception.Message);

			bGot = false;
		}
		return bGot;
	}

	public static int GetLastGotFishIdx()
	{
		return m_iUpdateIdx;
	}

	public static bool IsShowIntroduce()
	{
		if (Data == null)
			return false;

		// Any progress records the first-enter key. The introduction therefore shows only while
		// nothing has been caught and the key is absent.
		if ((CheckMissionComplete() || Data.m_bCatch_1) || (Data.m_bCatch_2 || Data.m_bCatch_3))
		{
			if (UserInfo.GetFirstEnter("FirstMissionDesc") == null)
				UserInfo.Instance.AppendFirstEnter("FirstMissionDesc");
			return false;
		}
		
		if (UserInfo.GetFirstEnter("FirstMissionDesc") != null)
			return false;

		return true;
	}

	public static void ResetMissionInfo()
	{
		for (int i = 0; i < m_arrGotFish.Length; i++)
		{
			m_arrGotFish[i] = false;
		}

		// Setting null goes through the setter, which logs and leaves the fish IDs in the array.
		Data = null;
	}

	public static void UpdateGotFish()
	{
		if (DebugSwitch.bOn)
			Debug.Log(string.Concat(new object[] { "限时任务条件完成-> length : ", m_arrGotFish.Length, ", m_iUpdateIdx : ", m_iUpdateIdx }));

		// Precondition: CheckMissionFish has returned true, so m_iUpdateIdx names a slot from 0 to
		// 2.
		m_arrGotFish[m_iUpdateIdx] = true;

		MissionParam param = null;
		// If several MissionParam entries share the mission ID, the last one is updated. If none
		// does, only Data and the arrays change.
		foreach (MissionParam item in UserInfo.Data.m_listMissionParam)
		{
			if (item.m_strMissionId == Data.m_strMissionID)
				param = item;
		}

		switch (m_iUpdateIdx)
		{
			case 0:
				Data.m_bCatch_1 = true;
				if (param != null)
					param.m_bCatch_1 = true;
				break;

			case 1:
				Data.m_bCatch_2 = true;
				if (param != null)
					param.m_bCatch_2 = true;
				break;

			case 2:
				Data.m_bCatch_3 = true;
				if (param != null)
					param.m_bCatch_3 = true;
				break;
		}
	}

	public static FishingResMissionFish Data
	{		
		get																	{ return m_resData; }
		set
		{
			m_resData = value;
			if (m_resData != null)
			{
				m_arrMissionFish[0] = m_resData.m_strFishID_1;
				m_arrMissionFish[1] = m_resData.m_strFishID_2;
				m_arrMissionFish[2] = m_resData.m_strFishID_3;
				m_arrGotFish[0] = m_resData.m_bCatch_1;
				m_arrGotFish[1] = m_resData.m_bCatch_2;
				m_arrGotFish[2] = m_resData.m_bCatch_3;
				for (int i = 0; i < 3; i++)
				{
					if (DebugSwitch.bOn)
						Debug.Log(string.Concat(new object[] { "MissionFishID[", i, "] : ", m_arrMissionFish[i], ", state : ", m_arrGotFish[i] }));
				}
			}
			else if (DebugSwitch.bOn)
				Debug.LogWarning("m_resData null");
		}
	}

	public static MissionInfo Instance
	{
		get
		{
			if (sInstance == null)
				sInstance = new MissionInfo();

			return sInstance;
		}
	}

	public static bool m_bLockMissionMap
	{
		get																	{ return MapInfo.IsMap1 && (MapInfo.currentMap.m_strID != "Map_0001_03"); }
	}
}
