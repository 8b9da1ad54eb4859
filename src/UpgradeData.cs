/*
 * Holds one upgrade step row: an integer step and two float bonuses, each kept in a wrapper behind
 * a property. Values come from JSON keys "t1" to "t3", or are copied from another instance.
 */
using Json;
public class UpgradeData
{
    private BCryptInt __iStep;
    private BCryptFloat __fBonusDamage;
    private BCryptFloat __fBonusPrice;

    public int m_iStep
    {
        get
        {
            return __iStep.val;
        }
        set
        {
            __iStep.val = value;
        }
    }
    public float m_fBonusDamage
    {
        get
        {
            return __fBonusDamage.val;
        }
        set
        {
            __fBonusDamage.val = value;
        }
    }
    public float m_fBonusPrice
    {
        get
        {
            return __fBonusPrice.val;
        }
        set
        {
            __fBonusPrice.val = value;
        }
    }

    public UpgradeData(Value value)
    {
        __iStep = new BCryptInt(true);
        __fBonusDamage = new BCryptFloat(true);
        __fBonusPrice = new BCryptFloat(true);

        // "t1" is read as an int, while "t2" and "t3" are read with asFloat.
        m_iStep = (value["t1"]).asInt();
        m_fBonusDamage = (value["t2"]).asFloat();
        m_fBonusPrice = (value["t3"]).asFloat();
    }

    /// <summary>
    /// New wrappers are created and only the values are copied, so the copy shares no wrapper with
    /// data. The LoadSecond call that follows has an empty body.
    /// </summary>
    public UpgradeData(UpgradeData data)
    {
        __iStep = new BCryptInt(true);
        __fBonusDamage = new BCryptFloat(true);
        __fBonusPrice = new BCryptFloat(true);

        m_iStep = data.m_iStep;
        m_fBonusDamage = data.m_fBonusDamage;
        m_fBonusPrice = data.m_fBonusPrice;

        LoadSecond();
    }

    public void LoadSecond()
    {
    }
}
