/*
 * The request packet FishReward: the landed fish and its length, for the record.
 */
public class FishingReqFishReward : BProtocolBase
{
    /// <summary>
    /// There are two wrappers: tag 1 for the fish id and tag 2 for the length, the same numbers the
    /// JSON keys m1 and m2 use.
    /// </summary>
    BCryptString __strFishID = new BCryptString();
    BCryptFloat __fFishLength = new BCryptFloat();

    public string m_strFishID { get { return __strFishID.val; } set { __strFishID.val = value; } }
    public float m_fFishLength { get { return __fFishLength.val; } set { __fFishLength.val = value; } }

    public override ushort PacketID()
    {
        // 103 is this request's id; FishingResFishReward answers with 104.
        return 103;
    }

    public override bool Read(BProtocolStreamRead s)
    {
        if (!s.Read(__strFishID, 1)) { return false; }
        // A failed length read returns false after the id has already been set.
        if (!s.Read(__fFishLength, 2)) { return false; }

        return true;
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        if (!s.Write(__strFishID, 1)) { return false; }
        if (!s.Write(__fFishLength, 2)) { return false; }

        return true;
    }

    public override void Read(JSONObject json)
    {
        m_strFishID = json["m1"].str;
        m_fFishLength = (float)json["m2"].n;
    }

    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_strFishID);
        // The float length is widened to double for SetField and narrowed back to float in Read.
        json.SetField("m2", (double)m_fFishLength);
    }

    public override void SetCrypt()
    {
        base.SetCrypt();

        __strFishID.SetCrypt();
        __fFishLength.SetCrypt();
    }
}
