/*
 * The quest list popup: the running main quest and up to three daily quests, each a button that
 * opens its description (ViewTiny_QuestDes; the main quest in the review of its map's quests).
 * The popup mode says what Show opens: the list (Default), one quest (CurrMainQuest,
 * CurrDailyQuest1..3) or the first quest that is done and waits for its reward (Complete). Once a
 * main quest's reward is taken, its closing story and the next quest's opening story follow.
 * TryShow, polled by the popup queue, opens that finished quest by itself; IsShow holds while the
 * list or a description it opened is up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ViewTiny_Quest : IView_Tiny
{
    public UIButton m_btnMainQuest;

    public UIButton[] m_arrBtnDaily;

    public UIButton m_btnClose;

    QUEST_MODE m_eMode = QUEST_MODE.Default;

    bool m_bDesShow = false;

    public static ViewTiny_Quest Instance
    {
        get
        {
            return InstantiateIt("ViewTiny_Quest") as ViewTiny_Quest;
        }
    }

    public bool IsShow
    {
        get
        {
            return Running || m_bDesShow;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        EventDelegate.Add(m_btnMainQuest.onClick, delegate()
        {
            OnQuest(QUEST_MODE.CurrMainQuest);
        });
        for (int i = 0; i < m_arrBtnDaily.Length; i++)
        {
            QUEST_MODE eMode = QUEST_MODE.CurrDailyQuest1 + i;
            EventDelegate.Add(m_arrBtnDaily[i].onClick, delegate()
            {
                OnQuest(eMode);
            });
        }
        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    public QUEST_MODE GetPopupMode()
    {
        return m_eMode;
    }

    public void SetPopupMode(QUEST_MODE eMode)
    {
        m_eMode = eMode;
    }

    public void TryShow()
    {
        if (UserInfo.LessonEnd && GetQuest(QUEST_MODE.Complete) != null)
        {
            SetPopupMode(QUEST_MODE.Complete);
            Show();
        }
    }

    public void Show()
    {
        if (m_eMode == QUEST_MODE.Default || m_eMode == QUEST_MODE.MainAllComplete)
        {
            RefreshList();
            In();
            return;
        }
        QuestDataAndParam qp = GetQuest(m_eMode);
        if (qp == null)
        {
            return;
        }

        ViewTiny_QuestDes viewDes = ViewTiny_QuestDes.Instance;
        m_bDesShow = true;
        viewDes.m_actHide = delegate()
        {
            m_bDesShow = false;
            m_eMode = QUEST_MODE.Default;
            PreStart.GoCoroutine(ShowQuestStory(qp));
        };
        bool bComplete = qp.IsComplete;
        if (m_eMode == QUEST_MODE.CurrMainQuest)
        {
            string strMapID = qp.m_data.m_strMap;
            viewDes.ShowMainQuestReview(strMapID, qp, GameData.ListQuest.FindAll(data => data.m_iType == (int)QuestType.Main && data.m_strMap == strMapID).Count);
        }
        else if (qp.Type == QuestType.Daily)
        {
            if (bComplete)
            {
                viewDes.ShowCompleteDailyQuest(qp);
            }
            else
            {
                viewDes.ShowDailyQuest(qp);
            }
        }
        else if (bComplete)
        {
            viewDes.ShowCompleteMainQuest(qp);
        }
        else
        {
            viewDes.ShowMainQuest(qp);
        }
    }

    /// <summary>
    /// Once the description has closed: when it took a main quest's reward, the quest's closing
    /// story, then the opening story of the next one.
    /// </summary>
    static IEnumerator ShowQuestStory(QuestDataAndParam qp)
    {
        yield return null;
        if (qp.Type != QuestType.Main || qp.m_param.m_strParam != "c")
        {
            yield break;
        }
        View_DialogCtrl viewDialog = View_DialogCtrl.Instance;
        viewDialog.ShowDialog_Linking(qp.m_data.m_strID, false);
        if (!string.IsNullOrEmpty(qp.m_data.m_strNextQuestID))
        {
            viewDialog.ActHide = delegate()
            {
                viewDialog.ShowDialog_Linking(qp.m_data.m_strNextQuestID, true);
            };
        }
    }

    /// <summary>
    /// The running quest the mode names, or null.
    /// </summary>
    QuestDataAndParam GetQuest(QUEST_MODE eMode)
    {
        List<QuestDataAndParam> listRunning = QuestInfo.Instance.GetQuestList_Running();
        if (eMode == QUEST_MODE.Complete)
        {
            return listRunning.Find(qp => qp.IsComplete);
        }
        if (eMode == QUEST_MODE.CurrMainQuest)
        {
            return listRunning.Find(qp => qp.Type == QuestType.Main);
        }
        List<QuestDataAndParam> listDaily = listRunning.FindAll(qp => qp.Type == QuestType.Daily);
        int iIdx = eMode - QUEST_MODE.CurrDailyQuest1;
        return iIdx >= 0 && iIdx < listDaily.Count ? listDaily[iIdx] : null;
    }

    void RefreshList()
    {
        SetQuestButton(m_btnMainQuest, GetQuest(QUEST_MODE.CurrMainQuest));
        for (int i = 0; i < m_arrBtnDaily.Length; i++)
        {
            SetQuestButton(m_arrBtnDaily[i], GetQuest(QUEST_MODE.CurrDailyQuest1 + i));
        }
    }

    void SetQuestButton(UIButton btn, QuestDataAndParam qp)
    {
        btn.gameObject.SetActive(qp != null);
        if (qp != null)
        {
            btn.Text.SetText("_" + qp.m_param.m_strQuestID);
        }
    }

    void OnQuest(QUEST_MODE eMode)
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
        Out();
        SetPopupMode(eMode);
        Show();
    }

    public override void OnTinyEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        Out();
    }
}
