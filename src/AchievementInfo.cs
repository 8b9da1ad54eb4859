/*
 * The achievements: the rows of the table with the player's progress. A fishing achievement counts
 * the fish landed (UserInfo.Data.m_listRecord) of its target fish, or of all; the others keep a
 * progress saved on the device (Achievement.json: id -> progress): the most gold held, or how many
 * of the target item were bought. One is done when its progress reaches its target, and claimed
 * once its id is in UserInfo.Data.m_listAchievementComplete.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementInfo
{
    const string SAVE_FILE = "Achievement.json";

    static Dictionary<string, int> m_dicProgress = new Dictionary<string, int>();
    static bool m_bLoad = false;

    public static void AddAchievementFromLocal()
    {
        m_dicProgress.Clear();
        JSONObject json = UserInfo.ReadSaveFile(SAVE_FILE);
        for (int i = 0; i < json.Count; i++)
        {
            m_dicProgress[json.keys[i]] = (int)json.list[i].n;
        }
        m_bLoad = true;
    }

    /// <summary>
    /// Writes the progress, once it has been loaded.
    /// </summary>
    public static void AchievSaveLocalDevice()
    {
        if (!m_bLoad)
        {
            return;
        }
        JSONObject json = JSONObject.obj;
        foreach (KeyValuePair<string, int> kv in m_dicProgress)
        {
            json.SetField(kv.Key, kv.Value);
        }
        UserInfo.WriteSaveFile(SAVE_FILE, json);
    }

    public static List<AchievementData> GetAchievementListData()
    {
        return GameData.ListAchievement;
    }

    static int GetProgress(AchievementData data)
    {
        if (data.m_strCategory == QuestAndAchievementCommon.QuestType_Fish)
        {
            return UserInfo.Data.m_listRecord.FindAll(rec => data.m_strTarget == "all" || rec.m_strFishID == data.m_strTarget).Count;
        }
        int iProgress;
        m_dicProgress.TryGetValue(data.m_strID, out iProgress);
        return iProgress;
    }

    public static AchieveItemState GetAchieveState(AchievementData data)
    {
        if (UserInfo.Data.m_listAchievementComplete.Exists(kv => kv.m_strID == data.m_strID))
        {
            return AchieveItemState.RewardComplete;
        }
        return GetProgress(data) >= data.m_iTargetParam ? AchieveItemState.AchieveComplete : AchieveItemState.NoneComplete;
    }

    /// <summary>
    /// How many achievements are done and wait for their reward to be claimed.
    /// </summary>
    public static int GetNewAchieveCount()
    {
        return GameData.ListAchievement.FindAll(data => GetAchieveState(data) == AchieveItemState.AchieveComplete).Count;
    }

    public static void UpdateAchievementGold(int iGold)
    {
        foreach (AchievementData data in GameData.ListAchievement)
        {
            if (data.m_strCategory == QuestAndAchievementCommon.QuestType_Gold)
            {
                m_dicProgress[data.m_strID] = Mathf.Max(GetProgress(data), iGold);
            }
        }
        UserInfo.Instance.RefreshData_Popup();
    }

    public static void UpdateAchievementItem(string strItemID)
    {
        foreach (AchievementData data in GameData.ListAchievement)
        {
            if (data.m_strTarget == strItemID)
            {
                m_dicProgress[data.m_strID] = GetProgress(data) + 1;
            }
        }
        UserInfo.Instance.RefreshData_Popup();
    }
}
