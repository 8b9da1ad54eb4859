/*
 * A row of the other-items table (ItemEtcData): boosters (sodas, "Drink_...") and the like. A
 * booster adds to the fish size (a fraction), to the rarity (in ten-thousandths) and to the stun
 * gauge (a fraction) while it is equipped.
 */
using Json;

public class ItemEtcData
{
    public ItemEtcData(Value value)
    {
        m_strID = value["t1"].asString();
        m_iGrade = value["t2"].asInt();
        m_fBoostBig = value["t3"].asFloat();
        m_fBoostRare = value["t4"].asFloat();
        m_fBoostStun = value["t5"].asFloat();
    }

    BCryptString __strID = new BCryptString(true);
    public string m_strID
    {
        get { return __strID.val; }
        set { __strID.val = value; }
    }

    BCryptInt __iGrade = new BCryptInt(true);
    public int m_iGrade
    {
        get { return __iGrade.val; }
        set { __iGrade.val = value; }
    }

    BCryptFloat __fBoostBig = new BCryptFloat(true);
    public float m_fBoostBig
    {
        get { return __fBoostBig.val; }
        set { __fBoostBig.val = value; }
    }

    BCryptFloat __fBoostRare = new BCryptFloat(true);
    public float m_fBoostRare
    {
        get { return __fBoostRare.val; }
        set { __fBoostRare.val = value; }
    }

    BCryptFloat __fBoostStun = new BCryptFloat(true);
    public float m_fBoostStun
    {
        get { return __fBoostStun.val; }
        set { __fBoostStun.val = value; }
    }
}
