/// <summary>
/// Describes one fishing mission: an ID and a date, up to three fish IDs each paired with a caught
/// flag, and a reward item ID with a count, all held in BCrypt wrappers behind plain properties. It
/// converts only through JSON, using keys m1 to m10, where each fish ID key is immediately followed
/// by its caught-flag key. The binary stream Read and Write return false unconditionally, so any
/// stream caller sees this type fail every time.
/// </summary>
public class MissionParam : BProtocolBase
{
    public string m_strMissionId { get { return __strMissionId.val; } set { __strMissionId.val = value; } }
    public string m_strMissionDate { get { return __strMissionDate.val; } set { __strMissionDate.val = value; } }
    public string m_strFishID_1 { get { return __strFishID_1.val; } set { __strFishID_1.val = value; } }
    public string m_strFishID_2 { get { return __strFishID_2.val; } set { __strFishID_2.val = value; } }
    public string m_strFishID_3 { get { return __strFishID_3.val; } set { __strFishID_3.val = value; } }
    public string m_strItemID { get { return __strItemID.val; } set { __strItemID.val = value; } }
    public bool m_bCatch_1 { get { return __bCatch_1.val; } set { __bCatch_1.val = value; } }
    public bool m_bCatch_2 { get { return __bCatch_2.val; } set { __bCatch_2.val = value; } }
    public bool m_bCatch_3 { get { return __bCatch_3.val; } set { __bCatch_3.val = value; } }
    public int m_iItemCount { get { return __iItemCount.val; } set { __iItemCount.val = value; } }

    BCryptString __strMissionId = new BCryptString();
    BCryptString __strMissionDate = new BCryptString();
    BCryptString __strFishID_1 = new BCryptString();
    BCryptBool __bCatch_1 = new BCryptBool();
    BCryptString __strFishID_2 = new BCryptString();
    BCryptBool __bCatch_2 = new BCryptBool();
    BCryptString __strFishID_3 = new BCryptString();
    BCryptBool __bCatch_3 = new BCryptBool();
    BCryptString __strItemID = new BCryptString();
    BCryptInt __iItemCount = new BCryptInt();

    public MissionParam() : base()
    {

    }

    public override ushort PacketID()
    {
        return 0;
    }

    public override void Read(JSONObject json)
    {
        m_strMissionId = json["m1"].str;
        m_strMissionDate = json["m2"].str;
        m_strFishID_1 = json["m3"].str;
        m_bCatch_1 = json["m4"].b;
        m_strFishID_2 = json["m5"].str;
        m_bCatch_2 = json["m6"].b;
        m_strFishID_3 = json["m7"].str;
        m_bCatch_3 = json["m8"].b;
        m_strItemID = json["m9"].str;
        // The JSON number is cast to int, which truncates toward zero, so 3.9 becomes 3 and -2.5
        // becomes -2.
        m_iItemCount = (int)json["m10"].n;
    }

    /// <summary>
    /// Writes the same keys with the same meanings that Read expects, so a written object can be
    /// read back by Read.
    /// </summary>
    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_strMissionId);
        json.SetField("m2", m_strMissionDate);
        json.SetField("m3", m_strFishID_1);
        json.SetField("m4", m_bCatch_1);
        json.SetField("m5", m_strFishID_2);
        json.SetField("m6", m_bCatch_2);
        json.SetField("m7", m_strFishID_3);
        json.SetField("m8", m_bCatch_3);
        json.SetField("m9", m_strItemID);
        json.SetField("m10", m_iItemCount);
    }

    public override bool Read(BProtocolStreamRead stream)
    {
        return false;
    }

    public override bool Write(BProtocolStreamWrite stream)
    {
        return false;
    }
}
