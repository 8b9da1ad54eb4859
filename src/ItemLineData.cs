/*
 * A row of the line table (ItemLineData): the line's id, grade (stars), the tension it holds and
 * its length.
 */
using Json;

public class ItemLineData
{
    public ItemLineData(Value value)
    {
        m_strID = value["t1"].asString();
        m_iGrade = value["t2"].asInt();
        m_fTension = value["t3"].asFloat();
        m_fLength = value["t4"].asFloat();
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

    BCryptFloat __fTension = new BCryptFloat(true);
    public float m_fTension
    {
        get { return __fTension.val; }
        set { __fTension.val = value; }
    }

    BCryptFloat __fLength = new BCryptFloat(true);
    public float m_fLength
    {
        get { return __fLength.val; }
        set { __fLength.val = value; }
    }
}
