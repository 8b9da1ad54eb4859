/*
 * One item the player owns (a save record): its unique id, table id, count (uses left for a rod),
 * option attribute and upgrade level. JSON keys m1..m5, stream tags 1..5.
 */
public class FishingItem : BProtocolBase
{
    /// <summary>
    /// Each value lives in its BCrypt wrapper; the public m_ properties below only pass through to
    /// the wrapper's val, so outside code never holds the wrapper itself.
    /// </summary>
    BCryptInt64 __nItemUID = new BCryptInt64();
    BCryptString __strItemID = new BCryptString();
    BCryptInt __iCount = new BCryptInt();
    BCryptString __strAttr = new BCryptString();
    BCryptInt __iUpgrade = new BCryptInt();

    public long m_nItemUID { get { return __nItemUID.val; } set { __nItemUID.val = value; } }
    public string m_strItemID { get { return __strItemID.val; } set { __strItemID.val = value; } }
    public int m_iCount { get { return __iCount.val; } set { __iCount.val = value; } }
    public string m_strAttr { get { return __strAttr.val; } set { __strAttr.val = value; } }
    public int m_iUpgrade { get { return __iUpgrade.val; } set { __iUpgrade.val = value; } }

    public override bool Read(BProtocolStreamRead s)
    {
        // Tags run 1 to 5 in the same order Write uses. The first failed read returns false at
        // once, so fields before it keep their new values and the rest keep their old ones.
        if (!s.Read(__nItemUID, 1)) { return false; }
        if (!s.Read(__strItemID, 2)) { return false; }
        if (!s.Read(__iCount, 3)) { return false; }
        if (!s.Read(__strAttr, 4)) { return false; }
        if (!s.Read(__iUpgrade, 5)) { return false; }

        return true;
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        if (!s.Write(__nItemUID, 1)) { return false; }
        if (!s.Write(__strItemID, 2)) { return false; }
        if (!s.Write(__iCount, 3)) { return false; }
        if (!s.Write(__strAttr, 4)) { return false; }
        if (!s.Write(__iUpgrade, 5)) { return false; }

        return true;
    }

    public override void Read(JSONObject json)
    {
        // The numeric JSON values are read through .n and cast, so a fractional number is cut
        // toward zero; for example, 3.7 becomes a count of 3.
        m_nItemUID = (long)json["m1"].n;
        m_strItemID = json["m2"].str;
        m_iCount = (int)json["m3"].n;
        m_strAttr = json["m4"].str;
        m_iUpgrade = (int)json["m5"].n;
    }

    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_nItemUID);
        json.SetField("m2", m_strItemID);
        json.SetField("m3", m_iCount);
        json.SetField("m4", m_strAttr);
        json.SetField("m5", m_iUpgrade);
    }

    public override void SetCrypt()
    {
        // The base part is handled first, then each of the five wrappers in declaration order.
        base.SetCrypt();

        __nItemUID.SetCrypt();
        __strItemID.SetCrypt();
        __iCount.SetCrypt();
        __strAttr.SetCrypt();
        __iUpgrade.SetCrypt();
    }
}
