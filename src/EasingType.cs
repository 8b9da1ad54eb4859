/// <summary>
/// Easing curve kinds: step, linear, sine, then polynomial curves of power 2 to 5.
/// </summary>
public enum EasingType
{
	Step,
	Linear,
	Sine,
	Quadratic,
	Cubic,
	Quartic,
	Quintic
}
