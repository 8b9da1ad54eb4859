/*
 * Resolves the equipped item UIDs in UserInfo.Data.m_equipment into item table entries through
 * UserInfo.Instance and GameData, then folds them into one EquipAbilityInfo. ResetAbility rebuilds
 * that object and records the UIDs it was built from in lastEquipment. currentAbility compares
 * those UIDs with the live equipment on every read and rebuilds only when one differs. The
 * current* accessors look items up fresh on each call and never touch the cache. All state is
 * static, so every caller shares one cached ability and one set of catch values.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class EquipInfo
{
	public static bool m_bLoseTension;

	/// <summary>
	/// Each catch value lives in a BCryptFloat and is reached only through the matching static
	/// property further down, which reads and writes its val.
	/// </summary>
	private static BCryptFloat __fCurrDrivingDist = new BCryptFloat(true);
	private static BCryptFloat __fCurrTensionGage = new BCryptFloat(true);
	private static BCryptFloat __fCurrTensionRatio = new BCryptFloat(true);
	private static BCryptFloat __fDrivingDist = new BCryptFloat(true);
	private static BCryptFloat __fEfficiencyPower = new BCryptFloat(true);
	private static BCryptFloat __fGearRatio = new BCryptFloat(true);
	private static BCryptFloat __fGearRatioPower = new BCryptFloat(true);
	private static BCryptFloat __fInvGearRatio = new BCryptFloat(true);
	private static BCryptFloat __fInvReelingDist = new BCryptFloat(true);
	private static BCryptFloat __fLoseTensionVal = new BCryptFloat(true);
	private static BCryptFloat __fOverTensionTime = new BCryptFloat(true);
	private static BCryptFloat __fPower = new BCryptFloat(true);
	private static BCryptFloat __fReelingDist = new BCryptFloat(true);
	private static BCryptFloat __fSetPower = new BCryptFloat(true);
	private static BCryptFloat __fSetToFishPower = new BCryptFloat(true);
	private static BCryptFloat __fTensionQuantity = new BCryptFloat(true);
	private static BCryptFloat __fToFishPower = new BCryptFloat(true);
	private static BCryptFloat __fTotalLineLength = new BCryptFloat(true);

	/// <summary>
	/// Cache pair: lastEquipAbility holds the result of the last rebuild and lastEquipment holds
	/// the UIDs it came from. Before the first ResetAbility, lastEquipAbility is an empty
	/// EquipAbilityInfo.
	/// </summary>
	private static EquipAbilityInfo lastEquipAbility = new EquipAbilityInfo();
	private static FishingEquipment lastEquipment = new FishingEquipment();

	/// <summary>
	/// Returns the cached ability without checking for equipment changes. It can therefore be
	/// stale, or still the initial empty object; currentAbility performs that check first.
	/// </summary>
	public static EquipAbilityInfo GetLastEquipAbility()
	{
		return lastEquipAbility;
	}

	/// <summary>
	/// Looks up each slot and skips any UID the user does not own. Only the parts that resolved are
	/// applied, so a missing rod leaves rod stats unset instead of failing. Rod and reel also pass
	/// their attribute string and upgrade level, defaulting to empty and 0, while lure and line
	/// pass only table data.
	/// </summary>
	public static void ResetAbility()
	{
		ItemRodData itemRodData = null;
		string rodAttr = string.Empty;
		int rodUpgrade = 0;
		ItemReelData itemReelData = null;
		string reelAttr = string.Empty;
		int reelUpgrade = 0;
		ItemBaitData itemLureData = null;
		ItemLineData itemLineData = null;
		// Boosters keep slot order and skip empty or unresolved slots. With slots 1 and 3 filled,
		// the array has two elements and no gap.
		List<ItemEtcData> sodaList = new List<ItemEtcData>();
		FishingEquipment equipment = UserInfo.Data.m_equipment;
		if (UserInfo.Instance.IsExists(equipment.m_nRodUID))
		{
			FishingItem item = UserInfo.Instance.GetItem(equipment.m_nRodUID);
			itemRodData = GameData.GetItemRod(item.m_strItemID);
			rodAttr = item.m_strAttr;
			rodUpgrade = item.m_iUpgrade;
		}
		else if (DebugSwitch.bOn)
		{
			Debug.LogError("rod is null" + equipment.m_nRodUID);
		}
		if (UserInfo.Instance.IsExists(equipment.m_nReelUID))
		{
			FishingItem item = UserInfo.Instance.GetItem(equipment.m_nReelUID);
			itemReelData = GameData.GetItemReel(item.m_strItemID);
			reelAttr = item.m_strAttr;
			reelUpgrade = item.m_iUpgrade;
		}
		else if (DebugSwitch.bOn)
		{
			Debug.LogError("reel is null" + equipment.m_nReelUID);
		}
		if (UserInfo.Instance.IsExists(equipment.m_nLureUID))
		{
			itemLureData = GameData.GetItemLure(UserInfo.Instance.GetItem(equipment.m_nLureUID).m_strItemID);
		}
		else if (DebugSwitch.bOn)
		{
			Debug.LogError("lure is null" + equipment.m_nLureUID);
		}
		if (UserInfo.Instance.IsExists(equipment.m_nLineUID))
		{
			itemLineData = GameData.GetItemLine(UserInfo.Instance.GetItem(equipment.m_nLineUID).m_strItemID);
		}
		else if (DebugSwitch.bOn)
		{
			Debug.LogError("line is null" + equipment.m_nLineUID);
		}
		// Booster slots log nothing when absent. They also drop entries whose GameData lookup
		// returns null, while the main slots are null-checked only when applied.
		if (UserInfo.Instance.IsExists(equipment.m_nSodaUID_1))
		{
			ItemEtcData itemEtcData = GameData.GetItemEtc(UserInfo.Instance.GetItem(equipment.m_nSodaUID_1).m_strItemID);
			if (itemEtcData != null)
			{
				sodaList.Add(itemEtcData);
			}
		}
		if (UserInfo.Instance.IsExists(equipment.m_nSodaUID_2))
		{
			ItemEtcData itemEtcData = GameData.GetItemEtc(UserInfo.Instance.GetItem(equipment.m_nSodaUID_2).m_strItemID);
			if (itemEtcData != null)
			{
				sodaList.Add(itemEtcData);
			}
		}
		if (UserInfo.Instance.IsExists(equipment.m_nSodaUID_3))
		{
			ItemEtcData itemEtcData = GameData.GetItemEtc(UserInfo.Instance.GetItem(equipment.m_nSodaUID_3).m_strItemID);
			if (itemEtcData != null)
			{
				sodaList.Add(itemEtcData);
			}
		}
		EquipAbilityInfo equipAbilityInfo = new EquipAbilityInfo();
		if (itemRodData != null)
		{
			equipAbilityInfo.SetRod(itemRodData, rodAttr, rodUpgrade);
		}
		if (itemReelData != null)
		{
			equipAbilityInfo.SetReel(itemReelData, reelAttr, reelUpgrade);
		}
		if (itemLureData != null)
		{
			equipAbilityInfo.SetLure(itemLureData);
		}
		if (itemLineData != null)
		{
			equipAbilityInfo.SetLine(itemLineData);
		}
		// SetBooster is skipped when no booster resolved, so it never receives an empty array.
		if (sodaList.Count > 0)
		{
			equipAbilityInfo.SetBooster(sodaList.ToArray());
		}
		// Set is applied to the cache's own FishingEquipment instance. The new ability replaces
		// the cache only after it is fully built.
		lastEquipment.Set(equipment);
		lastEquipAbility = equipAbilityInfo;
	}

	/// <summary>
	/// Compares all seven slot UIDs against the recorded ones and rebuilds on any difference.
	/// Example: the reel UID changes from 100 to 200, sameEquipment becomes false, ResetAbility
	/// runs and the new object is returned. Only UIDs are compared, so an upgrade or attribute
	/// change on the same item keeps the cached ability until ResetAbility is called directly.
	/// </summary>
	public static EquipAbilityInfo currentAbility
	{
		get
		{
			FishingEquipment equipment = UserInfo.Data.m_equipment;
			bool sameEquipment = true;
			if (lastEquipment.m_nRodUID != equipment.m_nRodUID)
			{
				sameEquipment = false;
			}
			if (lastEquipment.m_nReelUID != equipment.m_nReelUID)
			{
				sameEquipment = false;
			}
			if (lastEquipment.m_nLureUID != equipment.m_nLureUID)
			{
				sameEquipment = false;
			}
			if (lastEquipment.m_nLineUID != equipment.m_nLineUID)
			{
				sameEquipment = false;
			}
			if (lastEquipment.m_nSodaUID_1 != equipment.m_nSodaUID_1)
			{
				sameEquipment = false;
			}
			if (lastEquipment.m_nSodaUID_2 != equipment.m_nSodaUID_2)
			{
				sameEquipment = false;
			}
			if (lastEquipment.m_nSodaUID_3 != equipment.m_nSodaUID_3)
			{
				sameEquipment = false;
			}
			if (!sameEquipment)
			{
				ResetAbility();
			}
			return lastEquipAbility;
		}
	}

	/// <summary>
	/// Builds a fresh array on each read and does not use the cache. A zero UID counts as an empty
	/// slot. A UID whose item or ItemEtcData is missing is dropped without logging. Example: slots
	/// {0, 55, 77} with 77 not in the inventory give a one-element array.
	/// </summary>
	public static ItemEtcData[] currentBoosters
	{
		get
		{
			List<ItemEtcData> list = new List<ItemEtcData>();
			long[] sodaUIDs = new long[]
			{
				UserInfo.Data.m_equipment.m_nSodaUID_1,
				UserInfo.Data.m_equipment.m_nSodaUID_2,
				UserInfo.Data.m_equipment.m_nSodaUID_3
			};
			foreach (long id in sodaUIDs)
			{
				if (id != 0L)
				{
					FishingItem item = UserInfo.Instance.GetItem(id);
					if (item != null)
					{
						ItemEtcData itemEtc = GameData.GetItemEtc(item.m_strItemID);
						if (itemEtc != null)
						{
							list.Add(itemEtc);
						}
					}
				}
			}
			return list.ToArray();
		}
	}

	/// <summary>
	/// Returns null in three cases: no line equipped (UID 0), the UID not found in the inventory,
	/// or no table entry for the item ID. The last two log only when DebugSwitch.bOn is set.
	/// </summary>
	public static ItemLineData currentLine
	{
		get
		{
			if (UserInfo.Data.m_equipment.m_nLineUID != 0L)
			{
				FishingItem item = UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nLineUID);
				if (item == null)
				{
					if (DebugSwitch.bOn)
					{
						Debug.LogWarning("EquipInfo.currentLine fail: item is not exists, item_uid=" + UserInfo.Data.m_equipment.m_nLineUID);
					}
					return null;
				}
				ItemLineData itemLine = GameData.GetItemLine(item.m_strItemID);
			    if (itemLine != null)
			    {
			        return itemLine;
			    }
			    if (DebugSwitch.bOn)
			    {
			        Debug.LogError("EquipInfo.currentLine fail: GameData.GetItemLine is not exists, item_id=" + item.m_strItemID);
			    }
			}
			return null;
		}
	}

	/// <summary>
	/// Applies the same null and logging rules as currentLine to the lure slot.
	/// </summary>
	public static ItemBaitData currentLure
	{
		get
		{
			if (UserInfo.Data.m_equipment.m_nLureUID != 0L)
			{
				FishingItem item = UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nLureUID);
				if (item == null)
				{
					if (DebugSwitch.bOn)
					{
						Debug.LogWarning("EquipInfo.currentLure fail: item is not exists, item_uid=" + UserInfo.Data.m_equipment.m_nLureUID);
					}
					return null;
				}
				ItemBaitData itemLure = GameData.GetItemLure(item.m_strItemID);
			    if (itemLure != null)
			    {
			        return itemLure;
			    }
			    if (DebugSwitch.bOn)
			    {
			        Debug.LogError("EquipInfo.currentLure fail: GameData.GetItemLure is not exists, item_id=" + item.m_strItemID);
			    }
			}
			return null;
		}
	}

	/// <summary>
	/// Applies the same null rules as currentLine to the reel slot, but a missing inventory item is
	/// logged as an error, not a warning.
	/// </summary>
	public static ItemReelData currentReel
	{
		get
		{
			if (UserInfo.Data.m_equipment.m_nReelUID != 0L)
			{
				FishingItem item = UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nReelUID);
				if (item == null)
				{
					if (DebugSwitch.bOn)
					{
						Debug.LogError("EquipInfo.currentReel fail: item is not exists, item_uid=" + UserInfo.Data.m_equipment.m_nReelUID);
					}
					return null;
				}
				ItemReelData itemReel = GameData.GetItemReel(item.m_strItemID);
			    if (itemReel != null)
			    {
			        return itemReel;
			    }
			    if (DebugSwitch.bOn)
			    {
			        Debug.LogError("EquipInfo.currentReel fail: GameData.GetItemReel is not exists, item_uid=" + item.m_strItemID);
			    }
			}
			return null;
		}
	}

	/// <summary>
	/// Returns an empty string when the reel UID is not owned, the same default ResetAbility passes
	/// to SetReel.
	/// </summary>
	public static string currentReelOption
	{
		get
		{
			if (!UserInfo.Instance.IsExists(UserInfo.Data.m_equipment.m_nReelUID))
			{
				return string.Empty;
			}
			return UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nReelUID).m_strAttr;
		}
	}

	/// <summary>
	/// Returns 0 when the reel is not owned, the same default ResetAbility uses.
	/// </summary>
	public static int currentReelUpgrade
	{
		get
		{
			if (!UserInfo.Instance.IsExists(UserInfo.Data.m_equipment.m_nReelUID))
			{
				return 0;
			}
			return UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nReelUID).m_iUpgrade;
		}
	}

	/// <summary>
	/// Applies the same null rules as currentLine, but errors are logged whether or not
	/// DebugSwitch.bOn is set. That includes the case where no rod is equipped (UID 0).
	/// </summary>
	public static ItemRodData currentRod
	{
		get
		{
			if (UserInfo.Data.m_equipment.m_nRodUID != 0L)
			{
				FishingItem item = UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nRodUID);
				if (item == null)
				{
					Debug.LogError("EquipInfo.currentRod fail: item is not exists, item_uid=" + UserInfo.Data.m_equipment.m_nRodUID);
					return null;
				}
				ItemRodData itemRod = GameData.GetItemRod(item.m_strItemID);
			    if (itemRod != null)
			    {
			        return itemRod;
			    }
			    Debug.LogError("EquipInfo.currentRod fail: GameData.GetItemRod is not exists, item_id=" + item.m_strItemID);
			}
			else
			{
				Debug.LogError("UserInfo.Data.m_equipment.m_nRodUID =" + UserInfo.Data.m_equipment.m_nRodUID);
			}
			return null;
		}
	}

	/// <summary>
	/// Returns an empty string when the rod is not owned, matching the rod attribute default in
	/// ResetAbility.
	/// </summary>
	public static string currentRodOption
	{
		get
		{
			if (!UserInfo.Instance.IsExists(UserInfo.Data.m_equipment.m_nRodUID))
			{
				return string.Empty;
			}
			return UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nRodUID).m_strAttr;
		}
	}

	/// <summary>
	/// Returns 0 when the rod is not owned, matching the rod upgrade default in ResetAbility.
	/// </summary>
	public static int currentRodUpgrade
	{
		get
		{
			if (!UserInfo.Instance.IsExists(UserInfo.Data.m_equipment.m_nRodUID))
			{
				return 0;
			}
			return UserInfo.Instance.GetItem(UserInfo.Data.m_equipment.m_nRodUID).m_iUpgrade;
		}
	}

	/// <summary>
	/// Each of these properties forwards straight to its BCryptFloat field. Every read and write of
	/// a catch value therefore goes through the wrapper's val and is shared statically across all
	/// callers.
	/// </summary>
	public static float m_fCurrDrivingDist
	{
		get
		{
			return __fCurrDrivingDist.val;
		}
		set
		{
			__fCurrDrivingDist.val = value;
		}
	}

	public static float m_fCurrTensionGage
	{
		get
		{
			return __fCurrTensionGage.val;
		}
		set
		{
			__fCurrTensionGage.val = value;
		}
	}

	public static float m_fCurrTensionRatio
	{
		get
		{
			return __fCurrTensionRatio.val;
		}
		set
		{
			__fCurrTensionRatio.val = value;
		}
	}

	public static float m_fDrivingDist
	{
		get
		{
			return __fDrivingDist.val;
		}
		set
		{
			__fDrivingDist.val = value;
		}
	}

	public static float m_fEfficiencyPower
	{
		get
		{
			return __fEfficiencyPower.val;
		}
		set
		{
			__fEfficiencyPower.val = value;
		}
	}

	public static float m_fGearRatio
	{
		get
		{
			return __fGearRatio.val;
		}
		set
		{
			__fGearRatio.val = value;
		}
	}

	public static float m_fGearRatioPower
	{
		get
		{
			return __fGearRatioPower.val;
		}
		set
		{
			__fGearRatioPower.val = value;
		}
	}

	public static float m_fInvGearRatio
	{
		get
		{
			return __fInvGearRatio.val;
		}
		set
		{
			__fInvGearRatio.val = value;
		}
	}

	public static float m_fInvReelingDist
	{
		get
		{
			return __fInvReelingDist.val;
		}
		set
		{
			__fInvReelingDist.val = value;
		}
	}

	public static float m_fLoseTensionVal
	{
		get
		{
			return __fLoseTensionVal.val;
		}
		set
		{
			__fLoseTensionVal.val = value;
		}
	}

	public static float m_fOverTensionTime
	{
		get
		{
			return __fOverTensionTime.val;
		}
		set
		{
			__fOverTensionTime.val = value;
		}
	}

	public static float m_fPower
	{
		get
		{
			return __fPower.val;
		}
		set
		{
			__fPower.val = value;
		}
	}

	public static float m_fReelingDist
	{
		get
		{
			return __fReelingDist.val;
		}
		set
		{
			__fReelingDist.val = value;
		}
	}

	public static float m_fSetPower
	{
		get
		{
			return __fSetPower.val;
		}
		set
		{
			__fSetPower.val = value;
		}
	}

	public static float m_fSetToFishPower
	{
		get
		{
			return __fSetToFishPower.val;
		}
		set
		{
			__fSetToFishPower.val = value;
		}
	}

	public static float m_fTensionQuantity
	{
		get
		{
			return __fTensionQuantity.val;
		}
		set
		{
			__fTensionQuantity.val = value;
		}
	}

	public static float m_fToFishPower
	{
		get
		{
			return __fToFishPower.val;
		}
		set
		{
			__fToFishPower.val = value;
		}
	}

	public static float m_fTotalLineLength
	{
		get
		{
			return __fTotalLineLength.val;
		}
		set
		{
			__fTotalLineLength.val = value;
		}
	}

	/// <summary>
	/// These read the equipment record's own fields on every access. Nothing in this class sets
	/// them.
	/// </summary>
	public static string m_strLastLineID
	{
		get
		{
			return UserInfo.Data.m_equipment.m_strLastLineID;
		}
	}

	public static string m_strLastLureID
	{
		get
		{
			return UserInfo.Data.m_equipment.m_strLastLureID;
		}
	}

	public static string m_strLastReelID
	{
		get
		{
			return UserInfo.Data.m_equipment.m_strLastReelID;
		}
	}

	public static string m_strLastRodID
	{
		get
		{
			return UserInfo.Data.m_equipment.m_strLastRodID;
		}
	}

	/// <summary>
	/// Plain public static field starting at 3. Unlike the catch values above, it is not wrapped in
	/// BCryptFloat.
	/// </summary>
	public static float m_fAutoReel = 3f;
}
