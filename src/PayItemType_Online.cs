/// <summary>
/// Online purchasable item identifiers, implicitly numbered from zero in declaration order.
/// </summary>
public enum PayItemType_Online
{
	cash428,
	cash8,
	cash30,
	cash68,
	cash198,
	f,
	g,
	h,
	j
}
