/*
 * Selectors for the bag and shop UI; BagTogType and BagViewItemType order their categories
 * differently, so their values don't match.
 */
using UnityEngine;

public enum BottomBarType{ Main = 0, WorldMap }
public enum BagTogType{ HIT=0, ROD, REEL, LURE, LINE, ETC, ALL }
public enum BagViewItemType
{
	All = 0,
	Rod,
	Reel,
	Lure,
	Line,
	Etc,
	Chest
}
public enum BagViewType
{
	Nil = 0,
	Bag,
	Shop
}
public enum BuyType
{
	Energy = 0,
	Gold,
	Jewel
}
