/*
 * A row of the lure table (ItemBaitData): the lure's id, grade (stars), and how much it raises the
 * size and the rarity of the fish it draws (in percent).
 */
using Json;

public class ItemBaitData
{
    public ItemBaitData(Value value)
    {
        m_strID = value["t1"].asString();
        m_iGrade = value["t2"].asInt();
        m_fFishSize = value["t3"].asFloat();
        m_fFishRare = value["t4"].asFloat();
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

    BCryptFloat __fFishSize = new BCryptFloat(true);
    public float m_fFishSize
    {
        get { return __fFishSize.val; }
        set { __fFishSize.val = value; }
    }

    BCryptFloat __fFishRare = new BCryptFloat(true);
    public float m_fFishRare
    {
        get { return __fFishRare.val; }
        set { __fFishRare.val = value; }
    }
}
