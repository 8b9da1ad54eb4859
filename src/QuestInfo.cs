/*
 * The quests: each quest of the table with the player's state of it (the states are saved in
 * UserInfo.Data.m_listQuest). Within the player's level range, a main quest runs once the quest
 * before it (m_strPrevQuestID) has its reward taken, and the first three daily quests run each
 * day (their states start over on a new day); a running quest stays in the list until its reward
 * is taken. UpdateQuest moves the running quests on; those it finishes wait in the complete list
 * until their reward is taken.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QuestInfo
{
    const int MAX_DAILY = 3;

    public static QuestInfo Instance
    {
        get { return Singleton<QuestInfo>.Instance; }
    }

    List<QuestDataAndParam> m_listQuest = new List<QuestDataAndParam>();
    List<QuestDataAndParam> m_listComplete = new List<QuestDataAndParam>();

    public bool HasComplete
    {
        get { return m_listComplete.Count > 0; }
    }

    public void Load()
    {
        m_listQuest.Clear();
        m_listComplete.Clear();
        bool bNewDay = UserInfo.Data.m_strDailyQuestDate != UnityUtil.GetDate8Now();
        UserInfo.Data.m_strDailyQuestDate = UnityUtil.GetDate8Now();

        Dictionary<string, int> dicQuestInMap = new Dictionary<string, int>();
        foreach (QuestData data in GameData.ListQuest)
        {
            FishingQuestParam param = UserInfo.Data.m_listQuest.Find(p => p.m_strQuestID == data.m_strID);
            if (param == null)
            {
                param = new FishingQuestParam();
                param.m_strQuestID = data.m_strID;
                param.m_strParam = "0";
                UserInfo.Data.m_listQuest.Add(param);
            }
            QuestDataAndParam qp = new QuestDataAndParam(data, param);
            if (qp.Type == QuestType.Daily && bNewDay)
            {
                param.m_strParam = "0";
            }
            else if (qp.Type == QuestType.Main)
            {
                int iIdx;
                dicQuestInMap.TryGetValue(data.m_strMap, out iIdx);
                qp.m_iQuestIdxInMap = iIdx;
                dicQuestInMap[data.m_strMap] = iIdx + 1;
            }
            m_listQuest.Add(qp);
        }
    }

    public List<QuestDataAndParam> GetQuestList_Running()
    {
        List<QuestDataAndParam> list = new List<QuestDataAndParam>();
        int iDaily = 0;
        foreach (QuestDataAndParam qp in m_listQuest)
        {
            QuestData data = qp.m_data;
            if (UserInfo.Data.m_iLevel < data.m_iMinLevel || UserInfo.Data.m_iLevel > data.m_iMaxLevel)
            {
                continue;
            }
            bool bRun = qp.Type == QuestType.Daily ? iDaily++ < MAX_DAILY : IsPrevDone(data);
            if (bRun && qp.m_param.m_strParam != "c")
            {
                list.Add(qp);
            }
        }
        return list;
    }

    bool IsPrevDone(QuestData data)
    {
        QuestDataAndParam prev = GetQuest_ByID(data.m_strPrevQuestID);
        return prev == null || prev.m_param.m_strParam == "c";
    }

    public QuestDataAndParam GetQuestRunning_MapId(string strMapID)
    {
        return GetQuestList_Running().Find(qp => qp.Type == QuestType.Main && qp.m_data.m_strMap == strMapID);
    }

    public QuestDataAndParam GetQuest_ByID(string strQuestID)
    {
        return m_listQuest.Find(qp => qp.m_data.m_strID == strQuestID);
    }

    /// <summary>
    /// True while a running quest of the category, with one of the conditions, is not done.
    /// </summary>
    public bool CheckRunningQuest_Matching(string strCategory, string[] arrCondition)
    {
        return GetQuestList_Running().Exists(qp => !qp.IsComplete && qp.m_data.m_strCategory == strCategory && Array.IndexOf(arrCondition, qp.m_data.m_strPerformCondition) >= 0);
    }

    public bool CheckRunningQuest_Category(string strCategory)
    {
        return GetQuestList_Running().Exists(qp => !qp.IsComplete && qp.m_data.m_strCategory == strCategory);
    }

    /// <summary>
    /// Moves on the running quests of the category (and condition, when one is given) whose target
    /// is the given one (or any): a fish size quest keeps the biggest value, the others add it.
    /// </summary>
    public void UpdateQuest(string strCategory, string strCondition, string strTarget, float fValue)
    {
        foreach (QuestDataAndParam qp in GetQuestList_Running())
        {
            QuestData data = qp.m_data;
            string strQuestTarget = data.m_strPerformTarget;
            if (qp.IsComplete || data.m_strCategory != strCategory
                || (strCondition != null && data.m_strPerformCondition != strCondition)
                || !(string.IsNullOrEmpty(strQuestTarget) || strQuestTarget == "all" || string.Compare(strQuestTarget, strTarget, true) == 0))
            {
                continue;
            }
            qp.Progress = strCategory == QuestAndAchievementCommon.QuestType_FishSize ? Mathf.Max(qp.Progress, fValue) : qp.Progress + fValue;
            if (qp.IsComplete)
            {
                m_listComplete.Add(qp);
            }
            UserInfo.Save();
        }
    }

    public void ClearCompleteList()
    {
        m_listComplete.Clear();
    }

    public void RemoveComplete_First()
    {
        if (m_listComplete.Count > 0)
        {
            m_listComplete.RemoveAt(0);
        }
    }

    /// <summary>
    /// Redraws the quest marks of the screen that is up.
    /// </summary>
    public void UpdateQuestMark()
    {
        if (UISceneManager.IsInMain)
        {
            UI_Main.Instance.UpdateQuestMark();
            View_BarBottom.Instance.UpdateQuestMark();
        }
        ViewInner_EquipQuest.Refresh();
    }
}
