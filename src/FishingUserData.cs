/*
 * The player's saved state (UserInfo.Data): money, energy, exp and level, bag size, chest keys,
 * the one-cent chest flag, the equipped gear, the items, the fish landed, the ids first entered,
 * the time-limited missions, the achievements claimed, the quest states, the day the daily quests
 * were last reset and the events bought (id -> date). JSON keys m1..m19.
 */
using System.Collections.Generic;

/// <summary>
/// The saved state maps one to one onto JSON keys m1..m19: Read takes each key in order and Write
/// sets the same key from the same member, so a key renamed in one method must be renamed in the
/// other.
/// </summary>
public class FishingUserData : BProtocolBase
{
    /// <summary>
    /// Each scalar lives in a BCrypt wrapper, and the public property below reads and writes only
    /// its val. Code outside this class sees a plain int or bool.
    /// </summary>
    BCryptInt __iGold = new BCryptInt();
    BCryptInt __iCash = new BCryptInt();
    BCryptInt __iEnergy = new BCryptInt();
    BCryptInt __iExp = new BCryptInt();
    BCryptInt __iLevel = new BCryptInt();
    BCryptInt __iSlotRod = new BCryptInt();
    BCryptInt __iBoxKey_King = new BCryptInt();
    BCryptInt __iBoxKey_Silver = new BCryptInt();
    BCryptInt __iBoxKey_Copper = new BCryptInt();
    BCryptBool __bFirstChestBuy = new BCryptBool();

    public int m_iGold { get { return __iGold.val; } set { __iGold.val = value; } }
    public int m_iCash { get { return __iCash.val; } set { __iCash.val = value; } }
    public int m_iEnergy { get { return __iEnergy.val; } set { __iEnergy.val = value; } }
    public int m_iExp { get { return __iExp.val; } set { __iExp.val = value; } }
    public int m_iLevel { get { return __iLevel.val; } set { __iLevel.val = value; } }
    public int m_iSlotRod { get { return __iSlotRod.val; } set { __iSlotRod.val = value; } }
    public int m_iBoxKey_King { get { return __iBoxKey_King.val; } set { __iBoxKey_King.val = value; } }
    public int m_iBoxKey_Silver { get { return __iBoxKey_Silver.val; } set { __iBoxKey_Silver.val = value; } }
    public int m_iBoxKey_Copper { get { return __iBoxKey_Copper.val; } set { __iBoxKey_Copper.val = value; } }
    public bool m_bFirstChestBuy { get { return __bFirstChestBuy.val; } set { __bFirstChestBuy.val = value; } }

    public FishingEquipment m_equipment = new FishingEquipment();
    public List<FishingItem> m_listItem = new List<FishingItem>();
    public List<FishingRecord> m_listRecord = new List<FishingRecord>();
    public List<FishingKeyValue> m_listFirstEnter = new List<FishingKeyValue>();
    public List<MissionParam> m_listMissionParam = new List<MissionParam>();
    public List<FishingKeyValue> m_listAchievementComplete = new List<FishingKeyValue>();
    public List<FishingQuestParam> m_listQuest = new List<FishingQuestParam>();
    public string m_strDailyQuestDate = string.Empty;
    public Dictionary<string, string> m_dicEvent = new Dictionary<string, string>();

    /// <summary>
    /// Read requires every key m1..m19 to be present. It adds to the lists and the event dictionary
    /// without clearing them first, so it is meant for a freshly made object: a second Read on the
    /// same object appends each list again.
    /// </summary>
    public override void Read(JSONObject json)
    {
        // The JSON number is cast to int, which drops any fraction, so 12.9 becomes 12.
        m_iGold = (int)json["m1"].n;
        m_iCash = (int)json["m2"].n;
        m_iEnergy = (int)json["m3"].n;
        m_iExp = (int)json["m4"].n;
        m_iLevel = (int)json["m5"].n;
        m_iSlotRod = (int)json["m6"].n;
        m_iBoxKey_King = (int)json["m7"].n;
        m_iBoxKey_Silver = (int)json["m8"].n;
        m_iBoxKey_Copper = (int)json["m9"].n;
        // m10 is read as a JSON bool, to match Write, which stores m_bFirstChestBuy as a bool.
        m_bFirstChestBuy = json["m10"].b;
        // The equipment reads its own sub-object under m11, in whatever layout
        // FishingEquipment.Write produced.
        m_equipment.Read(json["m11"]);
        ReadList(json["m12"], m_listItem);
        ReadList(json["m13"], m_listRecord);
        ReadList(json["m14"], m_listFirstEnter);
        ReadList(json["m15"], m_listMissionParam);
        ReadList(json["m16"], m_listAchievementComplete);
        ReadList(json["m17"], m_listQuest);
        m_strDailyQuestDate = json["m18"].asString();
        JSONObject jsonEvent = json["m19"];
        // keys[i] and list[i] are walked in parallel, pairing each event id with its date string.
        // A repeated id keeps the last value read.
        for (int i = 0; i < jsonEvent.Count; i++)
        {
            m_dicEvent[jsonEvent.keys[i]] = jsonEvent.list[i].str;
        }
    }

