/*
 * A row of the reel table (ItemReelData): the reel's id, icon, grade (stars), damage and the
 * durability it starts with.
 */
using Json;

/// <summary>
/// Holds one reel row read from a JSON table value. The constructor copies fields t1 to t5 into the
/// id, icon, grade, damage and starting durability, in that order, so the table's columns must keep
/// that order. Each property keeps its value in a BCrypt wrapper created with true, and reads or
/// writes it through that wrapper's val.
/// </summary>
public class ItemReelData
{
    public ItemReelData(Value value)
    {
        m_strID = value["t1"].asString();
        m_strIcon = value["t2"].asString();
        m_iGrade = value["t3"].asInt();
        m_fDamage = value["t4"].asFloat();
        m_iMaxDuration = value["t5"].asInt();
    }

    BCryptString __strID = new BCryptString(true);
    public string m_strID
    {
        get { return __strID.val; }
        set { __strID.val = value; }
    }

    BCryptString __strIcon = new BCryptString(true);
    public string m_strIcon
    {
        get { return __strIcon.val; }
        set { __strIcon.val = value; }
    }

    BCryptInt __iGrade = new BCryptInt(true);
    public int m_iGrade
    {
        get { return __iGrade.val; }
        set { __iGrade.val = value; }
    }

    BCryptFloat __fDamage = new BCryptFloat(true);
    public float m_fDamage
    {
        get { return __fDamage.val; }
        set { __fDamage.val = value; }
    }

    BCryptInt __iMaxDuration = new BCryptInt(true);
    public int m_iMaxDuration
    {
        get { return __iMaxDuration.val; }
        set { __iMaxDuration.val = value; }
    }
}
