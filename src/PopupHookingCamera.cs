/*
 * The hooking close-up popup of the fishing scene. PopupPriorityManager keeps a queue of them
 * and holds their close delegate.
 */
public class PopupHookingCamera
{
    public delegate void DelegateHide();
}
