/*
 * A quest of the table (m_data) with the player's state of it (m_param). m_strParam is the
 * progress toward the quest's goal, its perform param (1 when it has none): "0" at the start, a
 * count for most quests, the longest fish for a fish size quest; "c" once the reward is taken.
 */
using System.Globalization;

public class QuestDataAndParam
{
    public QuestData m_data;
    public FishingQuestParam m_param;
    public int m_iQuestIdxInMap;

    public QuestDataAndParam(QuestData data, FishingQuestParam param)
    {
        m_data = data;
        m_param = param;
    }

    public QuestType Type
    {
        get { return (QuestType)m_data.m_iType; }
    }

    public float Goal
    {
        get
        {
            float fGoal;
            return float.TryParse(m_data.m_strPerformParam, NumberStyles.Float, CultureInfo.InvariantCulture, out fGoal) ? fGoal : 1f;
        }
    }

    public float Progress
    {
        get
        {
            float fProgress;
            float.TryParse(m_param.m_strParam, NumberStyles.Float, CultureInfo.InvariantCulture, out fProgress);
            return fProgress;
        }
        set { m_param.m_strParam = value.ToString(CultureInfo.InvariantCulture); }
    }

    public bool IsComplete
    {
        get { return m_param.m_strParam == "c" || Progress >= Goal; }
    }

    /// <summary>
    /// { title, condition }: the quest's description with the count so far, or its completion text.
    /// </summary>
    public string[] GetConditionText(bool bComplete)
    {
        string strCondition = LocalizationFish.Get(bComplete ? m_data.m_strComplete : m_data.m_strDesc);
        if (!bComplete && Goal > 1f)
        {
            strCondition += string.Format(" ({0}/{1})", (int)Progress, (int)Goal);
        }
        return new string[] { LocalizationFish.Get("_" + m_data.m_strID), strCondition };
    }

    public string GetDailyQuestDesc()
    {
        return LocalizationFish.Get(m_data.m_strDesc);
    }

    /// <summary>
    /// True when the quest can be done on any map: it names no map, or any fish ("all").
    /// </summary>
    public bool CheckTargetAll(string strMapID)
    {
        return string.IsNullOrEmpty(strMapID) || m_data.m_strPerformTarget == "all";
    }
}
