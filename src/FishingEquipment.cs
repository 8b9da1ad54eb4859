/*
 * The player's equipped gear (a save record): the item uids in the rod, reel, lure, line and three
 * booster (soda) slots (0 = empty), and the table ids last equipped as rod, reel, lure and line.
 * JSON keys m1..m11, stream tags 1..11.
 */
public class FishingEquipment : BProtocolBase
{
    /// <summary>
    /// Uids are 64-bit and the last-equipped ids are strings; each field sits in a BCrypt wrapper
    /// that the property beneath it reads and writes through val.
    /// </summary>
    BCryptInt64 __nRodUID = new BCryptInt64();
    BCryptInt64 __nReelUID = new BCryptInt64();
    BCryptInt64 __nLureUID = new BCryptInt64();
    BCryptInt64 __nLineUID = new BCryptInt64();
    BCryptInt64 __nSodaUID_1 = new BCryptInt64();
    BCryptInt64 __nSodaUID_2 = new BCryptInt64();
    BCryptInt64 __nSodaUID_3 = new BCryptInt64();
    BCryptString __strLastRodID = new BCryptString();
    BCryptString __strLastReelID = new BCryptString();
    BCryptString __strLastLureID = new BCryptString();
    BCryptString __strLastLineID = new BCryptString();

    /// <summary>
    /// The setters store into the wrapper's val, so assigning through a property and assigning to
    /// the wrapper directly, as Set does, end the same.
    /// </summary>
    public long m_nRodUID { get { return __nRodUID.val; } set { __nRodUID.val = value; } }
    public long m_nReelUID { get { return __nReelUID.val; } set { __nReelUID.val = value; } }
    public long m_nLureUID { get { return __nLureUID.val; } set { __nLureUID.val = value; } }
    public long m_nLineUID { get { return __nLineUID.val; } set { __nLineUID.val = value; } }
    public long m_nSodaUID_1 { get { return __nSodaUID_1.val; } set { __nSodaUID_1.val = value; } }
    public long m_nSodaUID_2 { get { return __nSodaUID_2.val; } set { __nSodaUID_2.val = value; } }
    public long m_nSodaUID_3 { get { return __nSodaUID_3.val; } set { __nSodaUID_3.val = value; } }
    public string m_strLastRodID { get { return __strLastRodID.val; } set { __strLastRodID.val = value; } }
    public string m_strLastReelID { get { return __strLastReelID.val; } set { __strLastReelID.val = value; } }
    public string m_strLastLureID { get { return __strLastLureID.val; } set { __strLastLureID.val = value; } }
    public string m_strLastLineID { get { return __strLastLineID.val; } set { __strLastLineID.val = value; } }

    /// <summary>
    /// Copies all eleven values of v into this record's own wrappers, so the two records share no
    /// wrapper afterward; when IsCrypt is set, SetCrypt runs again over the base and every wrapper.
    /// </summary>
    public void Set(FishingEquipment v)
    {
        __nRodUID.val = v.m_nRodUID;
        __nReelUID.val = v.m_nReelUID;
        __nLureUID.val = v.m_nLureUID;
        __nLineUID.val = v.m_nLineUID;
        __nSodaUID_1.val = v.m_nSodaUID_1;
        __nSodaUID_2.val = v.m_nSodaUID_2;
        __nSodaUID_3.val = v.m_nSodaUID_3;
        __strLastRodID.val = v.m_strLastRodID;
        __strLastReelID.val = v.m_strLastReelID;
        __strLastLureID.val = v.m_strLastLureID;
        __strLastLineID.val = v.m_strLastLineID;

        if (IsCrypt)
            SetCrypt();
    }

