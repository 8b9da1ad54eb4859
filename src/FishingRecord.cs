/*
 * A fish the player has landed (a save record): fish id, length and the date (yyyyMMdd).
 * JSON keys m1..m3, stream tags 1..3.
 */
public class FishingRecord : BProtocolBase
{
    /// <summary>
    /// The length is a float wrapper, while the date stays text and is not parsed here.
    /// </summary>
    BCryptString __strFishID = new BCryptString();
    BCryptFloat __fFishLength = new BCryptFloat();
    BCryptString __strDate = new BCryptString();

    public string m_strFishID { get { return __strFishID.val; } set { __strFishID.val = value; } }
    public float m_fFishLength { get { return __fFishLength.val; } set { __fFishLength.val = value; } }
    public string m_strDate { get { return __strDate.val; } set { __strDate.val = value; } }

    public override bool Read(BProtocolStreamRead s)
    {
        // The three tags must stay in step with Write. Reading stops at the first failure and
        // returns false.
        if (!s.Read(__strFishID, 1)) { return false; }
        if (!s.Read(__fFishLength, 2)) { return false; }
        if (!s.Read(__strDate, 3)) { return false; }

        return true;
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        if (!s.Write(__strFishID, 1)) { return false; }
        if (!s.Write(__fFishLength, 2)) { return false; }
        if (!s.Write(__strDate, 3)) { return false; }

        return true;
    }

    public override void Read(JSONObject json)
    {
        m_strFishID = json["m1"].str;
        // The JSON number is narrowed to float here, matching Write, which widens the length to
        // double before SetField. A length of 12.5 goes out as 12.5 and comes back as 12.5f.
        m_fFishLength = (float)json["m2"].n;
        m_strDate = json["m3"].str;
    }

    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_strFishID);
        json.SetField("m2", (double)m_fFishLength);
        json.SetField("m3", m_strDate);
    }

    public override void SetCrypt()
    {
        base.SetCrypt();

        // Each of the three wrappers gets SetCrypt after the base.
        __strFishID.SetCrypt();
        __fFishLength.SetCrypt();
        __strDate.SetCrypt();
    }
}
