/*
 * Global static switches: bEnable is on by default, and bDOF, bMotionBlur and bWaterRipple are
 * off.
 */
using UnityEngine;

public class PostEffectType
{ 
	public static bool				bEnable				= true;
	public static bool				bDOF				= false;
	public static bool				bMotionBlur			= false;
	public static bool				bWaterRipple		= false;
}
