/*
 * Pairs a fishing item with its bait data; both fields start null.
 */
using UnityEngine;

public class LureItemAndData
{
	public FishingItem item = null;
	public ItemBaitData data = null;
	public LureItemAndData()
	{
	}
}
