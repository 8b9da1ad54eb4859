/*
 * Loop states and on-screen message ids for the fish fight.
 */
using UnityEngine;

public enum FIGHTING_LOOPSTATE
{
	Nil = -1,
	
	Fighting1StepCycle = 0,
	Fighting2StepCycle,
	Fighting3StepCycle,
	/// <summary>
	/// Set to 8 even though it is declared early; the groggy entries after it take 3 to 7, so
	/// declaration order is not numeric order.
	/// </summary>
	RunAwayCycle = 8,
	GroggyCycle = 3,
	TempGroggyCycle,
	StunCycle, 
	JerkingFail1Cycle,
	JerkingFail2Cycle,
	DirectionalJumpCycle = 9, 
}

public enum FIGHTING_MSG
{
	None = -1,
	OverTensionGage = 0,
	Jerking,
	ReelingCombo01,	
	ReelingCombo02,	
	ReelingCombo03,	
	ReelingCombo04,	
	ReelingCombo05,	
	LongRun,		
	LongRun2,		
	LongRun3,		
	LongRun4,		
	GrabOK,		
	JustMissedOne,
	Groggy,
	RotatationCombo,//360도회전
	TurnOverHPPotion,//체력뒤집기
	
	/// <summary>
	/// Equals 16, the number of messages before it.
	/// </summary>
	MSG_MAX,
}
