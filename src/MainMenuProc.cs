/*
 * The main menu's procedure, which LogoProc changes to once the logo is done. The main menu's
 * screens are run by UISceneManager, so it has nothing to run each frame: like LogoProc it only
 * reports entering and leaving.
 */
using UnityEngine;

public sealed class MainMenuProc : FSMState<SceneProcedure>
{
    public override void Enter(SceneProcedure SceneProc)
    {
        if (DebugSwitch.bOn == true)
            Debug.Log("MainMenuProc Enter");
    }

    public override void Exit(SceneProcedure SceneProc)
    {
        if (DebugSwitch.bOn == true)
            Debug.Log("MainMenuProc Exit");
    }
}
