/*
 * The quest panel beside the gear in the fishing scene (UI/IInner/ViewInner_EquipQuest): the
 * title and condition of the quest it is given (Quest), or else of the current map's running
 * quest, with the done mark. Refresh redraws the panel when one is up.
 */
using UnityEngine;

public class ViewInner_EquipQuest : IViewInner
{
    static ViewInner_EquipQuest _instance;

    static QuestDataAndParam m_quest;

    public UILabel m_lblTitle;

    public UILabel m_lblCondition;

    public GameObject m_goComplete;

    public static ViewInner_EquipQuest Instance
    {
        get
        {
            return _instance;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        _instance = this;
    }

    void OnDestroy()
    {
        _instance = null;
    }

    static QuestDataAndParam CurrentQuest
    {
        get
        {
            return m_quest ?? QuestInfo.Instance.GetQuestRunning_MapId(MapInfo.currentMap.m_strID);
        }
    }

    /// <summary>
    /// Shows the given quest; null goes back to the current map's running quest.
    /// </summary>
    public static void Quest(QuestDataAndParam qp)
    {
        m_quest = qp;
        Refresh();
    }

    public static void Refresh()
    {
        if (_instance != null)
        {
            _instance.RefreshQuest();
        }
    }

    public void RefreshQuest()
    {
        QuestDataAndParam qp = CurrentQuest;
        mGo.SetActive(qp != null);
        if (qp == null)
        {
            return;
        }
        string[] arrText = qp.GetConditionText(qp.IsComplete);
        m_lblTitle.text = arrText[0];
        m_lblCondition.text = arrText[1];
        m_goComplete.SetActive(qp.IsComplete);
    }
}
