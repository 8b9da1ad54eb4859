/*
 * The main menu's procedure, which LogoProc changes to once the logo is done. Nothing enters the
 * logo's procedure (the main menu's screens are run by UISceneManager), so it has nothing to run.
 */
public sealed class MainMenuProc : FSMState<SceneProcedure>
{
}
