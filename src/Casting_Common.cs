
// FishingCasting 상태 
public enum CASTING_STATE
{
	/// <summary>
	/// Nil is -1, so a default CASTING_STATE value is Init.
	/// </summary>
	Nil = -1,
	
	Init = 0,
	Ready,
	Show,
	Hide,
	Pause,
	Resume,
	Casting,
}

public enum CASTING_RESUME_STATE
{
	Nil = -1,

	ResumeShow = 0,
	ResumeCasting,
}


public enum BigFishAddition{Miss=0, Great, Perfect, Retry}
/// <summary>
/// Values are implicit from 0, so inserting a member renumbers every later state.
/// </summary>
public enum FISHING_STATE
{
	Init = 0,
	FirstReady,
	TutReady,
	Ready,
	Casting,
	TutWaiting,
	Waiting,
	Loading,
	Hooking,
	TutBraking,
	Braking,
	TutFighting,
	Fighting,
	TutLanding,
	Landing,
	PostLanding,
	LineBreaking,
	LineBreakingNoti,
	LooseTension,
	Retry,
	BigFishLanding,
	NamedPreLineBreaking,
}

/// <summary>
/// Shares Great, Perfect and Retry at 1 to 3 with BigFishAddition, but 0 is Normal here and Miss
/// there.
/// </summary>
public enum CASTING_SUCCESS_STATE
{
	Normal = 0,
	Great,
	Perfect,
	Retry,
}
