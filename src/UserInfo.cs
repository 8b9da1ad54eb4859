/*
 * The player: the saved state (Data, PlayData, the aquariums in m_AquaData), the tutorial state
 * and the calls that change them. Load reads the save files under MakeSaveDir(), or starts a new
 * player in the tutorial when there are none; Save marks the state changed (IsSave), SaveNow
 * writes it. Lesson progress is kept as first-enter ids named after the LessonInGame values
 * (SaveLessonInGame), so the tutorial has ended once "LessonEnd" is saved. Items with a negative
 * uid are the default gear of the lesson (-1 rod, -2 line, -3 lure, -4 reel).
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UserInfo
{
    public enum LessonInGame
    {
        LessonStart,
        LessonCasting,
        LessonReeling,
        LessonPowerZone,
        LessonStun,
        LessonEnd,
    }

    public enum LessonInGameCasting
    {
        Casting,
        Complete,
        Max,
    }

    public enum LessonInGameReeling
    {
        Summary,
        ReelPressOn,
        ReelPressOff,
        Start,
        Fighting,
        HighTension,
        LowTension,
        Complete,
        Max,
    }

    public enum LessonInGamePowerZone
    {
        Intro,
        Start,
        Casting,
        Find,
        PostFind,
        Summary,
        PostSummary,
        PreExPowerZone1,
        PreExPowerZone2,
        ExPowerZone,
        Success01,
        Fighting,
        Max,
    }

    public enum LessonInGameStun
    {
        ComboSummary,
        Summary,
        StunGageReady,
        InduceCombo,
        FirstCombo,
        Combo,
        PreRealFighting,
        RealFighting,
        Use,
        Reeling,
        ReelingOK,
        Complete,
        Reward,
        Max,
    }

    public enum BeginnerGuide
    {
        WorldMapGuide,
        GuideEnd,
    }

    const string USERDATA_FILE = "UserData.json";
    const string PLAYDATA_FILE = "PlayData.json";
    const string FAILCHEST_EVENT = "FailChest";

    static readonly string[] DEFAULT_ITEM_IDS = { CommonValue.DEFAULT_ROD_ID, CommonValue.DEFAULT_LINE_ID, CommonValue.DEFAULT_LURE_ID, CommonValue.DEFAULT_REEL_ID };

    public static UserInfo Instance
    {
        get { return Singleton<UserInfo>.Instance; }
    }

    public static FishingUserData Data;
    public static FishingPlayData PlayData = new FishingPlayData();
    public static UserAquaData m_AquaData = new UserAquaData();
    public static FishingResFish LastFishRes;
    public static Dictionary<int, LevelUpRewardData> MapLevelReward = new Dictionary<int, LevelUpRewardData>();

    public static bool IsSave = false;
    public static bool TimeChest_NeedShow = true;
    public static bool TimeChest_AlreadyBuy = false;

    public static LessonInGame eCurrLesson_InGame = LessonInGame.LessonStart;
    public static LessonInGame ePrevLesson_InGame = LessonInGame.LessonStart;
    public static LessonInGameCasting eCurrLesson_InGameCasting = LessonInGameCasting.Casting;
    public static LessonInGameReeling eCurrLesson_InGameReeling = LessonInGameReeling.Summary;
    public static LessonInGamePowerZone eCurrLesson_InGamePowerZone = LessonInGamePowerZone.Start;
    public static LessonInGameStun eCurrLesson_InGameStun = LessonInGameStun.ComboSummary;
    public static BeginnerGuide eBeginnerGuide = BeginnerGuide.WorldMapGuide;

    public string LastBuyItemId = string.Empty;

    public static bool LessonEnd
    {
        get { return eCurrLesson_InGame == LessonInGame.LessonEnd; }
    }

    #region Save

    public static string MakeSaveDir()
    {
        string strDir = Application.persistentDataPath + "/Save";
        TCommonFunc.CheckFolderExist(strDir);
        return strDir;
    }

    /// <summary>
    /// The JSON of a save file, a NULL object when there is none.
    /// </summary>
    public static JSONObject ReadSaveFile(string strName)
    {
        string strPath = MakeSaveDir() + "/" + strName;
        return File.Exists(strPath) ? new JSONObject(File.ReadAllText(strPath)) : new JSONObject();
    }

    public static void WriteSaveFile(string strName, JSONObject json)
    {
        File.WriteAllText(MakeSaveDir() + "/" + strName, json.ToString());
    }

    public void Load()
    {
        Singleton<MsgManager>.Instance.Init();

        Data = new FishingUserData();
        PlayData = new FishingPlayData();
        JSONObject json = ReadSaveFile(USERDATA_FILE);
        if (json.type == JSONObject.Type.NULL)
        {
            // A new player, at the start of the tutorial with the lesson gear.
            Data.m_iLevel = 1;
            Data.m_iEnergy = 30;
            Data.m_iCash = 10;
            Data.m_iGold = 0;
            Data.m_iSlotRod = 20;
            for (int i = 1; i <= DEFAULT_ITEM_IDS.Length; i++)
            {
                Equip(-i);
            }
        }
        else
        {
            Data.Read(json);
            PlayData.Read(ReadSaveFile(PLAYDATA_FILE));
        }
        Data.SetCrypt();
        PlayData.SetCrypt();

        TimeChest_NeedShow = !(PlayerPrefs.GetInt(ViewTiny_TimeChest.TIMECHEST_SHOW) == 1 && PlayerPrefs.GetInt(ViewTiny_TimeChest.TIMECHEST_DAY) == System.DateTime.Today.Day);
        TimeChest_AlreadyBuy = PlayerPrefs.GetInt(ViewTiny_TimeChest.TIMECHEST_ALREADYBUY) == 1 && PlayerPrefs.GetString(ViewTiny_TimeChest.TIMECHEST_LASTBUYDAY) == System.DateTime.Today.ToString("yyyy/MM/dd");
        IsSave = false;
    }

    public static void Save()
    {
        IsSave = true;
    }

    public static void SaveNow()
    {
        if (Data == null)
        {
            return;
        }
        JSONObject jsonData = JSONObject.obj;
        Data.Write(jsonData);
        WriteSaveFile(USERDATA_FILE, jsonData);
        JSONObject jsonPlay = JSONObject.obj;
        PlayData.Write(jsonPlay);
        WriteSaveFile(PLAYDATA_FILE, jsonPlay);
        m_AquaData.SaveLocalDevice();
        IsSave = false;
    }

    /// <summary>
    /// Wipes the player's saves (a cracked or banned game) and starts over as a new player.
    /// </summary>
    public void AccessViolation()
    {
        foreach (string strFile in Directory.GetFiles(MakeSaveDir(), "*.json"))
        {
            File.Delete(strFile);
        }
        Load();
        m_AquaData.LoadLocalDevice();
        QuestInfo.Instance.Load();
        AchievementInfo.AddAchievementFromLocal();
        eCurrLesson_InGame = GetLessonInGame();
        SaveNow();
    }

    #endregion

    #region Lesson

    /// <summary>
    /// The furthest lesson saved, LessonStart when none is.
    /// </summary>
    public LessonInGame GetLessonInGame()
    {
        for (LessonInGame e = LessonInGame.LessonEnd; e > LessonInGame.LessonStart; e--)
        {
            if (GetFirstEnter(e.ToString()) != null)
            {
                return e;
            }
        }
        return LessonInGame.LessonStart;
    }

    public bool IsInGameLessonFirst(LessonInGame eLesson)
    {
        return GetFirstEnter(eLesson.ToString()) == null;
    }

    public void SaveLessonInGame(LessonInGame eLesson)
    {
        AppendFirstEnter(eLesson.ToString());
        SaveNow();
    }

    /// <summary>
    /// Whether the current lesson is at one of the steps given (values of the lessons' step enums).
    /// </summary>
    public static bool IsLessonStep(params object[] arrStep)
    {
        object eStep = null;
        switch (eCurrLesson_InGame)
        {
            case LessonInGame.LessonCasting:
                eStep = eCurrLesson_InGameCasting;
                break;
            case LessonInGame.LessonReeling:
                eStep = eCurrLesson_InGameReeling;
                break;
            case LessonInGame.LessonPowerZone:
                eStep = eCurrLesson_InGamePowerZone;
                break;
            case LessonInGame.LessonStun:
                eStep = eCurrLesson_InGameStun;
                break;
        }
        return System.Array.IndexOf(arrStep, eStep) >= 0;
    }

    #endregion

    #region First enter and events

    public static FishingKeyValue GetFirstEnter(string strID)
    {
        return Data.m_listFirstEnter.Find(kv => kv.m_strID == strID);
    }

    public void AppendFirstEnter(string strID)
    {
        if (GetFirstEnter(strID) == null)
        {
            FishingKeyValue kv = new FishingKeyValue();
            kv.m_strID = strID;
            Data.m_listFirstEnter.Add(kv);
            Save();
        }
    }

    public void RemoveFirstEnter(string strID)
    {
        if (Data.m_listFirstEnter.RemoveAll(kv => kv.m_strID == strID) > 0)
        {
            Save();
        }
    }

    public void AppendEvent(string strID, string strDate)
    {
        Data.m_dicEvent[strID] = strDate;
        Save();
    }

    /// <summary>
    /// The gift after a lost fish is offered on the first check of each day.
    /// </summary>
    public bool CheckFailChest()
    {
        string strDate;
        string strToday = UnityUtil.GetDate8Now();
        if (Data.m_dicEvent.TryGetValue(FAILCHEST_EVENT, out strDate) && strDate == strToday)
        {
            return false;
        }
        AppendEvent(FAILCHEST_EVENT, strToday);
        return true;
    }

    /// <summary>
    /// A landed fish: recorded, marked caught when it is one of the running mission's fish, and
    /// after the tutorial counted for the quests.
    /// </summary>
    public void AppendFish(FishingRecord record)
    {
        Data.m_listRecord.Add(record);
        if (MissionInfo.Data != null && !MissionInfo.CheckTimeOver() && MissionInfo.CheckMissionFish())
        {
            MissionInfo.UpdateGotFish();
        }
        if (LessonEnd)
        {
            QuestInfo.Instance.UpdateQuest(QuestAndAchievementCommon.QuestType_Fish, null, record.m_strFishID, 1f);
            QuestInfo.Instance.UpdateQuest(QuestAndAchievementCommon.QuestType_FishSize, null, record.m_strFishID, record.m_fFishLength);
        }
        RefreshData_Popup();
        Save();
    }

    #endregion

    #region Items

    public FishingItem FindItem(string strItemID)
    {
        return Data.m_listItem.Find(item => item.m_strItemID == strItemID);
    }

    public FishingItem GetItem(long nUID)
    {
        return Data.m_listItem.Find(item => item.m_nItemUID == nUID);
    }

    public bool IsExists(long nUID)
    {
        return GetItem(nUID) != null;
    }

    public void DeleteItem(long nUID)
    {
        Data.m_listItem.RemoveAll(item => item.m_nItemUID == nUID);
        Save();
    }

    public void SetItemCount(long nUID, int iCount)
    {
        GetItem(nUID).m_iCount = iCount;
        Save();
    }

    /// <summary>
    /// Chest keys are counted on the player's data, not kept as items; false for an item that is no key.
    /// </summary>
    public static bool AddKey(string strItemID, int iCount)
    {
        if (GameData.IsKey_King(strItemID))
        {
            Data.m_iBoxKey_King += iCount;
        }
        else if (GameData.IsKey_Silver(strItemID))
        {
            Data.m_iBoxKey_Silver += iCount;
        }
        else if (GameData.IsKey_Copper(strItemID))
        {
            Data.m_iBoxKey_Copper += iCount;
        }
        else
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Adds an item: one of a kind already owned (not a rod or reel) adds its count to that one
    /// and takes its uid; else it gets a new uid when it has none.
    /// </summary>
    public void AddItem_Enhance(FishingItem item)
    {
        string strID = item.m_strItemID;
        FishingItem old = GameData.IsRod(strID) || GameData.IsReel(strID) ? null : FindItem(strID);
        if (old != null)
        {
            old.m_iCount += item.m_iCount;
            item.m_nItemUID = old.m_nItemUID;
        }
        else
        {
            if (item.m_nItemUID == 0)
            {
                long nUID = 1;
                foreach (FishingItem one in Data.m_listItem)
                {
                    nUID = System.Math.Max(nUID, one.m_nItemUID + 1);
                }
                item.m_nItemUID = nUID;
            }
            if (Data.IsCrypt)
            {
                item.SetCrypt();
            }
            Data.m_listItem.Add(item);
        }
        Save();
    }

    /// <summary>
    /// Puts the item in the slot of its kind (a booster in the first empty booster slot). A
    /// negative uid is a lesson default item, given back first when it is not owned.
    /// </summary>
    public void Equip(long nUID)
    {
        if (nUID < 0 && !IsExists(nUID))
        {
            FishingItem itemDefault = new FishingItem();
            itemDefault.m_nItemUID = nUID;
            itemDefault.m_strItemID = DEFAULT_ITEM_IDS[-nUID - 1];
            itemDefault.m_iCount = GameData.IsRod(itemDefault.m_strItemID) ? GameData.GetItemRod(itemDefault.m_strItemID).m_iMaxDuration : 1;
            itemDefault.m_strAttr = string.Empty;
            AddItem_Enhance(itemDefault);
            nUID = itemDefault.m_nItemUID;
        }

        FishingItem item = GetItem(nUID);
        FishingEquipment equip = Data.m_equipment;
        string strID = item.m_strItemID;
        if (GameData.IsRod(strID))
        {
            equip.m_nRodUID = nUID;
            equip.m_strLastRodID = strID;
        }
        else if (GameData.IsReel(strID))
        {
            equip.m_nReelUID = nUID;
            equip.m_strLastReelID = strID;
        }
        else if (GameData.IsLure(strID))
        {
            equip.m_nLureUID = nUID;
            equip.m_strLastLureID = strID;
        }
        else if (GameData.IsLine(strID))
        {
            equip.m_nLineUID = nUID;
            equip.m_strLastLineID = strID;
        }
        else if (equip.m_nSodaUID_1 == 0)
        {
            equip.m_nSodaUID_1 = nUID;
        }
        else if (equip.m_nSodaUID_2 == 0)
        {
            equip.m_nSodaUID_2 = nUID;
        }
        else
        {
            equip.m_nSodaUID_3 = nUID;
        }
        UpdateQuest_ItemEquip(strID);
        Save();
    }

    /// <summary>
    /// Counts a bought item (the one given, else the last bought) for the buying quests.
    /// </summary>
    public void Refresh_ItemBuy(string strItemID)
    {
        if (string.IsNullOrEmpty(strItemID))
        {
            strItemID = LastBuyItemId;
        }
        LastBuyItemId = string.Empty;
        if (!string.IsNullOrEmpty(strItemID))
        {
            QuestInfo.Instance.UpdateQuest(QuestAndAchievementCommon.QuestType_Item, QuestAndAchievementCommon.QuestCondition_Buy, strItemID, 1f);
        }
    }

    #endregion

    #region Popups and quests

    /// <summary>
    /// Brings the badge counts (aquarium, achievement, chest keys, fish book) up to the data.
    /// </summary>
    public void RefreshData_Popup()
    {
        if (MarkMgr.Instance != null)
        {
            MarkMgr.Instance.ReStart();
        }
    }

    /// <summary>
    /// After the tutorial, queues the popups due: the daily sign, newly completed fish books and,
    /// until a fish of it is caught, today's time-limited mission (asked for here); closing them
    /// brings the badges up to date.
    /// </summary>
    public void RefreshNeedPop()
    {
        if (!LessonEnd)
        {
            return;
        }
        ViewTiny_DailySign viewSign = ViewTiny_DailySign.Instance;
        viewSign.ActHide = RefreshData_Popup;
        PopupPriorityManager.ShowRequest(viewSign);
        if (FishBookInfo.Instance.GetNewCompleteCount() > 0)
        {
            ViewTiny_FishBookComplete viewBook = IView_Tiny.InstantiateIt("ViewTiny_FishBookComplete") as ViewTiny_FishBookComplete;
            viewBook.m_delegateClose = RefreshData_Popup;
            PopupPriorityManager.ShowRequest(viewBook);
        }
        PhantomOfService.Instance.SendRequest(new FishingReqMissionFish(), delegate(FishingResMissionFish res)
        {
            MissionInfo.Data = res;
        });
        if (MissionInfo.IsShowIntroduce())
        {
            ViewTiny_Mission viewMission = IView_Tiny.InstantiateIt("ViewTiny_Mission", true) as ViewTiny_Mission;
            viewMission.ActHide = RefreshData_Popup;
            PopupPriorityManager.ShowRequest(viewMission);
        }
    }

    public static void UpdateQuest_CollectGold(int iGold)
    {
        QuestInfo.Instance.UpdateQuest(QuestAndAchievementCommon.QuestType_Gold, null, CommonValue.GOLD_ID, iGold);
    }

    public static void UpdateQuest_ItemEquip(string strItemID)
    {
        QuestInfo.Instance.UpdateQuest(QuestAndAchievementCommon.QuestType_Item, QuestAndAchievementCommon.QuestCondition_Equip, strItemID, 1f);
    }

    public static void UpdateQuest_ItemUpgrade(string strItemID)
    {
        QuestInfo.Instance.UpdateQuest(QuestAndAchievementCommon.QuestType_Item, QuestAndAchievementCommon.QuestCondition_Upgrade, strItemID, 1f);
    }

    public static void UpdateQuest_AquaBuy(string strAquaID)
    {
        QuestInfo.Instance.UpdateQuest(QuestAndAchievementCommon.QuestType_Aquarium, null, strAquaID, 1f);
    }

    /// <summary>
    /// Shows a quest that has just been done: out of the fishing scene the quest popup opens on
    /// it; in the fishing scene the quest panel shows it done.
    /// </summary>
    public static void CheckQuestCompleteAndShow()
    {
        QuestInfo.Instance.UpdateQuestMark();
        if (!QuestInfo.Instance.HasComplete)
        {
            return;
        }
        if (UISceneManager.IsInGame)
        {
            ViewInner_EquipQuest.Refresh();
        }
        else if (!ViewTiny_Quest.Instance.IsShow)
        {
            ViewTiny_Quest.Instance.TryShow();
        }
    }

    #endregion
}
