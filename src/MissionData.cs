/*
 * Holds one mission's ID and ten fish IDs, read from a JSON record. Each value sits in a private
 * BCrypt wrapper behind a public property. The ID comes from t1 and the ten fish IDs from keys t10
 * to t19, so keys t2 to t9 are not read at all.
 */
using UnityEngine;

public class MissionData
{

#region Variable
	private BCryptString     __strID;
	public string     m_strID		{ get { return __strID.val; } set { __strID.val = value; } }
	private BCryptString     __strRandomFishID1;
	public string     m_strRandomFishID1		{ get { return __strRandomFishID1.val; } set { __strRandomFishID1.val = value; } }
	/// <summary>
	/// Fields are declared in string sort order, which is why 10 follows 1. The constructor assigns
	/// them in numeric order.
	/// </summary>
	private BCryptString     __strRandomFishID10;
	public string     m_strRandomFishID10		{ get { return __strRandomFishID10.val; } set { __strRandomFishID10.val = value; } }
	private BCryptString     __strRandomFishID2;
	public string     m_strRandomFishID2		{ get { return __strRandomFishID2.val; } set { __strRandomFishID2.val = value; } }
	private BCryptString     __strRandomFishID3;
	public string     m_strRandomFishID3		{ get { return __strRandomFishID3.val; } set { __strRandomFishID3.val = value; } }
	private BCryptString     __strRandomFishID4;
	public string     m_strRandomFishID4		{ get { return __strRandomFishID4.val; } set { __strRandomFishID4.val = value; } }
	private BCryptString     __strRandomFishID5;
	public string     m_strRandomFishID5		{ get { return __strRandomFishID5.val; } set { __strRandomFishID5.val = value; } }
	private BCryptString     __strRandomFishID6;
	public string     m_strRandomFishID6		{ get { return __strRandomFishID6.val; } set { __strRandomFishID6.val = value; } }
	private BCryptString     __strRandomFishID7;
	public string     m_strRandomFishID7		{ get { return __strRandomFishID7.val; } set { __strRandomFishID7.val = value; } }
	private BCryptString     __strRandomFishID8;
	public string     m_strRandomFishID8		{ get { return __strRandomFishID8.val; } set { __strRandomFishID8.val = value; } }
	private BCryptString     __strRandomFishID9;
	public string     m_strRandomFishID9		{ get { return __strRandomFishID9.val; } set { __strRandomFishID9.val = value; } }
#endregion


#region Constructor
		/// <summary>
		/// Every wrapper is created before any property is set, because the setters write through
		/// val.
		/// </summary>
		public MissionData(Json.Value value)
	{
		__strID = new BCryptString(true);
		__strRandomFishID1 = new BCryptString(true);
		__strRandomFishID2 = new BCryptString(true);
		__strRandomFishID3 = new BCryptString(true);
		__strRandomFishID4 = new BCryptString(true);
		__strRandomFishID5 = new BCryptString(true);
		__strRandomFishID6 = new BCryptString(true);
		__strRandomFishID7 = new BCryptString(true);
		__strRandomFishID8 = new BCryptString(true);
		__strRandomFishID9 = new BCryptString(true);
		__strRandomFishID10 = new BCryptString(true);

			m_strID = value["t1"].asString();
		// Fish ID number n is read from key t(9+n). For example, RandomFishID1 comes from t10,
		// RandomFishID5 from t14 and RandomFishID10 from t19. A new slot 11 would therefore read
		// t20.
		m_strRandomFishID1 = value["t10"].asString();
		m_strRandomFishID2 = value["t11"].asString();
		m_strRandomFishID3 = value["t12"].asString();
		m_strRandomFishID4 = value["t13"].asString();
		m_strRandomFishID5 = value["t14"].asString();
		m_strRandomFishID6 = value["t15"].asString();
		m_strRandomFishID7 = value["t16"].asString();
		m_strRandomFishID8 = value["t17"].asString();
		m_strRandomFishID9 = value["t18"].asString();
		m_strRandomFishID10 = value["t19"].asString();
	}
#endregion

}
