/// <summary>
/// Payment, exit and music outcomes: 0 means success or yes, and negatives mean the other results.
/// </summary>
public enum CmPaymentResultStates
{
	Succeed =  0,
	Failed	= -1,
	Cancel	= -2,
	Exception	= -3
}

public enum CmExitStates
{
	Confirm = 0,
	Cancel = -1,
}

public enum CmMusicStates
{
	YES = 0,
	NO = -1,
}
