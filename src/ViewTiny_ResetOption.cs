/*
 * Empty class with only a parameterless constructor and no state.
 */
using UnityEngine;

public class ViewTiny_ResetOption
{
	public ViewTiny_ResetOption()
	{
	}
}
