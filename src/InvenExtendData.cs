/*
 * A row of the bag extension table (InvenExtendData): the extension's id, the bag size after it,
 * and its price in jewels (cash) or, when that is 0, in gold.
 */
using Json;

public class InvenExtendData
{
    public InvenExtendData(Value value)
    {
        m_strID = value["t1"].asString();
        m_iAfterBagSize = value["t2"].asInt();
        m_iCashPrice = value["t3"].asInt();
        m_iGoldPrice = value["t4"].asInt();
    }

    BCryptString __strID = new BCryptString(true);
    public string m_strID
    {
        get { return __strID.val; }
        set { __strID.val = value; }
    }

    BCryptInt __iAfterBagSize = new BCryptInt(true);
    public int m_iAfterBagSize
    {
        get { return __iAfterBagSize.val; }
        set { __iAfterBagSize.val = value; }
    }

    BCryptInt __iCashPrice = new BCryptInt(true);
    public int m_iCashPrice
    {
        get { return __iCashPrice.val; }
        set { __iCashPrice.val = value; }
    }

    BCryptInt __iGoldPrice = new BCryptInt(true);
    public int m_iGoldPrice
    {
        get { return __iGoldPrice.val; }
        set { __iGoldPrice.val = value; }
    }
}
