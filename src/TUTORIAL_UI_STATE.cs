/// <summary>
/// Tutorial screen states, numbered from zero in declaration order; Max comes last, so its value
/// equals the count of states before it.
/// </summary>
public enum TUTORIAL_UI_STATE
{
	Idle,
	Reset,
	Start,
	CastingComplete,
	Casting,
	HitGage,
	Reeling,
	ReelingOK,
	EnterShop,
	SelectItem,
	ItemDetail,
	ItemPopup,
	CloseShop,
	PauseFighting,
	Fighting,
	PerfectCasting,
	TensionWarning,
	DirJump,
	DirJumpOK,
	StunGage,
	InputStun,
	StunOK,
	Boost,
	BoostOK,
	ShowReelButton,
	HideReelButton,
	SafeTension,
	ShowBlackScreen,
	HideBlackScreen,
	Max
}
