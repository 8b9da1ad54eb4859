/*
 * Relays NGUI's OnClick message to onClick, passing this GameObject, when a handler is set.
 */
using UnityEngine;
public class OnclickOriginal : MonoBehaviour
{
	public VoidDelegate onClick;
	
	private void OnClick()
	{
		if (onClick != null)
		{
			onClick(base.gameObject);
		}
	}
	
	public delegate void VoidDelegate(GameObject go);
}
