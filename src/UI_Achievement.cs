/*
 * The achievement list: a row for each achievement of the table with its name, its reward and
 * its state (AchievementInfo): not done, done with a button that claims the reward through
 * MsgManager.RequestAchieve, or claimed. Show fills the rows and opens it; the close button or
 * the back key closes it.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Achievement : IView_Tiny
{
    /// <summary>
    /// The row template (inactive) that each achievement's row is copied from, into its grid.
    /// </summary>
    public GameObject m_goItem;

    public UIGrid m_grid;

    public UIButton m_btnClose;

    List<GameObject> m_listRow = new List<GameObject>();

    public static UI_Achievement Instance
    {
        get
        {
            return UI_ViewPool.Instance.GiveTinyUI(VIEWType.UI_Achievement) as UI_Achievement;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    public void Show()
    {
        Refresh();
        In();
    }

    void Refresh()
    {
        List<AchievementData> listData = AchievementInfo.GetAchievementListData();
        for (int i = 0; i < listData.Count; i++)
        {
            if (i == m_listRow.Count)
            {
                GameObject goRow = Instantiate(m_goItem) as GameObject;
                goRow.transform.parent = m_grid.transform;
                goRow.transform.localScale = Vector3.one;
                goRow.name = i.ToString();
                m_listRow.Add(goRow);
            }
            SetRow(m_listRow[i], listData[i]);
        }
        m_grid.repositionNow = true;
    }

    void SetRow(GameObject goRow, AchievementData data)
    {
        AchieveItemState eState = AchievementInfo.GetAchieveState(data);
        Transform tmRow = goRow.transform;
        goRow.SetActive(true);
        tmRow.FindChild("lblName").GetComponent<UILabel>().SetText(data.m_strID);
        tmRow.FindChild("sprReward").GetComponent<UISprite>().spriteName = data.m_strRewardItemID;
        tmRow.FindChild("lblReward").GetComponent<UILabel>().text = "x" + data.m_iRewardItemCnt;
        tmRow.FindChild("sprDone").gameObject.SetActive(eState == AchieveItemState.RewardComplete);

        UIButton btnGet = tmRow.FindChild("btnGet").GetComponent<UIButton>();
        btnGet.gameObject.SetActive(eState == AchieveItemState.AchieveComplete);
        EventDelegate.Set(btnGet.onClick, delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnSuccess);
            FishingReqEventReward req = new FishingReqEventReward();
            req.m_strEventID = data.m_strID;
            Singleton<MsgManager>.Instance.RequestAchieve(req, delegate(FishingResEventReward res)
            {
            });
            DataEyeSDK.Instance.OnEvent(DataEyeSDK.Event_AchieveGet, data.m_strID);
            MarkMgr.Instance.SetAlive_NumMarkDown(NumMarkType.Achievement);
            UserInfo.SaveNow();
            SetRow(goRow, data);
        });
    }

    public override void OnTinyEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        Out();
    }
}
