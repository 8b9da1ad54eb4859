/*
 * Input state of the fishing scene: while bInputLock is set (a dialog or a tutorial step holds
 * the screen) the fishing controls take no input.
 */
public class InGameData
{
    public static bool bInputLock = false;
}
