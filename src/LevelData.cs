/*
 * Holds one row of per-level values, read from a JSON record: the level number, the experience
 * needed to reach the next level and this one, and per-level damage and line-length floats. As in
 * the other data classes, each value sits in a private BCrypt wrapper behind a public property.
 */
using UnityEngine;

public class LevelData
{

#region Variable
	private BCryptFloat     __fLvDamage;
	public float     m_fLvDamage		{ get { return __fLvDamage.val; } set { __fLvDamage.val = value; } }
	private BCryptFloat     __fLvLineLength;
	public float     m_fLvLineLength		{ get { return __fLvLineLength.val; } set { __fLvLineLength.val = value; } }
	private BCryptInt     __iLevel;
	public int     m_iLevel		{ get { return __iLevel.val; } set { __iLevel.val = value; } }
	private BCryptInt     __iNeedExpToNextLv;
	public int     m_iNeedExpToNextLv		{ get { return __iNeedExpToNextLv.val; } set { __iNeedExpToNextLv.val = value; } }
	private BCryptInt     __iNeedExpToThisLv;
	public int     m_iNeedExpToThisLv		{ get { return __iNeedExpToThisLv.val; } set { __iNeedExpToThisLv.val = value; } }

#endregion


#region Constructor
		public LevelData(Json.Value value)
	{
		// The wrappers are created in the same order as the keys below, not in field declaration
		// order. Only creation before assignment matters.
		__iLevel = new BCryptInt(true);
		__iNeedExpToNextLv = new BCryptInt(true);
		__iNeedExpToThisLv = new BCryptInt(true);
		__fLvDamage = new BCryptFloat(true);
		__fLvLineLength = new BCryptFloat(true);

			// Keys t1 to t5 map to the level, the experience for the next level, the experience
			// for this level, damage and line length.
			m_iLevel = value["t1"].asInt();
		m_iNeedExpToNextLv = value["t2"].asInt();
		m_iNeedExpToThisLv = value["t3"].asInt();
		m_fLvDamage = value["t4"].asFloat();
		m_fLvLineLength = value["t5"].asFloat();
	}
#endregion

}
