/*
 * Holds one map's settings from a JSON record: its number, ID, cash and level requirements,
 * casting energy, file name, fish-book and boss-fish IDs, and the ID of the map that opens before
 * it. Values sit in private BCrypt wrappers behind public properties. The m_fishes list is a plain
 * field that the constructor does not fill.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapData
{

#region Variable
	/// <summary>
	/// The fields are declared in alphabetical order. The constructor creates and fills them in the
	/// JSON key order instead.
	/// </summary>
	private BCryptInt     __iNO;
	public int     m_iNO		{ get { return __iNO.val; } set { __iNO.val = value; } }
	private BCryptInt     __iReqCash;
	public int     m_iReqCash		{ get { return __iReqCash.val; } set { __iReqCash.val = value; } }
	private BCryptInt     __iRequiresCastingEnergy;
	public int     m_iRequiresCastingEnergy		{ get { return __iRequiresCastingEnergy.val; } set { __iRequiresCastingEnergy.val = value; } }
	private BCryptInt     __iRequiresLevel;
	public int     m_iRequiresLevel		{ get { return __iRequiresLevel.val; } set { __iRequiresLevel.val = value; } }
	private BCryptString     __strBossFishBookID;
	public string     m_strBossFishBookID		{ get { return __strBossFishBookID.val; } set { __strBossFishBookID.val = value; } }
	private BCryptString     __strBossFishID;
	public string     m_strBossFishID		{ get { return __strBossFishID.val; } set { __strBossFishID.val = value; } }
	private BCryptString     __strFileName;
	public string     m_strFileName		{ get { return __strFileName.val; } set { __strFileName.val = value; } }
	private BCryptString     __strID;
	public string     m_strID		{ get { return __strID.val; } set { __strID.val = value; } }
	private BCryptString     __strMainFishBookID;
	public string     m_strMainFishBookID		{ get { return __strMainFishBookID.val; } set { __strMainFishBookID.val = value; } }
	private BCryptString     __strPreOpenMapID;
	public string     m_strPreOpenMapID		{ get { return __strPreOpenMapID.val; } set { __strPreOpenMapID.val = value; } }
	/// <summary>
	/// This field has no wrapper and is not assigned by the constructor. It stays null until other
	/// code assigns a list to it.
	/// </summary>
	public System.Collections.Generic.List<MapFishData>m_fishes;
#endregion


#region Constructor
		/// <summary>
		/// Builds the map from keys t1 to t10. Every wrapper must exist before its property is set,
		/// because the setters write through val.
		/// </summary>
		public MapData(Json.Value value)
	{
		__iNO = new BCryptInt(true);
		__strID = new BCryptString(true);
		__iReqCash = new BCryptInt(true);
		__strFileName = new BCryptString(true);
		__iRequiresLevel = new BCryptInt(true);
		__iRequiresCastingEnergy = new BCryptInt(true);
		__strBossFishBookID = new BCryptString(true);
		__strMainFishBookID = new BCryptString(true);
		__strBossFishID = new BCryptString(true);
		__strPreOpenMapID = new BCryptString(true);

			// Keys map in this order: t1 is the number, t2 the ID, t3 the required cash, t4 the
			// file name, t5 the required level, t6 the casting energy, t7 to t9 the boss
			// fish-book, main fish-book and boss-fish IDs, and t10 the map that must open first.
			m_iNO = value["t1"].asInt();
		m_strID = value["t2"].asString();
		m_iReqCash = value["t3"].asInt();
		m_strFileName = value["t4"].asString();
		m_iRequiresLevel = value["t5"].asInt();
		m_iRequiresCastingEnergy = value["t6"].asInt();
		m_strBossFishBookID = value["t7"].asString();
		m_strMainFishBookID = value["t8"].asString();
		m_strBossFishID = value["t9"].asString();
		m_strPreOpenMapID = value["t10"].asString();
	}
#endregion

}
