/*
 * The time-limited mission popup: the three mission fish (MissionInfo), each with its name and
 * whether it is caught, and when the mission ends. It comes up from the popup queue (ShowNow);
 * closing runs ActHide.
 */
using System;
using UnityEngine;

public class ViewTiny_Mission : IView_Tiny
{
    public Action ActHide = delegate { };

    public GameObject[] m_goFishes;

    public UILabel m_lblFinish;

    public UIButton m_btnClose;

    protected override void Awake()
    {
        base.Awake();
        bDestroyOnClose = true;

        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    public void ShowNow()
    {
        for (int i = 0; i < m_goFishes.Length; i++)
        {
            Transform tmFish = m_goFishes[i].transform;
            string strFishID = MissionInfo.GetFishID(i);
            tmFish.FindChild("sprIcon").GetComponent<UISprite>().spriteName = strFishID;
            tmFish.FindChild("lblName").GetComponent<UILabel>().SetText(strFishID);
            tmFish.FindChild("sprCatch").gameObject.SetActive(MissionInfo.GetGotFishState(i));
        }
        m_lblFinish.text = MissionInfo.Data != null ? MissionInfo.Data.m_dateFinish : string.Empty;
        In();
    }

    public override void OnTinyEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        Out();
        if (ActHide != null)
        {
            ActHide();
        }
    }
}
