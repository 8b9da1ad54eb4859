/*
 * The response packet BuyCashItem: the jewels and gold the purchase costs, and the item it gives
 * or changes (uid, id, count, attribute, upgrade) or the new bag size; PhantomLoadFromService
 * .ParseData_BuyItem applies it by m_strAction.
 */
public class FishingResBuyCashItem : FishingResBase
{
    /// <summary>
    /// Nine wrappers follow the base return code. Their tags run 2 to 10 because FishingResBase
    /// already uses tag 1 and key m1.
    /// </summary>
    BCryptInt __iCash = new BCryptInt();
    BCryptInt __iGold = new BCryptInt();
    BCryptString __strAction = new BCryptString();
    BCryptString __strItemID = new BCryptString();
    /// <summary>
    /// The uid, id, count, attribute and upgrade use the same wrapper types as the matching fields
    /// of FishingItem.
    /// </summary>
    BCryptInt64 __nItemUID = new BCryptInt64();
    BCryptInt __iItemCount = new BCryptInt();
    BCryptString __strItemAttr = new BCryptString();
    BCryptInt __iItemUpgrade = new BCryptInt();
    /// <summary>
    /// The bag size sits last, at tag 10 and key m10. It is part of every response, whatever the
    /// action.
    /// </summary>
    BCryptInt __iSlotSize = new BCryptInt();

    public int m_iCash { get { return __iCash.val; } set { __iCash.val = value; } }
    public int m_iGold { get { return __iGold.val; } set { __iGold.val = value; } }
    public string m_strAction { get { return __strAction.val; } set { __strAction.val = value; } }
    public string m_strItemID { get { return __strItemID.val; } set { __strItemID.val = value; } }
    public long m_nItemUID { get { return __nItemUID.val; } set { __nItemUID.val = value; } }
    public int m_iItemCount { get { return __iItemCount.val; } set { __iItemCount.val = value; } }
    public string m_strItemAttr { get { return __strItemAttr.val; } set { __strItemAttr.val = value; } }
    public int m_iItemUpgrade { get { return __iItemUpgrade.val; } set { __iItemUpgrade.val = value; } }
    public int m_iSlotSize { get { return __iSlotSize.val; } set { __iSlotSize.val = value; } }

    public override ushort PacketID()
    {
        // 110 answers request id 109 from FishingReqBuyCashItem.
        return 110;
    }

    public override bool Read(BProtocolStreamRead s)
    {
        // The base reads the return code first, so the stream is consumed in tag order. If that
        // read fails, none of this class's fields are read.
        if (!base.Read(s)) { return false; }
        if (!s.Read(__iCash, 2)) { return false; }
        if (!s.Read(__iGold, 3)) { return false; }
        if (!s.Read(__strAction, 4)) { return false; }
        if (!s.Read(__strItemID, 5)) { return false; }
        if (!s.Read(__nItemUID, 6)) { return false; }
        if (!s.Read(__iItemCount, 7)) { return false; }
        if (!s.Read(__strItemAttr, 8)) { return false; }
        if (!s.Read(__iItemUpgrade, 9)) { return false; }
        if (!s.Read(__iSlotSize, 10)) { return false; }

        return true;
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        // Write keeps the same order: the return code, then tags 2 to 10. All fields are written,
        // even when the action uses only some of them.
        if (!base.Write(s)) { return false; }
        if (!s.Write(__iCash, 2)) { return false; }
        if (!s.Write(__iGold, 3)) { return false; }
        if (!s.Write(__strAction, 4)) { return false; }
        if (!s.Write(__strItemID, 5)) { return false; }
        if (!s.Write(__nItemUID, 6)) { return false; }
        if (!s.Write(__iItemCount, 7)) { return false; }
        if (!s.Write(__strItemAttr, 8)) { return false; }
        if (!s.Write(__iItemUpgrade, 9)) { return false; }
        if (!s.Write(__iSlotSize, 10)) { return false; }

        return true;
    }

    public override void Read(JSONObject json)
    {
        // base.Read fills m_iReturnCode from m1 before fields m2 to m10 are taken, mirroring the
        // stream path.
        base.Read(json);
        m_iCash = (int)json["m2"].n;
        m_iGold = (int)json["m3"].n;
        m_strAction = json["m4"].str;
        m_strItemID = json["m5"].str;
        // The uid comes from the JSON number through a long cast, the same path FishingItem uses
        // for its own uid.
        m_nItemUID = (long)json["m6"].n;
        m_iItemCount = (int)json["m7"].n;
        m_strItemAttr = json["m8"].str;
        m_iItemUpgrade = (int)json["m9"].n;
        m_iSlotSize = (int)json["m10"].n;
    }

    public override void Write(JSONObject json)
    {
        base.Write(json);
        json.SetField("m2", m_iCash);
        json.SetField("m3", m_iGold);
        json.SetField("m4", m_strAction);
        json.SetField("m5", m_strItemID);
        json.SetField("m6", m_nItemUID);
        json.SetField("m7", m_iItemCount);
        json.SetField("m8", m_strItemAttr);
        json.SetField("m9", m_iItemUpgrade);
        json.SetField("m10", m_iSlotSize);
    }

    public override void SetCrypt()
    {
        // The base wrapper for the return code is handled first, then all nine wrappers here in
        // declaration order.
        base.SetCrypt();

        __iCash.SetCrypt();
        __iGold.SetCrypt();
        __strAction.SetCrypt();
        __strItemID.SetCrypt();
        __nItemUID.SetCrypt();
        __iItemCount.SetCrypt();
        __strItemAttr.SetCrypt();
        __iItemUpgrade.SetCrypt();
        __iSlotSize.SetCrypt();
    }
}
