/*
 * Holds one rod option row: a string key, three floats and an integer order. Each value is kept in
 * a wrapper and reached through a property. One constructor fills the values from JSON keys "t1"
 * to "t5", and the other copies them from an existing instance.
 */
using Json;
public class RodOptionData
{
    private BCryptString __strKey;
    private BCryptFloat __fBase;
    private BCryptFloat __fAdd;
    private BCryptFloat __fRatio;
    private BCryptInt __iOrder;

    public string m_strKey
    {
        get
        {
            return __strKey.val;
        }
        set
        {
            __strKey.val = value;
        }
    }
    public float m_fBase
    {
        get
        {
            return __fBase.val;
        }
        set
        {
            __fBase.val = value;
        }
    }
    public float m_fAdd
    {
        get
        {
            return __fAdd.val;
        }
        set
        {
            __fAdd.val = value;
        }
    }
    public float m_fRatio
    {
        get
        {
            return __fRatio.val;
        }
        set
        {
            __fRatio.val = value;
        }
    }
    public int m_iOrder
    {
        get
        {
            return __iOrder.val;
        }
        set
        {
            __iOrder.val = value;
        }
    }

    public RodOptionData(Value value)
    {
        __strKey = new BCryptString(true);
        __fBase = new BCryptFloat(true);
        __fAdd = new BCryptFloat(true);
        __fRatio = new BCryptFloat(true);
        __iOrder = new BCryptInt(true);

        // The float keys "t2" to "t4" go through asFloat, and "t5" is read as an int.
        m_strKey = (value["t1"]).asString();
        m_fBase = (value["t2"]).asFloat();
        m_fAdd = (value["t3"]).asFloat();
        m_fRatio = (value["t4"]).asFloat();
        m_iOrder = (value["t5"]).asInt();
    }

    /// <summary>
    /// New wrappers are created and only the values are copied through the properties, so the copy
    /// shares no wrapper with data.
    /// </summary>
    public RodOptionData(RodOptionData data)
    {
        __strKey = new BCryptString(true);
        __fBase = new BCryptFloat(true);
        __fAdd = new BCryptFloat(true);
        __fRatio = new BCryptFloat(true);
        __iOrder = new BCryptInt(true);

        m_strKey = data.m_strKey;
        m_fBase = data.m_fBase;
        m_fAdd = data.m_fAdd;
        m_fRatio = data.m_fRatio;
        m_iOrder = data.m_iOrder;

        // LoadSecond has an empty body, so this call does not change the copy.
        LoadSecond();
    }

    public void LoadSecond()
    {
    }
}
