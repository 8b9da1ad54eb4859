/*
 * An id the player has reached (a save record: first entries, completed achievements, new items).
 * JSON key m1, stream tag 1.
 */
public class FishingKeyValue : BProtocolBase
{
    BCryptString __strID = new BCryptString();

    public string m_strID { get { return __strID.val; } set { __strID.val = value; } }

    public override bool Read(BProtocolStreamRead s)
    {
        return s.Read(__strID, 1);
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        return s.Write(__strID, 1);
    }

    public override void Read(JSONObject json)
    {
        m_strID = json["m1"].str;
    }

    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_strID);
    }

    public override void SetCrypt()
    {
        base.SetCrypt();

        __strID.SetCrypt();
    }
}
