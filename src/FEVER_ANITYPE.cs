/// <summary>
/// Fever animation kinds: none, move, scale, alpha and color, numbered 0 to 4.
/// </summary>
public enum FEVER_ANITYPE
{
	NONE = 0,
	MOVE = 1,
	SCALE = 2,
	ALPHA = 3,
	COLOR = 4,
}
