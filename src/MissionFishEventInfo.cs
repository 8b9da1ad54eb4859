/*
 * Holds one static Enable flag, false until other code sets it.
 */
using UnityEngine;

public class MissionFishEventInfo
{
public static bool	Enable	;

}
