/*
 * The aquarium list (UI/Aquarium/UI_Aquarium), opened from the main screen, the menus and the
 * world map's bar: a row for each aquarium the player owns with its name and its size
 * (GetMaxCount); a row's button makes it the main aquarium (MsgManager.SetMainAqua), its fish
 * button lists the fish kept in it and its size button makes it the next size of its kind for
 * that size's gold price (MsgManager.IncreaseAquaSize). The buy button buys the first kind of
 * tank the player lacks (MsgManager.BuyAqua). The fish list (m_goFishes) shows a fish a row, with
 * its name and length, a sell button for its gold and a move button to the first other tank with
 * room (MsgManager.SaleAllFish, ChangeFishPos), and a button that sells them all. InitData reads
 * the player's aquariums and Init fills the rows with them; the close button or the back key
 * closes it. Instance is the list while it exists, else null.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Aquarium : IView_Tiny
{
    // A kept fish sells for its stars times this, the gold a landed fish gives at its smallest.
    const int FISH_GOLD_PER_STAR = 20;

    static UI_Aquarium _instance;

    public GameObject[] m_goRows;

    public UIButton m_btnClose;

    public UIButton m_btnBuy;

    public GameObject m_goFishes;

    public UILabel m_lblFishAqua;

    public GameObject[] m_goFishRows;

    public UIButton m_btnSellAll;

    public UIButton m_btnCloseList;

    List<string> m_listAqua = new List<string>();

    // The tank whose fish are listed, else null.
    string m_strFishAqua;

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

        MsgManager msg = Singleton<MsgManager>.Instance;
        for (int i = 0; i < m_goRows.Length; i++)
        {
            int iRow = i;
            UIButton btnMain = m_goRows[i].transform.FindChild("btnMain").GetComponent<UIButton>();
            EventDelegate.Add(btnMain.onClick, delegate()
            {
                SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
                msg.SetMainAqua(m_listAqua[iRow]);
            });
            EventDelegate.Add(m_goRows[i].transform.FindChild("btnFish").GetComponent<UIButton>().onClick, delegate()
            {
                SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
                m_strFishAqua = m_listAqua[iRow];
                Init();
                DataEyeSDK.Instance.OnEvent(DataEyeSDK.InAqua, DataEyeSDK.EventBagParam_OpenList);
            });
            EventDelegate.Add(m_goRows[i].transform.FindChild("btnSize").GetComponent<UIButton>().onClick, delegate()
            {
                string strAquaID = m_listAqua[iRow];
                msg.IncreaseAquaSize(strAquaID, false, GameData.GetAquarium(UserInfo.m_AquaData.GetNextSizeID(strAquaID)).m_iGoldPrice, (string strIDNext) =>
                {
                    if (m_strFishAqua == strAquaID) m_strFishAqua = strIDNext;
                    Init();
                });
            });
        }

        for (int i = 0; i < m_goFishRows.Length; i++)
        {
            int iFish = i;
            EventDelegate.Add(m_goFishRows[i].transform.FindChild("btnSell").GetComponent<UIButton>().onClick, delegate()
            {
                SellFish(new List<int> { iFish });
                DataEyeSDK.Instance.OnEvent(DataEyeSDK.InAqua, DataEyeSDK.EventBagParam_SaleFish);
            });
            EventDelegate.Add(m_goFishRows[i].transform.FindChild("btnMove").GetComponent<UIButton>().onClick, delegate()
            {
                bool bRet;
                msg.ChangeFishPos(m_strFishAqua, iFish, GetMoveAquaID(), out bRet);
                Init();
                DataEyeSDK.Instance.OnEvent(DataEyeSDK.InAqua, DataEyeSDK.EventBagParam_MoveFish);
            });
        }

        EventDelegate.Add(m_btnSellAll.onClick, delegate()
        {
            List<int> listIndex = new List<int>();
            for (int i = 0; i < UserInfo.m_AquaData.GetAqua(m_strFishAqua).m_listAquaFish.Count; i++)
            {
                listIndex.Add(i);
            }
            SellFish(listIndex);
            DataEyeSDK.Instance.OnEvent(DataEyeSDK.InAqua, DataEyeSDK.EventAquaParam_SaleAll);
        });

        EventDelegate.Add(m_btnCloseList.onClick, delegate()
        {
            SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
            m_strFishAqua = null;
            Init();
            DataEyeSDK.Instance.OnEvent(DataEyeSDK.InAqua, DataEyeSDK.EventBagParam_CloseList);
        });

        EventDelegate.Add(m_btnBuy.onClick, delegate()
        {
            msg.BuyAqua(GetBuyAquaID(), false, GameData.GetAquarium(GetBuyAquaID()).m_iGoldPrice, Init);
        });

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
            SetPriceButton(m_goRows[i].transform.FindChild("btnSize").gameObject, UserInfo.m_AquaData.GetNextSizeID(strAquaID));
        }
        SetPriceButton(m_btnBuy.gameObject, GetBuyAquaID());

        m_goFishes.SetActive(m_strFishAqua != null);
        if (m_strFishAqua == null)
        {
            return;
        }
        BCryptList<FishingAquaFish> listFish = UserInfo.m_AquaData.GetAqua(m_strFishAqua).m_listAquaFish;
        m_lblFishAqua.text = LocalizationFish.Get(GameData.GetAquarium(m_strFishAqua).m_strBaseID) + " " + listFish.Count + "/" + UserInfo.m_AquaData.GetMaxCount(m_strFishAqua);
        bool bCanMove = GetMoveAquaID() != null;
        int iTotalGold = 0;
        int iFish = 0;
        foreach (FishingAquaFish fish in listFish)
        {
            GameObject goRow = m_goFishRows[iFish++];
            goRow.SetActive(true);
            TCommonFunc.SetLabelText(goRow, "lblName", fish.m_strFishID);
            TCommonFunc.SetLabelText(goRow, "lblLength", LocalizationFish.GetLengthOfFish(fish.m_fFishLength), false);
            TCommonFunc.SetLabelText(goRow.transform.FindChild("btnSell").gameObject, "lbl", GetFishGold(fish).ToString(), false);
            goRow.transform.FindChild("btnMove").GetComponent<UIButton>().isEnabled = bCanMove;
            iTotalGold += GetFishGold(fish);
        }
        for (; iFish < m_goFishRows.Length; iFish++)
        {
            m_goFishRows[iFish].SetActive(false);
        }
        TCommonFunc.SetLabelText(m_btnSellAll.gameObject, "lbl", iTotalGold.ToString(), false);
        m_btnSellAll.isEnabled = listFish.Count > 0;
    }

    /// <summary>
    /// Shows the button with the gold price of the tank it gets, or hides it when there is none.
    /// </summary>
    static void SetPriceButton(GameObject goButton, string strAquaID)
    {
        goButton.SetActive(strAquaID != null);
        if (strAquaID != null)
        {
            TCommonFunc.SetLabelText(goButton, "lbl", GameData.GetAquarium(strAquaID).m_iGoldPrice.ToString(), false);
        }
    }

    /// <summary>
    /// The first size of the first kind of tank (Aqua_0001_01, Aqua_0002_01, ...) that the player
    /// owns none of, or null when the player has every kind.
    /// </summary>
    string GetBuyAquaID()
    {
        for (int iKind = 1; ; iKind++)
        {
            AquariumData aqua = GameData.GetAquarium("Aqua_" + iKind.ToString("0000") + "_01");
            if (aqua == null)
            {
                return null;
            }
            if (!m_listAqua.Exists(strID => GameData.GetAquarium(strID).m_strBaseID == aqua.m_strBaseID))
            {
                return aqua.m_strID;
            }
        }
    }

    /// <summary>
    /// The first other tank with room for a fish of the listed tank, or null.
    /// </summary>
    string GetMoveAquaID()
    {
        return m_listAqua.Find(strID => strID != m_strFishAqua && UserInfo.m_AquaData.HasRoom(strID));
    }

    static int GetFishGold(FishingAquaFish fish)
    {
        return GameData.GetFish(fish.m_strFishID).m_iRareRate * FISH_GOLD_PER_STAR;
    }

    void SellFish(List<int> listIndex)
    {
        int iGold = 0;
        int i = 0;
        foreach (FishingAquaFish fish in UserInfo.m_AquaData.GetAqua(m_strFishAqua).m_listAquaFish)
        {
            if (listIndex.Contains(i++)) iGold += GetFishGold(fish);
        }
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
        Singleton<MsgManager>.Instance.SaleAllFish(m_strFishAqua, listIndex, iGold, 0);
        Init();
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
