/*
 * A row of the fish table (FishData): the fish's id (also its name key), its model bundle and its
 * rarity in stars.
 */
using Json;

public class FishData
{
    public FishData(Value value)
    {
        m_strID = value["t1"].asString();
        m_strModel = value["t2"].asString();
        m_iRareRate = value["t3"].asInt();
    }

    BCryptString __strID = new BCryptString(true);
    public string m_strID
    {
        get { return __strID.val; }
        set { __strID.val = value; }
    }

    BCryptString __strModel = new BCryptString(true);
    public string m_strModel
    {
        get { return __strModel.val; }
        set { __strModel.val = value; }
    }

    BCryptInt __iRareRate = new BCryptInt(true);
    public int m_iRareRate
    {
        get { return __iRareRate.val; }
        set { __iRareRate.val = value; }
    }
}
