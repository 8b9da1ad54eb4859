/*
 * Holds one prop-award row from a JSON record: a prop ID and its probability, four sub-entries
 * each with an ID, a minimum count, a maximum count and a probability, and a description. Unlike
 * the other data classes, it stores plain fields with no wrappers. Read-only properties expose the
 * ID and probability, and Propinfo returns one sub-entry by index.
 */
using UnityEngine;

public class PropAwardData
{

#region Variable
	private string m_propID;
	private int m_propProbability;
    public struct stPropInfo
    {
        public string m_propID;
        public int m_propIDMinNum;
        public int m_propIDMaxNum;
        public int m_propIDProbability;
    }
    public string m_desc;
    /// <summary>
    /// The field initializer creates all four slots before the constructor runs, so the constructor
    /// can write into propinfo[0] to propinfo[3] directly. The field is public, so other code can
    /// still replace the array.
    /// </summary>
    public stPropInfo[] propinfo = new stPropInfo[4];

#endregion


#region Constructor
	public PropAwardData(Json.Value value)
	{
        m_propID = value["t1"].asString();
        m_propProbability = value["t2"].asInt();
        // Slot i reads its ID from t(3+3i), its minimum from t(4+3i) and its maximum from t(5+3i).
        // Its probability key is the maximum key with a zero appended: slot 2 uses t9, t10, t11
        // and t110.
        propinfo[0].m_propID = value["t3"].asString();
        propinfo[0].m_propIDMinNum = value["t4"].asInt();
        propinfo[0].m_propIDMaxNum = value["t5"].asInt();
        propinfo[0].m_propIDProbability = value["t50"].asInt();
        propinfo[1].m_propID = value["t6"].asString();
        propinfo[1].m_propIDMinNum = value["t7"].asInt();
        propinfo[1].m_propIDMaxNum = value["t8"].asInt();
        propinfo[1].m_propIDProbability = value["t80"].asInt();
        propinfo[2].m_propID = value["t9"].asString();
        propinfo[2].m_propIDMinNum = value["t10"].asInt();
        propinfo[2].m_propIDMaxNum = value["t11"].asInt();
        propinfo[2].m_propIDProbability = value["t110"].asInt();
        propinfo[3].m_propID = value["t12"].asString();
        propinfo[3].m_propIDMinNum = value["t13"].asInt();
        propinfo[3].m_propIDMaxNum = value["t14"].asInt();
        propinfo[3].m_propIDProbability = value["t140"].asInt();
        // The description comes from t41, which lies outside the slot key ranges.
        m_desc = value["t41"].asString();
	}
#endregion

    public string PropID
    {
        get { return m_propID; }
    }

    public int PropProbability
    {
        get { return m_propProbability; }
    }

    /// <summary>
    /// Returns a copy, because stPropInfo is a struct, so changing the result does not change the
    /// stored slot. An index outside 0 to 3 throws IndexOutOfRangeException.
    /// </summary>
    public stPropInfo Propinfo(int idx)
    {
        return propinfo[idx];
    }
}
