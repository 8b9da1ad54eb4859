/*
 * The game's data tables. Load reads the text of the FishPatches/data bundle: a JSON object whose
 * fields are the tables, each named after its row class ("ItemRodData", "MapData" ...; the pay
 * tables "PayData_<type>"), each a list of rows with the keys t1..tN that the row class reads.
 * The lookups answer by id and give null for an id that is not in its table; Load replaces
 * everything an earlier Load filled. Rod and reel options are kept on an item as a string
 * "key,upgrade;key,upgrade" (ParsingRodOption / GetRandomRodOption).
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameData
{
    public static List<BlackUserData> ListBlackUser = new List<BlackUserData>();
    public static List<BlackPacketSigData> ListBlackPacketSig = new List<BlackPacketSigData>();
    public static List<UpdateVersionData> ListUpdateVersion = new List<UpdateVersionData>();
    public static List<RodOptionData> ListRodOption = new List<RodOptionData>();
    public static List<QuestData> ListQuest = new List<QuestData>();
    public static List<AchievementData> ListAchievement = new List<AchievementData>();
    public static List<SignData> ListSign = new List<SignData>();
    public static List<MissionData> ListMission = new List<MissionData>();

    static Dictionary<string, ItemRodData> m_dicRod = new Dictionary<string, ItemRodData>();
    static Dictionary<string, ItemReelData> m_dicReel = new Dictionary<string, ItemReelData>();
    static Dictionary<string, ItemBaitData> m_dicLure = new Dictionary<string, ItemBaitData>();
    static Dictionary<string, ItemLineData> m_dicLine = new Dictionary<string, ItemLineData>();
    static Dictionary<string, ItemEtcData> m_dicEtc = new Dictionary<string, ItemEtcData>();
    static Dictionary<string, FishData> m_dicFish = new Dictionary<string, FishData>();
    static Dictionary<string, MapData> m_dicMap = new Dictionary<string, MapData>();
    static Dictionary<string, AquariumData> m_dicAquarium = new Dictionary<string, AquariumData>();
    static Dictionary<string, List<PayData>> m_dicPay = new Dictionary<string, List<PayData>>();
    static List<LevelData> m_listLevel = new List<LevelData>();
    static List<UpgradeData> m_listUpgrade = new List<UpgradeData>();
    static List<InvenExtendData> m_listInvenExtend = new List<InvenExtendData>();

    public static void Load(string strText)
    {
        JSONObject json = new JSONObject(strText);

        ListBlackUser = json.GetList("BlackUserData").ConvertAll(v => new BlackUserData(v));
        ListBlackPacketSig = json.GetList("BlackPacketSigData").ConvertAll(v => new BlackPacketSigData(v));
        ListUpdateVersion = json.GetList("UpdateVersionData").ConvertAll(v => new UpdateVersionData(v));
        ListRodOption = json.GetList("RodOptionData").ConvertAll(v => new RodOptionData(v));
        ListQuest = json.GetList("QuestData").ConvertAll(v => new QuestData(v));
        ListAchievement = json.GetList("AchievementData").ConvertAll(v => new AchievementData(v));
        ListSign = json.GetList("SignData").ConvertAll(v => new SignData(v));
        ListMission = json.GetList("MissionData").ConvertAll(v => new MissionData(v));

        m_dicRod = MakeTable(json.GetList("ItemRodData").ConvertAll(v => new ItemRodData(v)), d => d.m_strID);
        m_dicReel = MakeTable(json.GetList("ItemReelData").ConvertAll(v => new ItemReelData(v)), d => d.m_strID);
        m_dicLure = MakeTable(json.GetList("ItemBaitData").ConvertAll(v => new ItemBaitData(v)), d => d.m_strID);
        m_dicLine = MakeTable(json.GetList("ItemLineData").ConvertAll(v => new ItemLineData(v)), d => d.m_strID);
        m_dicEtc = MakeTable(json.GetList("ItemEtcData").ConvertAll(v => new ItemEtcData(v)), d => d.m_strID);
        m_dicFish = MakeTable(json.GetList("FishData").ConvertAll(v => new FishData(v)), d => d.m_strID);
        m_dicMap = MakeTable(json.GetList("MapData").ConvertAll(v => new MapData(v)), d => d.m_strID);
        m_dicAquarium = MakeTable(json.GetList("AquariumData").ConvertAll(v => new AquariumData(v)), d => d.m_strID);
        m_listLevel = json.GetList("LevelData").ConvertAll(v => new LevelData(v));
        m_listUpgrade = json.GetList("UpgradeData").ConvertAll(v => new UpgradeData(v));
        m_listInvenExtend = json.GetList("InvenExtendData").ConvertAll(v => new InvenExtendData(v));

        m_dicPay = new Dictionary<string, List<PayData>>();
        foreach (string strKey in json.keys)
        {
            if (strKey.StartsWith("PayData_"))
            {
                m_dicPay[strKey.Substring(8)] = json.GetList(strKey).ConvertAll(v => new PayData(v));
            }
        }

        // Each map holds its fish rows, each row its fish.
        foreach (MapData map in m_dicMap.Values)
        {
            map.m_fishes = new List<MapFishData>();
        }
        foreach (Json.Value v in json.GetList("MapFishData"))
        {
            MapFishData mapFish = new MapFishData(v);
            mapFish.m_fishData = GetFish(mapFish.m_strFishID);
            GetMap(mapFish.m_strMapID).m_fishes.Add(mapFish);
        }
    }

    static Dictionary<string, T> MakeTable<T>(List<T> list, Func<T, string> getID)
    {
        Dictionary<string, T> dic = new Dictionary<string, T>();
        foreach (T data in list)
        {
            dic[getID(data)] = data;
        }
        return dic;
    }

    static T Find<T>(Dictionary<string, T> dic, string strID) where T : class
    {
        T data;
        dic.TryGetValue(strID, out data);
        return data;
    }

#region Items

    public static bool IsRod(string strID)      { return m_dicRod.ContainsKey(strID); }
    public static bool IsReel(string strID)     { return m_dicReel.ContainsKey(strID); }
    public static bool IsLure(string strID)     { return m_dicLure.ContainsKey(strID); }
    public static bool IsLine(string strID)     { return m_dicLine.ContainsKey(strID); }
    public static bool IsEtc(string strID)      { return m_dicEtc.ContainsKey(strID); }
    public static bool IsBooster(string strID)  { return IsEtc(strID) && strID.StartsWith("Drink_"); }
    public static bool IsCash(string strID)     { return strID == CommonValue.CASH_ID; }
    public static bool IsGold(string strID)     { return strID == CommonValue.GOLD_ID; }
    public static bool IsKey_King(string strID)   { return strID == CommonValue.Key_King_ID; }
    public static bool IsKey_Silver(string strID) { return strID == CommonValue.Key_Silver_ID; }
    public static bool IsKey_Copper(string strID) { return strID == CommonValue.Key_Copper_ID; }
    public static bool IsKey(string strID)      { return IsKey_King(strID) || IsKey_Silver(strID) || IsKey_Copper(strID); }

    public static ItemRodData GetItemRod(string strID)   { return Find(m_dicRod, strID); }
    public static ItemReelData GetItemReel(string strID) { return Find(m_dicReel, strID); }
    public static ItemBaitData GetItemLure(string strID) { return Find(m_dicLure, strID); }
    public static ItemLineData GetItemLine(string strID) { return Find(m_dicLine, strID); }
    public static ItemEtcData GetItemEtc(string strID)   { return Find(m_dicEtc, strID); }

    public static FishData GetFish(string strID)         { return Find(m_dicFish, strID); }
    public static MapData GetMap(string strID)           { return Find(m_dicMap, strID); }
    public static AquariumData GetAquarium(string strID) { return Find(m_dicAquarium, strID); }

    public static List<MapData> GetMapList()             { return new List<MapData>(m_dicMap.Values); }

    public static List<PayData> GetPayData(string strType) { return Find(m_dicPay, strType); }

    /// <summary>
    /// The rods on sale (a shop order above 0), in shop order.
    /// </summary>
    public static List<ItemRodData> GetShopRodList()
    {
        List<ItemRodData> list = new List<ItemRodData>(m_dicRod.Values).FindAll(d => d.m_iShopOrder > 0);
        list.Sort((a, b) => a.m_iShopOrder.CompareTo(b.m_iShopOrder));
        return list;
    }

    /// <summary>
    /// The next bag extension for a bag of iSlot places, null when the bag is at its largest.
    /// </summary>
    public static InvenExtendData GetBuySlot(int iSlot)
    {
        return m_listInvenExtend.Find(d => d.m_iAfterBagSize > iSlot);
    }

#endregion

#region Rod options

    /// <summary>
    /// "Big,1;Rare,2" gives the options in their table order; an empty string gives none.
    /// </summary>
    public static List<RodOptionValue> ParsingRodOption(string strOption)
    {
        List<RodOptionValue> list = new List<RodOptionValue>();
        if (string.IsNullOrEmpty(strOption))
        {
            return list;
        }
        foreach (string strOne in strOption.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] arr = strOne.Split(',');
            list.Add(new RodOptionValue { key = arr[0], upgrade = int.Parse(arr[1]), order = GetRodOption(arr[0]).m_iOrder });
        }
        list.Sort((a, b) => a.order.CompareTo(b.order));
        return list;
    }

    /// <summary>
    /// Draws (grade + 1) / 2 different options at upgrade 1, so a grade 4 item gets two.
    /// </summary>
    public static string GetRandomRodOption(int iGrade)
    {
        List<RodOptionData> listLeft = new List<RodOptionData>(ListRodOption);
        string strOption = string.Empty;
        for (int i = 0; i < (iGrade + 1) / 2 && listLeft.Count > 0; i++)
        {
            RodOptionData data = listLeft[UnityEngine.Random.Range(0, listLeft.Count)];
            listLeft.Remove(data);
            strOption += data.m_strKey + ",1;";
        }
        return strOption;
    }

    static RodOptionData GetRodOption(string strKey)
    {
        return ListRodOption.Find(d => d.m_strKey == strKey);
    }

    /// <summary>
    /// The option's effect at its upgrade: base at upgrade 1, plus add for each upgrade above.
    /// </summary>
    public static float GetRodOptionValue(RodOptionValue option)
    {
        RodOptionData data = GetRodOption(option.key);
        return data.m_fBase + data.m_fAdd * (option.upgrade - 1);
    }

    public static string LocalizationRodOptionName(RodOptionValue option)
    {
        return LocalizationFish.Get("_RodOption_" + option.key);
    }

    /// <summary>
    /// The effect as shown: the value times the row's display ratio, as a percentage.
    /// </summary>
    public static string LocalizationRodOptionValue(RodOptionValue option)
    {
        return string.Format("+{0:0.#}%", GetRodOptionValue(option) * GetRodOption(option.key).m_fRatio);
    }

    public static string LocalizationRodOptionNameValue(RodOptionValue option)
    {
        return LocalizationRodOptionName(option) + " " + LocalizationRodOptionValue(option);
    }

    /// <summary>
    /// "[first option] item name +upgrade".
    /// </summary>
    public static string LocalizationRodFullName(string strID, int iUpgrade, string strOption)
    {
        string strName = LocalizationFish.Get(strID);
        List<RodOptionValue> list = ParsingRodOption(strOption);
        if (list.Count > 0)
        {
            strName = "[" + LocalizationRodOptionName(list[0]) + "]" + strName;
        }
        return iUpgrade > 0 ? strName + " +" + iUpgrade : strName;
    }

    public static string GetRodAttr1(string strID, int iUpgrade)
    {
        EquipAbilityInfo info = new EquipAbilityInfo();
        info.SetRod(GetItemRod(strID), string.Empty, iUpgrade);
        return LocalizationFish.Get("_Shop_Damage", info.BaseRodDamage);
    }

    public static string GetReelAttr1(string strID, int iUpgrade)
    {
        EquipAbilityInfo info = new EquipAbilityInfo();
        info.SetReel(GetItemReel(strID), string.Empty, iUpgrade);
        return LocalizationFish.Get("_Shop_Damage", info.BaseReelDamage);
    }

#endregion

#region Upgrade and level

    public static int GetMaxUpgradeGrade()
    {
        int iMax = 0;
        foreach (UpgradeData data in m_listUpgrade)
        {
            iMax = Mathf.Max(iMax, data.m_iStep);
        }
        return iMax;
    }

    /// <summary>
    /// The damage bonus (a fraction) of an item upgraded iStep times; 0 when not upgraded.
    /// </summary>
    public static float GetUpgradeBonusDamage(int iStep)
    {
        UpgradeData data = m_listUpgrade.Find(d => d.m_iStep == iStep);
        return data == null ? 0f : data.m_fBonusDamage;
    }

    /// <summary>
    /// The row of a level; a level above the table uses the last row.
    /// </summary>
    static LevelData GetLevel(int iLevel)
    {
        LevelData result = m_listLevel[0];
        foreach (LevelData data in m_listLevel)
        {
            if (data.m_iLevel <= iLevel)
            {
                result = data;
            }
        }
        return result;
    }

    /// <summary>
    /// Exp is counted from the start of the game: a level runs from NeedExpToThisLv up to
    /// NeedExpToNextLv, which is the exp that levels up.
    /// </summary>
    public static int GetMaxExp(int iLevel)
    {
        return GetLevel(iLevel).m_iNeedExpToNextLv;
    }

    public static float GetExpPercent(int iLevel, int iExp)
    {
        LevelData data = GetLevel(iLevel);
        return Mathf.Clamp01((float)(iExp - data.m_iNeedExpToThisLv) / (data.m_iNeedExpToNextLv - data.m_iNeedExpToThisLv));
    }

    public static int GetLevelByExp(int iExp)
    {
        int iLevel = 1;
        foreach (LevelData data in m_listLevel)
        {
            if (data.m_iNeedExpToThisLv <= iExp)
            {
                iLevel = data.m_iLevel;
            }
        }
        return iLevel;
    }

    public static float GetLevelBonusDamage(int iLevel)
    {
        return GetLevel(iLevel).m_fLvDamage;
    }

    public static float GetLevelBonusLength(int iLevel)
    {
        return GetLevel(iLevel).m_fLvLineLength;
    }

#endregion
}
