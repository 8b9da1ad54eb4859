/// <summary>
/// Pause and exit dialog outcomes, each with Confirm at 0 and Cancel at 1.
/// </summary>
public enum BaiduPauseStates
{
	Confirm = 0,
	Cancel,
}

public enum BaiduExitStates
{
	Confirm = 0,
	Cancel,
}
