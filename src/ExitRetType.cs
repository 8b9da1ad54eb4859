/// <summary>
/// Exit outcomes: success is 0 and cancel is 1.
/// </summary>
public enum ExitRetType
{
	RetSuc = 0,
	RetCancel,
}
