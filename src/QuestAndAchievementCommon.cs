/*
 * Fixed text keys in two groups: kinds of quests and achievements, and the actions that count
 * toward them; the abstract class holds only constants, read through the type name, and cannot be
 * instantiated directly.
 */
using UnityEngine;

public abstract class QuestAndAchievementCommon {
	#region type of quest

	/// <summary>
	/// Because these are const fields, each value is copied into the code that uses it at compile
	/// time, so a changed value applies only where that code is rebuilt.
	/// </summary>
	public const string QuestType_Fish = "fishing";

	public const string QuestType_FishSize = "fishsize";
	public const string QuestType_Aquarium = "aquarium";
	public const string QuestType_Gold = "gold";
	public const string QuestType_Box = "box";

	/// <summary>
	/// The constant named Item holds "equip", not "item".
	/// </summary>
	public const string QuestType_Item = "equip";
	public const string QuestType_Dragging = "dragging";
	public const string QuestType_MeterInside = "rangein";
	public const string QuestType_MeterOutside = "rangeout";
	public const string QuestType_RareUp = "rareup";
	public const string QuestType_RareDown = "raredown";
	public const string QuestType_SecOver = "timeup";
	public const string QuestType_SecUnder = "timedown";
	public const string QuestType_Skills = "skills";

	public const string QuestType_Combo = "combo";

	public const string QuestType_Stun = "stun";

	#endregion


	#region

	/// <summary>
	/// Condition keys form a separate group; QuestCondition_Equip holds "equipit", which is
	/// distinct from QuestType_Item's "equip".
	/// </summary>
	public const string QuestCondition_Buy = "buyit";
	public const string QuestCondition_Equip = "equipit";
	public const string QuestCondition_Upgrade = "upgradeit";
	public const string QuestCondition_Catch = "capture";
	public const string QuestCondition_Collect = "getin";
	public const string QuestCondition_Add = "putin";
	public const string QuestCondition_Extension = "extensionit";
	public const string QuestCondition_BoxCashKey = "boxjewel";
	public const string QuestCondition_BoxGoldKey = "boxgold";
	public const string QuestCondition_BoxlKey = "boxkey";
	public const string QuestCondition_InvSuccess = "inversesuccess";
	public const string QuestCondition_Success = "success";
	#endregion


}
