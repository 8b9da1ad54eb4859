/// <summary>
/// Carrier purchase item identifiers, implicitly numbered zero through eight in declaration order.
/// </summary>
public enum PayItemType_SanWang
{
	PAY_ONE,
	PAY_FOUR,
	PAY_EIGHT,
	PAY_FIFTEEN,
	PAY_TWENTEEN,
	PAY_THIRDTY,
	PAY_GIFT_TEN,
	PAY_GIFT_TWENTEEN_LEVEL1,
	PAY_GIFT_TWENTEEN_LEVEL16
}
