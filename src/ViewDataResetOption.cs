/*
 * Plain data holder of public fields for an item's prices, icon path, grade, upgrade count, names
 * before and after, an old/new value pair and a rod option string.
 */
using UnityEngine;

public class ViewDataResetOption
{
	public ViewDataResetOption()
	{
	}

	public int CashPrice;

	public int GoldPrice;

	public string IconPath;

	public string ItemDiffName;

	public int ItemDiffNewVal;

	public int ItemDiffOldVal;

	public int ItemGrade;

	public string ItemID;

	public string ItemNameAfter;

	public string ItemNameBefore;

	public int ItemUpgradeCount;

	public string RodOption;
}
