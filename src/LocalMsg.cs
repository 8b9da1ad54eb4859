/*
 * The local game server: the game runs in local mode (MsgManager.Init), and this answers
 * MsgManager and PhantomOfService from the player's data (UserInfo). Money, energy, exp and level
 * change only when the result stays valid (no total below 0, a level from 1). A fish request
 * draws a fish of the current map, the rarer the less often (the gear's rare bonus evens the odds);
 * the fish that the map's running quest asks for bites more often on each request it does not,
 * until it bites or the player gives up the fight (ClearQuestTargetRatio). The time-limited mission
 * is one a day, kept in the player's data. The aquarium calls change UserInfo.m_AquaData. The
 * Request* answers are the server's replies to the packets.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalMsg
{
    const float QUEST_TARGET_RATIO_STEP = 0.5f;

    float m_fQuestTargetRatio = 0f;

    public static int Cash
    {
        get { return UserInfo.Data.m_iCash; }
    }

    public static int Gold
    {
        get { return UserInfo.Data.m_iGold; }
    }

    public static int Energy
    {
        get { return UserInfo.Data.m_iEnergy; }
    }

    #region Money, energy, exp and level

    public bool AddCash(int nAdd)
    {
        if (UserInfo.Data.m_iCash + nAdd < 0)
        {
            return false;
        }
        UserInfo.Data.m_iCash += nAdd;
        UserInfo.Save();
        return true;
    }

    public bool AddGold(int nAdd)
    {
        if (UserInfo.Data.m_iGold + nAdd < 0)
        {
            return false;
        }
        UserInfo.Data.m_iGold += nAdd;
        UserInfo.Save();
        return true;
    }

    public bool AddEnergy(int nAdd)
    {
        if (UserInfo.Data.m_iEnergy + nAdd < 0)
        {
            return false;
        }
        UserInfo.Data.m_iEnergy += nAdd;
        UserInfo.Save();
        return true;
    }

    public bool AddExp(int nAdd)
    {
        if (UserInfo.Data.m_iExp + nAdd < 0)
        {
            return false;
        }
        UserInfo.Data.m_iExp += nAdd;
        UserInfo.Save();
        return true;
    }

    public bool SetLevel(int nLevel)
    {
        if (nLevel < 1)
        {
            return false;
        }
        UserInfo.Data.m_iLevel = nLevel;
        UserInfo.Save();
        return true;
    }

    #endregion

    #region Fish

    public void RequestFish(ReqFishData req, FishingReqFish.ResFunc func)
    {
        QuestDataAndParam quest = QuestInfo.Instance.GetQuestRunning_MapId(MapInfo.currentMap.m_strID);
        string strTarget = quest != null && !quest.IsComplete && quest.m_data.m_strCategory == QuestAndAchievementCommon.QuestType_Fish ? quest.m_data.m_strPerformTarget : null;

        List<MapFishData> listFish = MapInfo.currentMap.m_fishes;
        float[] arrWeight = new float[listFish.Count];
        float fTotal = 0f;
        for (int i = 0; i < listFish.Count; i++)
        {
            arrWeight[i] = Mathf.Pow(1f / Mathf.Max(1, listFish[i].m_fishData.m_iRareRate), 1f / Mathf.Max(req.m_fRare, 0.1f));
            if (listFish[i].m_strFishID == strTarget)
            {
                arrWeight[i] *= 1f + m_fQuestTargetRatio;
            }
            fTotal += arrWeight[i];
        }
        float fPick = Random.Range(0f, fTotal);
        int iFish = 0;
        while (iFish < listFish.Count - 1 && fPick >= arrWeight[iFish])
        {
            fPick -= arrWeight[iFish];
            iFish++;
        }

        FishData fish = listFish[iFish].m_fishData;
        if (strTarget != null)
        {
            m_fQuestTargetRatio = fish.m_strID == strTarget ? 0f : m_fQuestTargetRatio + QUEST_TARGET_RATIO_STEP;
        }

        FishingResFish res = new FishingResFish();
        res.m_strFishID = fish.m_strID;
        res.m_iFishGrade = fish.m_iRareRate;
        res.m_strRewardItemID = GameData.IsKey(fish.m_strID) ? fish.m_strID : string.Empty;
        UserInfo.LastFishRes = res;
        func(res);
    }

    public void ClearQuestTargetRatio()
    {
        m_fQuestTargetRatio = 0f;
    }

    #endregion

    #region Aquarium

    /// <summary>
    /// The tank a landed fish goes to: the main one, else the first with room; empty when all are full.
    /// </summary>
    public string GetPutAquaID()
    {
        List<string> listAqua = UserInfo.m_AquaData.GetUserAqua();
        if (listAqua.Remove(UserInfo.m_AquaData.m_strMainAquaID))
        {
            listAqua.Insert(0, UserInfo.m_AquaData.m_strMainAquaID);
        }
        return listAqua.Find(strID => UserInfo.m_AquaData.HasRoom(strID)) ?? string.Empty;
    }

    public void RequesetPutAqua(string strAquaID, FishingAquaFish objAquaFish)
    {
        UserInfo.m_AquaData.GetAqua(strAquaID).m_listAquaFish.Add(objAquaFish);
        UserInfo.Save();
    }

    public void SetMainAqua(string strAquaID)
    {
        UserInfo.m_AquaData.m_strMainAquaID = strAquaID;
        UserInfo.Save();
    }

    public void BuyAqua(string strAquaID)
    {
        UserInfo.m_AquaData.AddAqua(strAquaID);
        UserInfo.UpdateQuest_AquaBuy(strAquaID);
        UserInfo.Save();
    }

    /// <summary>
    /// Makes the tank the next size of its kind (Aqua_0001_01 -> Aqua_0001_02) and gives its new id;
    /// a tank at its biggest keeps its id.
    /// </summary>
    public string IncreaseAquaSize(string strAquaID)
    {
        string strNextID = UserInfo.m_AquaData.GetNextSizeID(strAquaID);
        if (strNextID == null)
        {
            return strAquaID;
        }
        UserInfo.m_AquaData.GetAqua(strAquaID).m_strAquariumID = strNextID;
        if (UserInfo.m_AquaData.m_strMainAquaID == strAquaID)
        {
            UserInfo.m_AquaData.m_strMainAquaID = strNextID;
        }
        UserInfo.UpdateQuest_AquaBuy(strNextID);
        UserInfo.Save();
        return strNextID;
    }

    /// <summary>
    /// Takes the fish at the given places out of the tank; false (and no change) when a place is empty.
    /// </summary>
    public bool SaleAllFish(string strAquaID, List<int> ListIndex)
    {
        FishingAquarium aqua = UserInfo.m_AquaData.GetAqua(strAquaID);
        if (aqua == null || ListIndex.Exists(i => i < 0 || i >= aqua.m_listAquaFish.Count))
        {
            return false;
        }
        RemoveFish(aqua, ListIndex);
        UserInfo.Save();
        return true;
    }

    public void ChangeFishPos(string strCurAqua, int nIndex, string strNewAqua, out bool bRet)
    {
        FishingAquarium aquaFrom = UserInfo.m_AquaData.GetAqua(strCurAqua);
        FishingAquarium aquaTo = UserInfo.m_AquaData.GetAqua(strNewAqua);
        bRet = aquaFrom != null && aquaTo != null && nIndex >= 0 && nIndex < aquaFrom.m_listAquaFish.Count && UserInfo.m_AquaData.HasRoom(strNewAqua);
        if (bRet)
        {
            aquaTo.m_listAquaFish.Add(RemoveFish(aquaFrom, new List<int> { nIndex })[0]);
            UserInfo.Save();
        }
    }

    static List<FishingAquaFish> RemoveFish(FishingAquarium aqua, List<int> listIndex)
    {
        List<FishingAquaFish> listRemoved = new List<FishingAquaFish>();
        BCryptList<FishingAquaFish> listLeft = new BCryptList<FishingAquaFish>();
        int i = 0;
        foreach (FishingAquaFish fish in aqua.m_listAquaFish)
        {
            if (listIndex.Contains(i++))
            {
                listRemoved.Add(fish);
            }
            else
            {
                listLeft.Add(fish);
            }
        }
        aqua.m_listAquaFish.Set(listLeft);
        return listRemoved;
    }

    #endregion

    #region Server replies

    /// <summary>
    /// A quest's reward: exp, gold, jewels and items. A jewel price completes the quest by paying
    /// it (-2 when the jewels are short); else the quest must be done (-1 when not, or unknown).
    /// </summary>
    public FishingResEventReward RequestEventReward(FishingReqEventReward req)
    {
        FishingResEventReward res = new FishingResEventReward();
        QuestDataAndParam qp = QuestInfo.Instance.GetQuest_ByID(req.m_strEventID);
        MsgManager msg = Singleton<MsgManager>.Instance;
        if (qp == null || qp.m_param.m_strParam == "c" || (req.m_iCashPrice <= 0 && !qp.IsComplete))
        {
            res.m_iReturnCode = -1;
            return res;
        }
        if (req.m_iCashPrice > 0 && !msg.AddCash("跳过任务", -req.m_iCashPrice))
        {
            res.m_iReturnCode = -2;
            return res;
        }

        QuestData data = qp.m_data;
        msg.AddExp(data.m_iRewardExp);
        if (data.m_iRewardGold > 0)
        {
            msg.AddGold("任务奖励", data.m_iRewardGold);
        }
        if (data.m_iRewardShell > 0)
        {
            msg.AddCash("任务奖励", data.m_iRewardShell);
        }
        for (int i = 0; i < data.m_arrRewardItem.Count; i++)
        {
            GiveItem(data.m_arrRewardItem[i], data.m_arrRewardItemParam[i]);
        }
        return res;
    }

    /// <summary>
    /// A purchase: -2 / -3 when the jewels / gold are short; else the price and what it gives, by
    /// action (an item: a new uid, or the uid of the same kind already owned unless a rod or reel;
    /// an upgrade or repair: the owned item of that id; a bag: the next bag size).
    /// </summary>
    public FishingResBuyCashItem RequestBuyCashItem(FishingReqBuyCashItem req)
    {
        FishingResBuyCashItem res = new FishingResBuyCashItem();
        string strID = req.m_strItemID;
        res.m_strAction = req.m_strAction;
        res.m_strItemID = strID;
        if (req.m_iCashPrice > Cash)
        {
            res.m_iReturnCode = -2;
            return res;
        }
        if (req.m_iGoldPrice > Gold)
        {
            res.m_iReturnCode = -3;
            return res;
        }
        res.m_iCash = req.m_iCashPrice;
        res.m_iGold = req.m_iGoldPrice;

        FishingItem item = UserInfo.Instance.FindItem(strID);
        switch (req.m_strAction)
        {
        case "BUY_ITEM":
            bool bRod = GameData.IsRod(strID);
            bool bReel = GameData.IsReel(strID);
            res.m_nItemUID = bRod || bReel || item == null ? 0 : item.m_nItemUID;
            res.m_iItemCount = bRod ? GameData.GetItemRod(strID).m_iMaxDuration : 1;
            res.m_strItemAttr = RandomOption(strID);
            break;

        case "UPGRADE_ITEM":
            res.m_nItemUID = item.m_nItemUID;
            res.m_iItemUpgrade = Mathf.Min(item.m_iUpgrade + 1, GameData.GetMaxUpgradeGrade());
            res.m_strItemAttr = item.m_strAttr;
            break;

        case "REPAIR_ROD":
            res.m_nItemUID = item.m_nItemUID;
            res.m_iItemCount = GameData.GetItemRod(strID).m_iMaxDuration;
            break;

        case "BUY_INVENSLOT":
            res.m_iSlotSize = GameData.GetBuySlot(UserInfo.Data.m_iSlotRod).m_iAfterBagSize;
            break;
        }
        return res;
    }

    /// <summary>
    /// Today's time-limited mission, kept in the player's data: the one given today, else (the last
    /// one has timed out) a new one of three fish drawn from a mission row. It ends at midnight.
    /// </summary>
    public FishingResMissionFish RequestMissionFish(FishingReqMissionFish req)
    {
        string strToday = UnityUtil.GetDate8Now();
        MissionParam param = UserInfo.Data.m_listMissionParam.Find(p => p.m_strMissionDate == strToday);
        if (param == null)
        {
            MissionData data = GameData.ListMission[Random.Range(0, GameData.ListMission.Count)];
            List<string> listFish = new List<string> { data.m_strRandomFishID1, data.m_strRandomFishID2, data.m_strRandomFishID3, data.m_strRandomFishID4, data.m_strRandomFishID5,
                data.m_strRandomFishID6, data.m_strRandomFishID7, data.m_strRandomFishID8, data.m_strRandomFishID9, data.m_strRandomFishID10 };
            listFish.RemoveAll(string.IsNullOrEmpty);
            string[] arrFish = new string[3];
            for (int i = 0; i < arrFish.Length; i++)
            {
                arrFish[i] = listFish[Random.Range(0, listFish.Count)];
                listFish.Remove(arrFish[i]);
            }
            param = new MissionParam();
            param.m_strMissionId = data.m_strID;
            param.m_strMissionDate = strToday;
            param.m_strFishID_1 = arrFish[0];
            param.m_strFishID_2 = arrFish[1];
            param.m_strFishID_3 = arrFish[2];
            UserInfo.Data.m_listMissionParam.Clear();
            UserInfo.Data.m_listMissionParam.Add(param);
            UserInfo.Save();
        }

        FishingResMissionFish res = new FishingResMissionFish();
        res.m_strMissionID = param.m_strMissionId;
        res.m_strFishID_1 = param.m_strFishID_1;
        res.m_bCatch_1 = param.m_bCatch_1;
        res.m_strFishID_2 = param.m_strFishID_2;
        res.m_bCatch_2 = param.m_bCatch_2;
        res.m_strFishID_3 = param.m_strFishID_3;
        res.m_bCatch_3 = param.m_bCatch_3;
        res.m_dateFinish = System.DateTime.ParseExact(strToday, "yyyyMMdd", null).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
        return res;
    }

    /// <summary>
    /// The record of a landed fish: -1 for a fish the game does not have.
    /// </summary>
    public FishingResFishReward RequestFishReward(FishingReqFishReward req)
    {
        FishingResFishReward res = new FishingResFishReward();
        res.m_iReturnCode = GameData.GetFish(req.m_strFishID) == null ? -1 : 0;
        return res;
    }

    /// <summary>
    /// A new rod's or reel's random option for its grade; other items have none.
    /// </summary>
    static string RandomOption(string strItemID)
    {
        return GameData.IsRod(strItemID) ? GameData.GetRandomRodOption(GameData.GetItemRod(strItemID).m_iGrade)
            : GameData.IsReel(strItemID) ? GameData.GetRandomRodOption(GameData.GetItemReel(strItemID).m_iGrade) : string.Empty;
    }

    /// <summary>
    /// Gives a reward item: a chest key, or an item for the bag (a rod or reel with a random option).
    /// </summary>
    void GiveItem(string strItemID, int iCount)
    {
        if (!UserInfo.AddKey(strItemID, iCount))
        {
            FishingItem item = new FishingItem();
            item.m_strItemID = strItemID;
            item.m_iCount = iCount;
            item.m_strAttr = RandomOption(strItemID);
            UserInfo.Instance.AddItem_Enhance(item);
        }
        DataEyeSDK.Instance.GetItem(strItemID, iCount, "任务");
    }

    #endregion
}
