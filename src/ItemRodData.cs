/*
 * Holds one rod item's settings, read from a single JSON record. Each setting lives in a private
 * BCrypt wrapper and is exposed through a public property whose getter and setter both go through
 * that wrapper's val. The constructor first creates all 25 wrappers and then fills 21 of the
 * properties from keys t1 to t21, so the record's values enter the object only at construction.
 */
using UnityEngine;

public class ItemRodData
{

#region Variable
	/// <summary>
	/// Each backing wrapper is paired with the property on the next line. Code outside the class
	/// reads and writes the m_ property and never touches the wrapper directly, so any new setting
	/// needs both a wrapper field and a matching property.
	/// </summary>
	private BCryptInt     __iNO;
	public int     m_iNO		{ get { return __iNO.val; } set { __iNO.val = value; } }
	private BCryptString     __strID;
	public string     m_strID		{ get { return __strID.val; } set { __strID.val = value; } }
	private BCryptInt     __iLevel;
	public int     m_iLevel		{ get { return __iLevel.val; } set { __iLevel.val = value; } }
	private BCryptFloat     __fTension;
	public float     m_fTension		{ get { return __fTension.val; } set { __fTension.val = value; } }
	private BCryptFloat     __fLength;
	public float     m_fLength		{ get { return __fLength.val; } set { __fLength.val = value; } }
	private BCryptInt     __iShopOrder;
	public int     m_iShopOrder		{ get { return __iShopOrder.val; } set { __iShopOrder.val = value; } }
	private BCryptInt     __iDisplayOrder;
	public int     m_iDisplayOrder		{ get { return __iDisplayOrder.val; } set { __iDisplayOrder.val = value; } }
	private BCryptString     __strModel;
	public string     m_strModel		{ get { return __strModel.val; } set { __strModel.val = value; } }
	private BCryptString     __strIcon;
	public string     m_strIcon		{ get { return __strIcon.val; } set { __strIcon.val = value; } }
	private BCryptInt     __iBuyGold;
	public int     m_iBuyGold		{ get { return __iBuyGold.val; } set { __iBuyGold.val = value; } }
	private BCryptInt     __iSellGold;
	public int     m_iSellGold		{ get { return __iSellGold.val; } set { __iSellGold.val = value; } }
	private BCryptInt     __iBuyCash;
	public int     m_iBuyCash		{ get { return __iBuyCash.val; } set { __iBuyCash.val = value; } }
	private BCryptInt     __iGrade;
	public int     m_iGrade		{ get { return __iGrade.val; } set { __iGrade.val = value; } }
	private BCryptFloat     __fDamage;
	public float     m_fDamage		{ get { return __fDamage.val; } set { __fDamage.val = value; } }
	private BCryptInt     __iRepairGoldPrice;
	public int     m_iRepairGoldPrice		{ get { return __iRepairGoldPrice.val; } set { __iRepairGoldPrice.val = value; } }
	private BCryptInt     __iMaxDuration;
	public int     m_iMaxDuration		{ get { return __iMaxDuration.val; } set { __iMaxDuration.val = value; } }
	private BCryptBool     __bRepairable;
	public bool     m_bRepairable		{ get { return __bRepairable.val; } set { __bRepairable.val = value; } }
	private BCryptInt     __iUpgradeGoldPrice;
	public int     m_iUpgradeGoldPrice		{ get { return __iUpgradeGoldPrice.val; } set { __iUpgradeGoldPrice.val = value; } }
	private BCryptInt     __iUpgradeCashPrice;
	public int     m_iUpgradeCashPrice		{ get { return __iUpgradeCashPrice.val; } set { __iUpgradeCashPrice.val = value; } }
	private BCryptBool     __bConnectGacha;
	public bool     m_bConnectGacha		{ get { return __bConnectGacha.val; } set { __bConnectGacha.val = value; } }
	private BCryptInt     __iOpenLevel;
	public int     m_iOpenLevel		{ get { return __iOpenLevel.val; } set { __iOpenLevel.val = value; } }
	private BCryptBool     __bEquipInit;
	public bool     m_bEquipInit		{ get { return __bEquipInit.val; } set { __bEquipInit.val = value; } }
	private BCryptInt     __iEquipInitCount;
	public int     m_iEquipInitCount		{ get { return __iEquipInitCount.val; } set { __iEquipInitCount.val = value; } }
	private BCryptInt     __iEquipInitGold;
	public int     m_iEquipInitGold		{ get { return __iEquipInitGold.val; } set { __iEquipInitGold.val = value; } }
	private BCryptInt     __iEquipInitCash;
	public int     m_iEquipInitCash		{ get { return __iEquipInitCash.val; } set { __iEquipInitCash.val = value; } }

#endregion


#region Constructor
		/// <summary>
		/// Builds the rod from one JSON object whose keys are t1, t2 and so on, not field names.
		/// The data's column order therefore decides which value lands in which property.
		/// </summary>
		public ItemRodData(Json.Value value)
	{
		// The wrappers are created before any property is assigned, because every setter writes
		// through the wrapper's val. Moving an assignment above its wrapper's creation would write
		// into a wrapper that does not exist yet.
		__iNO = new BCryptInt(true);
		__strID = new BCryptString(true);
		__iLevel = new BCryptInt(true);
		__fTension = new BCryptFloat(true);
		__fLength = new BCryptFloat(true);
		__iShopOrder = new BCryptInt(true);
		__iDisplayOrder = new BCryptInt(true);
		__strModel = new BCryptString(true);
		__strIcon = new BCryptString(true);
		__iBuyGold = new BCryptInt(true);
		__iSellGold = new BCryptInt(true);
		__iBuyCash = new BCryptInt(true);
		__iGrade = new BCryptInt(true);
		__fDamage = new BCryptFloat(true);
		__iRepairGoldPrice = new BCryptInt(true);
		__iMaxDuration = new BCryptInt(true);
		__bRepairable = new BCryptBool(true);
		__iUpgradeGoldPrice = new BCryptInt(true);
		__iUpgradeCashPrice = new BCryptInt(true);
		__bConnectGacha = new BCryptBool(true);
		__iOpenLevel = new BCryptInt(true);
		__bEquipInit = new BCryptBool(true);
		__iEquipInitCount = new BCryptInt(true);
		__iEquipInitGold = new BCryptInt(true);
		__iEquipInitCash = new BCryptInt(true);

			// Keys map in order: t1 is the number, t2 the ID, and so on up to t21, the open level.
			// Inserting a column in the source data shifts every later property by one.
			m_iNO = value["t1"].asInt();
		m_strID = value["t2"].asString();
		m_iLevel = value["t3"].asInt();
		m_fTension = value["t4"].asFloat();
		m_fLength = value["t5"].asFloat();
		m_iShopOrder = value["t6"].asInt();
		m_iDisplayOrder = value["t7"].asInt();
		m_strModel = value["t8"].asString();
		m_strIcon = value["t9"].asString();
		m_iBuyGold = value["t10"].asInt();
		m_iSellGold = value["t11"].asInt();
		m_iBuyCash = value["t12"].asInt();
		m_iGrade = value["t13"].asInt();
		m_fDamage = value["t14"].asFloat();
		m_iRepairGoldPrice = value["t15"].asInt();
		m_iMaxDuration = value["t16"].asInt();
		m_bRepairable = value["t17"].asBool();
		m_iUpgradeGoldPrice = value["t18"].asInt();
		m_iUpgradeCashPrice = value["t19"].asInt();
		m_bConnectGacha = value["t20"].asBool();
		// Key t21 is the last one read. The four equip-init properties are not assigned here, so
		// they keep the value their wrapper was created with until other code sets them.
		m_iOpenLevel = value["t21"].asInt();
	}
#endregion

}