    /// <summary>
    /// Reads tags 1 to 11 in field order and stops at the first failure: if tag 5 fails, the rod,
    /// reel, lure and line uids hold the new values while the soda slots and last ids keep what
    /// they had.
    /// </summary>
    public override bool Read(BProtocolStreamRead s)
    {
        if (!s.Read(__nRodUID, 1)) { return false; }
        if (!s.Read(__nReelUID, 2)) { return false; }
        if (!s.Read(__nLureUID, 3)) { return false; }
        if (!s.Read(__nLineUID, 4)) { return false; }
        if (!s.Read(__nSodaUID_1, 5)) { return false; }
        if (!s.Read(__nSodaUID_2, 6)) { return false; }
        if (!s.Read(__nSodaUID_3, 7)) { return false; }
        if (!s.Read(__strLastRodID, 8)) { return false; }
        if (!s.Read(__strLastReelID, 9)) { return false; }
        if (!s.Read(__strLastLureID, 10)) { return false; }
        if (!s.Read(__strLastLineID, 11)) { return false; }

        return true;
    }

    /// <summary>
    /// Writes the same tags in the same order, since Read depends on the tag numbers matching
    /// these; a failed write returns false at once and leaves the later fields unwritten.
    /// </summary>
    public override bool Write(BProtocolStreamWrite s)
    {
        if (!s.Write(__nRodUID, 1)) { return false; }
        if (!s.Write(__nReelUID, 2)) { return false; }
        if (!s.Write(__nLureUID, 3)) { return false; }
        if (!s.Write(__nLineUID, 4)) { return false; }
        if (!s.Write(__nSodaUID_1, 5)) { return false; }
        if (!s.Write(__nSodaUID_2, 6)) { return false; }
        if (!s.Write(__nSodaUID_3, 7)) { return false; }
        if (!s.Write(__strLastRodID, 8)) { return false; }
        if (!s.Write(__strLastReelID, 9)) { return false; }
        if (!s.Write(__strLastLureID, 10)) { return false; }
        if (!s.Write(__strLastLineID, 11)) { return false; }

        return true;
    }

    /// <summary>
    /// Keys m1 to m11 follow the stream tags; the uids arrive as JSON numbers (double) and are cast
    /// to long, which drops any fraction.
    /// </summary>
    public override void Read(JSONObject json)
    {
        m_nRodUID = (long)json["m1"].n;
        m_nReelUID = (long)json["m2"].n;
        m_nLureUID = (long)json["m3"].n;
        m_nLineUID = (long)json["m4"].n;
        m_nSodaUID_1 = (long)json["m5"].n;
        m_nSodaUID_2 = (long)json["m6"].n;
        m_nSodaUID_3 = (long)json["m7"].n;
        m_strLastRodID = json["m8"].str;
        m_strLastReelID = json["m9"].str;
        m_strLastLureID = json["m10"].str;
        m_strLastLineID = json["m11"].str;
    }

    /// <summary>
    /// Writes the same keys Read takes, the uids as long values and the last ids as strings.
    /// </summary>
    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_nRodUID);
        json.SetField("m2", m_nReelUID);
        json.SetField("m3", m_nLureUID);
        json.SetField("m4", m_nLineUID);
        json.SetField("m5", m_nSodaUID_1);
        json.SetField("m6", m_nSodaUID_2);
        json.SetField("m7", m_nSodaUID_3);
        json.SetField("m8", m_strLastRodID);
        json.SetField("m9", m_strLastReelID);
        json.SetField("m10", m_strLastLureID);
        json.SetField("m11", m_strLastLineID);
    }

    /// <summary>
    /// Runs the base SetCrypt, then passes it on to each of the eleven wrappers; a new field needs
    /// its wrapper added here as well as in Set, both Reads and both Writes, with the next tag and
    /// key (12, m12).
    /// </summary>
    public override void SetCrypt()
    {
        base.SetCrypt();

        __nRodUID.SetCrypt();
        __nReelUID.SetCrypt();
        __nLureUID.SetCrypt();
        __nLineUID.SetCrypt();
        __nSodaUID_1.SetCrypt();
        __nSodaUID_2.SetCrypt();
        __nSodaUID_3.SetCrypt();
        __strLastRodID.SetCrypt();
        __strLastReelID.SetCrypt();
        __strLastLureID.SetCrypt();
        __strLastLineID.SetCrypt();
    }
}
