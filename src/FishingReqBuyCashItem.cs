/*
 * The request packet BuyCashItem: a purchase with jewels or gold. m_strAction says what is bought
 * (BUY_ITEM, BUY_TICKET, REFRESH_DAILYQUEST, UPGRADE_ITEM, BUY_INVENSLOT, REPAIR_ROD).
 */
public class FishingReqBuyCashItem : BProtocolBase
{
    /// <summary>
    /// The action, the two prices and the item id always travel together. This class only carries
    /// the action text, so which price or item id matters is not decided here.
    /// </summary>
    BCryptString __strAction = new BCryptString();
    BCryptInt __iCashPrice = new BCryptInt();
    BCryptInt __iGoldPrice = new BCryptInt();
    BCryptString __strItemID = new BCryptString();

    public string m_strAction { get { return __strAction.val; } set { __strAction.val = value; } }
    public int m_iCashPrice { get { return __iCashPrice.val; } set { __iCashPrice.val = value; } }
    public int m_iGoldPrice { get { return __iGoldPrice.val; } set { __iGoldPrice.val = value; } }
    public string m_strItemID { get { return __strItemID.val; } set { __strItemID.val = value; } }

    public override ushort PacketID()
    {
        // 109 is this request's id; FishingResBuyCashItem answers with 110.
        return 109;
    }

    public override bool Read(BProtocolStreamRead s)
    {
        // Tags 1 to 4 are read in the order Write sends them. Any failed read ends with false and
        // leaves the later fields untouched.
        if (!s.Read(__strAction, 1)) { return false; }
        if (!s.Read(__iCashPrice, 2)) { return false; }
        if (!s.Read(__iGoldPrice, 3)) { return false; }
        if (!s.Read(__strItemID, 4)) { return false; }

        return true;
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        if (!s.Write(__strAction, 1)) { return false; }
        if (!s.Write(__iCashPrice, 2)) { return false; }
        if (!s.Write(__iGoldPrice, 3)) { return false; }
        if (!s.Write(__strItemID, 4)) { return false; }

        return true;
    }

    public override void Read(JSONObject json)
    {
        // JSON keys m1 to m4 mirror stream tags 1 to 4, and both prices come from JSON numbers
        // cast to int, so a fractional value is cut toward zero.
        m_strAction = json["m1"].str;
        m_iCashPrice = (int)json["m2"].n;
        m_iGoldPrice = (int)json["m3"].n;
        m_strItemID = json["m4"].str;
    }

    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_strAction);
        json.SetField("m2", m_iCashPrice);
        json.SetField("m3", m_iGoldPrice);
        json.SetField("m4", m_strItemID);
    }

    public override void SetCrypt()
    {
        base.SetCrypt();

        // SetCrypt runs on the base first and then on all four wrappers, in declaration order.
        __strAction.SetCrypt();
        __iCashPrice.SetCrypt();
        __iGoldPrice.SetCrypt();
        __strItemID.SetCrypt();
    }
}
