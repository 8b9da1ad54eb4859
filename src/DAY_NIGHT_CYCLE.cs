/*
 * Day and night phases: even values start a phase, odd values are the running phase, and Max is
 * 12, the phase count.
 */
using UnityEngine;

public enum DAY_NIGHT_CYCLE
{
	Invalid = -1,	
	
	StartDayTime = 0,
	DayTime = 1,
	StartDayToSunset = 2,
	DayToSunset = 3,
 	StartSunsetTime = 4,
	SunsetTime = 5,
	StartSunsetToNight = 6,
	SunsetToNight = 7,
 	StartNightTime = 8,
	NightTime = 9,
	StartNightToNextDay = 10,
	NightToNextDay = 11,	
	
	Max = 12,	
}
