/*
 * A row of the aquarium table (AquariumData): the tank's id, its base id (the tank kind, also its
 * name key), how many fish it holds and its gold price (to buy it, or to enlarge a tank to it).
 */
using Json;

public class AquariumData
{
    public AquariumData(Value value)
    {
        m_strID = value["t1"].asString();
        m_strBaseID = value["t2"].asString();
        m_iMaxSize = value["t3"].asInt();
        m_iGoldPrice = value["t4"].asInt();
    }

    BCryptString __strID = new BCryptString(true);
    public string m_strID
    {
        get { return __strID.val; }
        set { __strID.val = value; }
    }

    BCryptString __strBaseID = new BCryptString(true);
    public string m_strBaseID
    {
        get { return __strBaseID.val; }
        set { __strBaseID.val = value; }
    }

    BCryptInt __iMaxSize = new BCryptInt(true);
    public int m_iMaxSize
    {
        get { return __iMaxSize.val; }
        set { __iMaxSize.val = value; }
    }

    BCryptInt __iGoldPrice = new BCryptInt(true);
    public int m_iGoldPrice
    {
        get { return __iGoldPrice.val; }
        set { __iGoldPrice.val = value; }
    }
}
