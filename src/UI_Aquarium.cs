/*
 * The aquarium list (UI/Aquarium/UI_Aquarium), opened from the main screen, the menus and the
 * world map's bar: a row for each aquarium the player owns with its name and its size
 * (GetMaxCount); a row's button makes it the main aquarium (MsgManager.SetMainAqua). InitData
 * reads the player's aquariums and Init fills the rows with them; the close button or the back
 * key closes it. Instance is the list while it exists, else null.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Aquarium : IView_Tiny
{
    static UI_Aquarium _instance;

    public GameObject[] m_goRows;

    public UIButton m_btnClose;

    List<string> m_listAqua = new List<string>();

    public static UI_Aquarium Instance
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

        for (int i = 0; i < m_goRows.Length; i++)
        {
            int iRow = i;
            UIButton btnMain = m_goRows[i].transform.FindChild("btnMain").GetComponent<UIButton>();
            EventDelegate.Add(btnMain.onClick, delegate()
            {
                SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
                Singleton<MsgManager>.Instance.SetMainAqua(m_listAqua[iRow]);
            });
        }

        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    void OnDestroy()
    {
        _instance = null;
    }

    public void InitData()
    {
        m_listAqua = UserInfo.m_AquaData.GetUserAqua();
    }

    public void Init()
    {
        InitData();
        for (int i = 0; i < m_goRows.Length; i++)
        {
            m_goRows[i].SetActive(i < m_listAqua.Count);
            if (i >= m_listAqua.Count)
            {
                continue;
            }
            string strAquaID = m_listAqua[i];
            TCommonFunc.SetLabelText(m_goRows[i], "lblName", GameData.GetAquarium(strAquaID).m_strBaseID);
            TCommonFunc.SetLabelText(m_goRows[i], "lblSize", UserInfo.m_AquaData.GetMaxCount(strAquaID).ToString(), false);
        }
    }

    public void Show()
    {
        In();
    }

    public override void OnTinyEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        Out();
    }
}
