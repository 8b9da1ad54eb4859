/// <summary>
/// Show states and tap events for the equipment UI; events are delivered through
/// DelegateEquipEvent.
/// </summary>
public enum EQUIP_UI_STATE
{
	Nil = 0,
	In = 1,
	Out = 2,
	InActive = 3,
	HideAfterDismiss = 4,
}

public enum EQUIP_UI_EVENT
{
	TapShop = 0,
	TapKeys,
	TapLure,
	TapLine,
	TapRod,
	TapReel,
	TapBooster1,
	TapBooster2,
	TapBooster3,	
	
}

public delegate void DelegateEquipEvent( EQUIP_UI_EVENT evt );