    /// <summary>
    /// Write only adds fields to the object it is given; the caller supplies it. Lists become JSON
    /// arrays through WriteList, and the equipment and events become nested objects.
    /// </summary>
    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_iGold);
        json.SetField("m2", m_iCash);
        json.SetField("m3", m_iEnergy);
        json.SetField("m4", m_iExp);
        json.SetField("m5", m_iLevel);
        json.SetField("m6", m_iSlotRod);
        json.SetField("m7", m_iBoxKey_King);
        json.SetField("m8", m_iBoxKey_Silver);
        json.SetField("m9", m_iBoxKey_Copper);
        json.SetField("m10", m_bFirstChestBuy);
        // The equipment writes into a new empty object, which is then stored whole under m11.
        JSONObject jsonEquip = JSONObject.obj;
        m_equipment.Write(jsonEquip);
        json.SetField("m11", jsonEquip);
        json.SetField("m12", WriteList(m_listItem));
        json.SetField("m13", WriteList(m_listRecord));
        json.SetField("m14", WriteList(m_listFirstEnter));
        json.SetField("m15", WriteList(m_listMissionParam));
        json.SetField("m16", WriteList(m_listAchievementComplete));
        json.SetField("m17", WriteList(m_listQuest));
        json.SetField("m18", m_strDailyQuestDate);
        // An empty m_dicEvent still writes m19 as an empty object, so Read finds the key and loops
        // zero times.
        JSONObject jsonEvent = JSONObject.obj;
        foreach (KeyValuePair<string, string> kv in m_dicEvent)
        {
            jsonEvent.SetField(kv.Key, kv.Value);
        }
        json.SetField("m19", jsonEvent);
    }

    /// <summary>
    /// SetCrypt visits each BCrypt field, the equipment and each item in m_listItem. The records,
    /// missions, achievements and quests are not visited here.
    /// </summary>
    public override void SetCrypt()
    {
        base.SetCrypt();

        __iGold.SetCrypt();
        __iCash.SetCrypt();
        __iEnergy.SetCrypt();
        __iExp.SetCrypt();
        __iLevel.SetCrypt();
        __iSlotRod.SetCrypt();
        __iBoxKey_King.SetCrypt();
        __iBoxKey_Silver.SetCrypt();
        __iBoxKey_Copper.SetCrypt();
        __bFirstChestBuy.SetCrypt();
        m_equipment.SetCrypt();
        foreach (FishingItem item in m_listItem)
        {
            item.SetCrypt();
        }
    }

    /// <summary>
    /// Reads the records of a JSON array into list; WriteList writes a list of records as one.
    /// </summary>
    public static void ReadList<T>(JSONObject json, List<T> list) where T : BProtocolBase, new()
    {
        // Each array element becomes a new T, filled by its own Read and appended to the end of
        // list, after whatever list already held. An empty array leaves list unchanged.
        for (int i = 0; i < json.Count; i++)
        {
            T t = new T();
            t.Read(json[i]);
            list.Add(t);
        }
    }

    /// <summary>
    /// Each record writes into its own new object, which is appended to a new array in list order.
    /// An empty list gives an empty array, which ReadList reads back as no records.
    /// </summary>
    public static JSONObject WriteList<T>(List<T> list) where T : BProtocolBase
    {
        JSONObject json = JSONObject.arr;
        foreach (T t in list)
        {
            JSONObject jsonOne = JSONObject.obj;
            t.Write(jsonOne);
            json.Add(jsonOne);
        }
        return json;
    }
}
