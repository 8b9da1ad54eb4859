/*
 * Holds one row of water settings, read from a JSON record. There are five integers (index,
 * texture number, total rows, total columns, animation frames per second) and three floats (total
 * texture size, unit texture size, padding). Each value sits in a private BCrypt wrapper behind a
 * public property. No values are computed or checked here.
 */
using UnityEngine;

public class MapWaterData
{

#region Variable
	private BCryptInt     __iIndex;
	public int     m_iIndex		{ get { return __iIndex.val; } set { __iIndex.val = value; } }
	private BCryptInt     __iTexNum;
	public int     m_iTexNum		{ get { return __iTexNum.val; } set { __iTexNum.val = value; } }
	private BCryptInt     __iTotRowNum;
	public int     m_iTotRowNum		{ get { return __iTotRowNum.val; } set { __iTotRowNum.val = value; } }
	private BCryptInt     __iTotColumnNum;
	public int     m_iTotColumnNum		{ get { return __iTotColumnNum.val; } set { __iTotColumnNum.val = value; } }
	private BCryptInt     __iAniFramePerSec;
	public int     m_iAniFramePerSec		{ get { return __iAniFramePerSec.val; } set { __iAniFramePerSec.val = value; } }
	private BCryptFloat     __fTotTexSize;
	public float     m_fTotTexSize		{ get { return __fTotTexSize.val; } set { __fTotTexSize.val = value; } }
	private BCryptFloat     __fUnitTexSize;
	public float     m_fUnitTexSize		{ get { return __fUnitTexSize.val; } set { __fUnitTexSize.val = value; } }
	private BCryptFloat     __fPadding;
	public float     m_fPadding		{ get { return __fPadding.val; } set { __fPadding.val = value; } }

#endregion


#region Constructor
		/// <summary>
		/// All eight wrappers are created before any setter runs, since each setter writes through
		/// val. Keys t1 to t8 are read in declaration order.
		/// </summary>
		public MapWaterData(Json.Value value)
	{
		__iIndex = new BCryptInt(true);
		__iTexNum = new BCryptInt(true);
		__iTotRowNum = new BCryptInt(true);
		__iTotColumnNum = new BCryptInt(true);
		__iAniFramePerSec = new BCryptInt(true);
		__fTotTexSize = new BCryptFloat(true);
		__fUnitTexSize = new BCryptFloat(true);
		__fPadding = new BCryptFloat(true);

			// The rows come from t3 and the columns from t4. Swapping those two columns in the
			// data would silently transpose the grid values.
			m_iIndex = value["t1"].asInt();
		m_iTexNum = value["t2"].asInt();
		m_iTotRowNum = value["t3"].asInt();
		m_iTotColumnNum = value["t4"].asInt();
		m_iAniFramePerSec = value["t5"].asInt();
		m_fTotTexSize = value["t6"].asFloat();
		m_fUnitTexSize = value["t7"].asFloat();
		m_fPadding = value["t8"].asFloat();
	}
#endregion

}
