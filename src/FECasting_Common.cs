/// <summary>
/// Fish info panel states and fireworks states; fireworks put Invalid at -1, after the listed
/// stages.
/// </summary>
public enum FISHINFO_STATE
{
	Nil = 0,
	In,
	Out,
	Down,
}


public enum FIREWORKS_STATE
{
	Idle = 0,
	Start,
	Play,
	Stop,
	
	Invalid = -1
}
