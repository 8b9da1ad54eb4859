/// <summary>
/// Payment SDK kinds; nil is zero, and max comes after every other member.
/// </summary>
public enum PaySDKType_WithFile
{
	nil,
	cm,
	mm,
	union,
	telcom,
	all,
	qihoo,
	oppo,
	baidu,
	uc,
	mi,
	test,
	max
}
