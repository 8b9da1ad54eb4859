/*
 * Pairs a fishing item with its line data; both fields start null.
 */
using UnityEngine;

public class LineItemAndData
{
	public FishingItem item = null;
	public ItemLineData data = null;
	public LineItemAndData()
	{
	}
}
