/*
 * Scene state that logs on Enter and Exit when debugging is on, and on its first Execute switches
 * the scene procedure to the MainMenuProc singleton.
 */
using UnityEngine;

public sealed class LogoProc : FSMState<SceneProcedure>
{	
	public override void Enter(SceneProcedure SceneProc)
	{
		if (DebugSwitch.bOn == true)
			Debug.Log("LogoProc Enter");	
	}
	
	public override void Execute(SceneProcedure SceneProc)
	{	
		SceneProc.ChangeState(Singleton<MainMenuProc>.Instance);			
	}
	
	public override void Exit(SceneProcedure SceneProc)
	{
		if (DebugSwitch.bOn == true)
			Debug.Log("LogoProc Exit");		
	}
}
