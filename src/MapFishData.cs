/*
 * Holds one fish entry for a map, read from a JSON record: the entry number, the map and fish IDs,
 * minimum and maximum size, a flee-distance constant and a retry cash price. Values sit in private
 * BCrypt wrappers. m_fishData is a plain reference that the constructor leaves unset.
 */
using UnityEngine;

public class MapFishData
{

#region Variable
	private BCryptFloat     __fFishMaxSize;
	public float     m_fFishMaxSize		{ get { return __fFishMaxSize.val; } set { __fFishMaxSize.val = value; } }
	/// <summary>
	/// The three night-variant wrappers have no public property. They are created by the
	/// constructor, but no JSON key is read into them.
	/// </summary>
	private BCryptFloat     __fFishMaxSizeNight;
	private BCryptFloat     __fFishMinSize;
	public float     m_fFishMinSize		{ get { return __fFishMinSize.val; } set { __fFishMinSize.val = value; } }
	private BCryptFloat     __fFishMinSizeNight;
	private BCryptFloat     __fFleeDistConst;
	public float     m_fFleeDistConst		{ get { return __fFleeDistConst.val; } set { __fFleeDistConst.val = value; } }
	private BCryptFloat     __fFleeDistConstNight;
	private BCryptInt     __iNO;
	public int     m_iNO		{ get { return __iNO.val; } set { __iNO.val = value; } }
	private BCryptInt     __iRetryCashPrice;
	public int     m_iRetryCashPrice		{ get { return __iRetryCashPrice.val; } set { __iRetryCashPrice.val = value; } }
	private BCryptString     __strFishID;
	public string     m_strFishID		{ get { return __strFishID.val; } set { __strFishID.val = value; } }
	private BCryptString     __strMapID;
	public string     m_strMapID		{ get { return __strMapID.val; } set { __strMapID.val = value; } }
	/// <summary>
	/// This is not assigned by the constructor. It stays null until other code links the matching
	/// fish record.
	/// </summary>
	public FishData m_fishData;
#endregion


#region Constructor
		public MapFishData(Json.Value value)
	{
		__iNO = new BCryptInt(true);
		__strMapID = new BCryptString(true);
		__strFishID = new BCryptString(true);
		__fFishMinSize = new BCryptFloat(true);
		__fFishMaxSize = new BCryptFloat(true);
		__fFleeDistConst = new BCryptFloat(true);
		__fFishMinSizeNight = new BCryptFloat(true);
		__fFishMaxSizeNight = new BCryptFloat(true);
		__fFleeDistConstNight = new BCryptFloat(true);
		__iRetryCashPrice = new BCryptInt(true);

			// Keys t1 to t7 map to the number, map ID, fish ID, minimum size, maximum size,
			// flee-distance constant and retry cash price. The minimum size comes from t4 and the
			// maximum from t5, and the constructor does not check that the minimum is no larger
			// than the maximum.
			m_iNO = value["t1"].asInt();
		m_strMapID = value["t2"].asString();
		m_strFishID = value["t3"].asString();
		m_fFishMinSize = value["t4"].asFloat();
		m_fFishMaxSize = value["t5"].asFloat();
		m_fFleeDistConst = value["t6"].asFloat();
		m_iRetryCashPrice = value["t7"].asInt();
	}
#endregion

}
