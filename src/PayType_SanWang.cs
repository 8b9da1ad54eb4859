/// <summary>
/// Carrier payment provider choices; nil is zero, the default for unset fields.
/// </summary>
public enum PayType_SanWang
{
	nil,
	mm,
	cm,
	union,
	telcom
}
