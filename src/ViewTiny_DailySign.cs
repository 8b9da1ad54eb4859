/*
 * The daily sign-in popup. Its days are the rows of the sign table (SignData) for the highest
 * level limit the player has reached, in day order; each shows its reward and whether it is
 * taken (DailySignData). Signing, once a calendar day, pays the next day's reward and saves the
 * count of days signed and the date in PlayerPrefs; after the last day the round starts again.
 * Opened by the main screen's sign button (In) or from the popup queue (TryShow, which opens it
 * only when today is not signed yet); closing runs ActHide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ViewTiny_DailySign : IView_Tiny
{
    public const string DAILYSIGN_COUNT = "DailySign_Count";
    public const string DAILYSIGN_LASTDAY = "DailySign_LastDay";

    public Action ActHide = delegate { };

    public GameObject[] m_goDays;

    public UIButton m_btnSign;

    public UIButton m_btnClose;

    List<SignData> m_listSign = new List<SignData>();

    public static ViewTiny_DailySign Instance
    {
        get
        {
            return InstantiateIt("ViewTiny_DailySign") as ViewTiny_DailySign;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        EventDelegate.Add(m_btnSign.onClick, delegate()
        {
            Sign();
        });

        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    static bool SignedToday
    {
        get
        {
            return PlayerPrefs.GetString(DAILYSIGN_LASTDAY, string.Empty) == DateTime.Today.ToString("yyyy/MM/dd");
        }
    }

    public void TryShow()
    {
        if (SignedToday)
        {
            if (ActHide != null)
            {
                ActHide();
            }
            return;
        }
        In();
    }

    public override void In()
    {
        int iLevelLimit = 0;
        foreach (SignData data in GameData.ListSign)
        {
            if (data.m__Level <= UserInfo.Data.m_iLevel && data.m__Level > iLevelLimit)
            {
                iLevelLimit = data.m__Level;
            }
        }
        m_listSign = GameData.ListSign.FindAll(data => data.m__Level == iLevelLimit);
        m_listSign.Sort((a, b) => a.m_iDay.CompareTo(b.m_iDay));
        Refresh();
        base.In();
    }

    void Refresh()
    {
        int iCount = PlayerPrefs.GetInt(DAILYSIGN_COUNT, 0);
        for (int i = 0; i < m_goDays.Length; i++)
        {
            m_goDays[i].SetActive(i < m_listSign.Count);
            if (i >= m_listSign.Count)
            {
                continue;
            }
            DailySignData day = new DailySignData();
            day.icon = m_listSign[i].m__RewardId;
            day.count = m_listSign[i].m__RewardCount;
            day.complete = i < iCount;

            Transform tmDay = m_goDays[i].transform;
            tmDay.FindChild("sprIcon").GetComponent<UISprite>().spriteName = day.icon;
            tmDay.FindChild("lblCount").GetComponent<UILabel>().text = "x" + day.count;
            tmDay.FindChild("sprComplete").gameObject.SetActive(day.complete);
        }
        m_btnSign.isEnabled = !SignedToday && m_listSign.Count > 0;
    }

    void Sign()
    {
        int iCount = PlayerPrefs.GetInt(DAILYSIGN_COUNT, 0) % m_listSign.Count;
        SignData data = m_listSign[iCount];
        string strItemID = data.m__RewardId;
        if (GameData.IsGold(strItemID))
        {
            Singleton<MsgManager>.Instance.AddGold(DataEyeSDK.DailySign, data.m__RewardCount);
        }
        else if (GameData.IsCash(strItemID))
        {
            Singleton<MsgManager>.Instance.AddCash(DataEyeSDK.DailySign, data.m__RewardCount);
        }
        else if (UserInfo.AddKey(strItemID, data.m__RewardCount))
        {
            MarkMgr.Instance.SetAlive_NumMarkUp(NumMarkType.TreasureChest);
        }
        else
        {
            FishingItem item = new FishingItem()
            {
                m_strItemID = strItemID,
                m_iCount = data.m__RewardCount,
                m_iUpgrade = 0
            };
            UserInfo.Instance.AddItem_Enhance(item);
            DataEyeSDK.Instance.GetItem(strItemID, data.m__RewardCount, DataEyeSDK.DailySign);
        }
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnSuccess);
        DataEyeSDK.Instance.OnEvent(DataEyeSDK.Event_DailySign + (iCount + 1) + DataEyeSDK.Event_DailySign1);

        PlayerPrefs.SetInt(DAILYSIGN_COUNT, iCount + 1);
        PlayerPrefs.SetString(DAILYSIGN_LASTDAY, DateTime.Today.ToString("yyyy/MM/dd"));
        UserInfo.SaveNow();
        Refresh();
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
