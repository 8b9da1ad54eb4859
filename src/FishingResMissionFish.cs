/*
 * The response packet MissionFish: the time-limited mission, its three fish with their caught
 * flags, and when it ends (m_dateFinish, a date text that Convert.ToDateTime reads).
 */
public class FishingResMissionFish : FishingResBase
{
    /// <summary>
    /// Eight wrappers follow the return code: the mission id, three pairs of fish id and caught
    /// flag, and the finish date, at tags 2 to 9.
    /// </summary>
    BCryptString __strMissionID = new BCryptString();
    BCryptString __strFishID_1 = new BCryptString();
    /// <summary>
    /// Each caught flag follows its fish id directly, so the ids take odd tags 3, 5 and 7 and the
    /// flags take even tags 4, 6 and 8. For example, pair 2 uses tags 5 and 6.
    /// </summary>
    BCryptBool __bCatch_1 = new BCryptBool();
    BCryptString __strFishID_2 = new BCryptString();
    BCryptBool __bCatch_2 = new BCryptBool();
    BCryptString __strFishID_3 = new BCryptString();
    BCryptBool __bCatch_3 = new BCryptBool();
    /// <summary>
    /// The finish date is kept in a string wrapper, so no date parsing happens in this class.
    /// </summary>
    BCryptString __dateFinish = new BCryptString();

    public string m_strMissionID { get { return __strMissionID.val; } set { __strMissionID.val = value; } }
    public string m_strFishID_1 { get { return __strFishID_1.val; } set { __strFishID_1.val = value; } }
    public bool m_bCatch_1 { get { return __bCatch_1.val; } set { __bCatch_1.val = value; } }
    public string m_strFishID_2 { get { return __strFishID_2.val; } set { __strFishID_2.val = value; } }
    public bool m_bCatch_2 { get { return __bCatch_2.val; } set { __bCatch_2.val = value; } }
    public string m_strFishID_3 { get { return __strFishID_3.val; } set { __strFishID_3.val = value; } }
    public bool m_bCatch_3 { get { return __bCatch_3.val; } set { __bCatch_3.val = value; } }
    public string m_dateFinish { get { return __dateFinish.val; } set { __dateFinish.val = value; } }

    public override ushort PacketID()
    {
        // 128 answers request id 127 from FishingReqMissionFish.
        return 128;
    }

    public override bool Read(BProtocolStreamRead s)
    {
        // The return code is read first, then tags 2 to 9 in order. The first failed read returns
        // false and leaves the later fields as they were.
        if (!base.Read(s)) { return false; }
        if (!s.Read(__strMissionID, 2)) { return false; }
        if (!s.Read(__strFishID_1, 3)) { return false; }
        if (!s.Read(__bCatch_1, 4)) { return false; }
        if (!s.Read(__strFishID_2, 5)) { return false; }
        if (!s.Read(__bCatch_2, 6)) { return false; }
        if (!s.Read(__strFishID_3, 7)) { return false; }
        if (!s.Read(__bCatch_3, 8)) { return false; }
        if (!s.Read(__dateFinish, 9)) { return false; }

        return true;
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        // Write sends exactly the order Read expects, so a new field needs tag 10 in both stream
        // methods and key m10 in both JSON methods.
        if (!base.Write(s)) { return false; }
        if (!s.Write(__strMissionID, 2)) { return false; }
        if (!s.Write(__strFishID_1, 3)) { return false; }
        if (!s.Write(__bCatch_1, 4)) { return false; }
        if (!s.Write(__strFishID_2, 5)) { return false; }
        if (!s.Write(__bCatch_2, 6)) { return false; }
        if (!s.Write(__strFishID_3, 7)) { return false; }
        if (!s.Write(__bCatch_3, 8)) { return false; }
        if (!s.Write(__dateFinish, 9)) { return false; }

        return true;
    }

    public override void Read(JSONObject json)
    {
        base.Read(json);
        m_strMissionID = json["m2"].str;
        m_strFishID_1 = json["m3"].str;
        // The flags come from the JSON boolean through .b, while the ids and the date use .str.
        m_bCatch_1 = json["m4"].b;
        m_strFishID_2 = json["m5"].str;
        m_bCatch_2 = json["m6"].b;
        m_strFishID_3 = json["m7"].str;
        m_bCatch_3 = json["m8"].b;
        m_dateFinish = json["m9"].str;
    }

    public override void Write(JSONObject json)
    {
        base.Write(json);
        json.SetField("m2", m_strMissionID);
        json.SetField("m3", m_strFishID_1);
        // Each caught flag is passed to SetField as a bool, matching the .b reads.
        json.SetField("m4", m_bCatch_1);
        json.SetField("m5", m_strFishID_2);
        json.SetField("m6", m_bCatch_2);
        json.SetField("m7", m_strFishID_3);
        json.SetField("m8", m_bCatch_3);
        json.SetField("m9", m_dateFinish);
    }

    public override void SetCrypt()
    {
        // The base return code is handled first, then all eight wrappers in declaration order.
        base.SetCrypt();

        __strMissionID.SetCrypt();
        __strFishID_1.SetCrypt();
        __bCatch_1.SetCrypt();
        __strFishID_2.SetCrypt();
        __bCatch_2.SetCrypt();
        __strFishID_3.SetCrypt();
        __bCatch_3.SetCrypt();
        __dateFinish.SetCrypt();
    }
}
