/*
 * Turns an NGUI press release into a click: onClick runs only when the touch's current object is
 * still this GameObject.
 */
using UnityEngine;
public class OnclickEnhance : MonoBehaviour
{
	public VoidDelegate onClick;
	
	public BoolDelegate onPress;
	
	private void ClickEnhance()
	{
		if (onClick != null)
		{
			onClick(base.gameObject);
		}
	}
	
	private void Press(bool isPress)
	{
		if (onPress != null)
		{
			onPress(base.gameObject, isPress);
		}
	}
	
	private void OnPress(bool isPressed)
	{
		// Releasing after dragging off the object raises no click.
		if (!isPressed && UICamera.currentTouch.current == base.gameObject)
		{
			ClickEnhance();
		}
	}
	
	public delegate void BoolDelegate(GameObject go, bool isPress);
	
	public delegate void VoidDelegate(GameObject go);
}
