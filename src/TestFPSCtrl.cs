/*
 * Lets a tester pick the target frame rate from three NGUI toggles; each toggle applies its rate,
 * with a button sound, only when it is switched on.
 */
using UnityEngine;
using System.Collections;

public class TestFPSCtrl : MonoBehaviour {

	public UIToggle _tog30;
	public UIToggle _tog45;
	public UIToggle _tog60;
	/// <summary>
	/// The handlers are attached only after one frame has passed.
	/// </summary>
	IEnumerator Start ()
	{
		yield return null;
		EventDelegate.Add (_tog30.onChange, () =>
		                   {
			if (_tog30.value) Change(1);
		});
		EventDelegate.Add (_tog45.onChange, () =>
		{
			if (_tog45.value) Change(2);
		});
		EventDelegate.Add (_tog60.onChange, () =>
		{
			if (_tog60.value) Change(3);
		});
	}

	void Change (int idx)
	{
		SoundManager.Instance.PlayUISound (UI_SOUND.BtnNotYet);
		if (idx == 1) Application.targetFrameRate = 30;
		else if (idx == 2) Application.targetFrameRate = 45;
		else if (idx == 3) Application.targetFrameRate = 60;
	}
}
