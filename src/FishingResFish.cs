/*
 * The response packet Fish: the fish that bites, its grade, and the item it brings (empty for
 * none).
 */
public class FishingResFish : FishingResBase
{
    /// <summary>
    /// Three wrappers follow the return code: the fish id at tag 2, the grade at tag 3 and the
    /// reward item id at tag 4, with JSON keys m2 to m4 matching.
    /// </summary>
    BCryptString __strFishID = new BCryptString();
    BCryptInt __iFishGrade = new BCryptInt();
    BCryptString __strRewardItemID = new BCryptString();

    public string m_strFishID { get { return __strFishID.val; } set { __strFishID.val = value; } }
    public int m_iFishGrade { get { return __iFishGrade.val; } set { __iFishGrade.val = value; } }
    public string m_strRewardItemID { get { return __strRewardItemID.val; } set { __strRewardItemID.val = value; } }

    public override ushort PacketID()
    {
        // 102 answers request id 101 from FishingReqFish, whose ResFunc receives this object.
        return 102;
    }

    public override bool Read(BProtocolStreamRead s)
    {
        // The return code is read before the fish fields. If any read fails, the method returns
        // false and the remaining fields stay as they were.
        if (!base.Read(s)) { return false; }
        if (!s.Read(__strFishID, 2)) { return false; }
        if (!s.Read(__iFishGrade, 3)) { return false; }
        if (!s.Read(__strRewardItemID, 4)) { return false; }

        return true;
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        if (!base.Write(s)) { return false; }
        if (!s.Write(__strFishID, 2)) { return false; }
        if (!s.Write(__iFishGrade, 3)) { return false; }
        if (!s.Write(__strRewardItemID, 4)) { return false; }

        return true;
    }

    public override void Read(JSONObject json)
    {
        base.Read(json);
        m_strFishID = json["m2"].str;
        // The grade comes from a JSON number cast to int, so 2.0 gives grade 2.
        m_iFishGrade = (int)json["m3"].n;
        m_strRewardItemID = json["m4"].str;
    }

    public override void Write(JSONObject json)
    {
        base.Write(json);
        json.SetField("m2", m_strFishID);
        json.SetField("m3", m_iFishGrade);
        json.SetField("m4", m_strRewardItemID);
    }

    public override void SetCrypt()
    {
        // SetCrypt covers the base return code first, then the three fields.
        base.SetCrypt();

        __strFishID.SetCrypt();
        __iFishGrade.SetCrypt();
        __strRewardItemID.SetCrypt();
    }
}
