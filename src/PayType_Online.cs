/// <summary>
/// Online payment provider choices, with nil as zero, the default value.
/// </summary>
public enum PayType_Online
{
	nil,
	qihoo,
	oppo,
	baidu,
	mi
}
