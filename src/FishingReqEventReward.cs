/*
 * The request packet EventReward: claims the reward of a quest or achievement; a jewel price
 * above 0 completes the quest by paying it.
 */
public class FishingReqEventReward : BProtocolBase
{
    /// <summary>
    /// There are only two fields: tag 1 and key m1 for the id, tag 2 and key m2 for the price, in
    /// the same order on every path.
    /// </summary>
    BCryptString __strEventID = new BCryptString();
    BCryptInt __iCashPrice = new BCryptInt();

    public string m_strEventID { get { return __strEventID.val; } set { __strEventID.val = value; } }
    public int m_iCashPrice { get { return __iCashPrice.val; } set { __iCashPrice.val = value; } }

    public override ushort PacketID()
    {
        // 121 is this request's id; FishingResEventReward answers with 122 and carries only a
        // return code.
        return 121;
    }

    public override bool Read(BProtocolStreamRead s)
    {
        // The id is read before the price, so a failure on the id returns false without touching
        // the price.
        if (!s.Read(__strEventID, 1)) { return false; }
        if (!s.Read(__iCashPrice, 2)) { return false; }

        return true;
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        if (!s.Write(__strEventID, 1)) { return false; }
        if (!s.Write(__iCashPrice, 2)) { return false; }

        return true;
    }

    public override void Read(JSONObject json)
    {
        m_strEventID = json["m1"].str;
        // The price is cast from the JSON number, so 5.0 becomes 5 and a fractional value is cut
        // toward zero.
        m_iCashPrice = (int)json["m2"].n;
    }

    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_strEventID);
        json.SetField("m2", m_iCashPrice);
    }

    public override void SetCrypt()
    {
        base.SetCrypt();

        __strEventID.SetCrypt();
        __iCashPrice.SetCrypt();
    }
}
