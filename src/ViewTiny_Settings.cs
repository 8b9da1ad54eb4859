/*
 * Settings popup that binds two sound on/off toggles, two volume sliders and a vibration switch to
 * the static OptionInfo values. Awake wires all the widget callbacks once. Show copies the stored
 * OptionInfo values into the widgets, then a coroutine waits two frames before sliding the panel
 * in and turning on the toggle click sound. Each setter updates its widget first and writes
 * OptionInfo only when the value differs; when UISceneManager.IsInGame it also tells the in-game
 * sound object. Slider positions 0–1 map to integer volumes 0–100.
 */
using System;
using System.Collections;
using UnityEngine;

public class ViewTiny_Settings : IView_Tiny
{
	private enum ToggleType
	{
		EffectType,
		SoundType,
		ViberType,
		SensorType
	}

	public ViewTiny_Settings()
	{
	}

	public static ViewTiny_Settings Instance
	{
		get
		{
			return IView_Tiny.InstantiateIt("ViewTiny_Settings") as ViewTiny_Settings;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		this.bDestroyOnClose = true;
		this.m_togBGMSound.group = 0;
		this.m_togEffectSound.group = 0;
		// OnSliderVolChanged compares the truncated integer volume with OptionInfo, so a slider
		// value loaded from OptionInfo in Show changes nothing.
		EventDelegate.Add(this.m_SliderBGMSound.onChange, () => this.OnSliderVolChanged(this.m_SliderBGMSound.value, ViewTiny_Settings.ToggleType.SoundType));
		this.m_SliderBGMSound.onDragFinished = delegate()
		{
			SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
			DataEyeSDK.Instance.OnEvent("系统设置", "调整背景音");
		};
		EventDelegate.Add(this.m_SliderEffectSound.onChange, () => this.OnSliderVolChanged(this.m_SliderEffectSound.value, ViewTiny_Settings.ToggleType.EffectType));
		this.m_SliderEffectSound.onDragFinished = delegate()
		{
			SoundManager.Instance.PlayUISound(UI_SOUND.BtnPress);
			DataEyeSDK.Instance.OnEvent("系统设置", "调整效果音");
		};
		// Tagged with analytics events so each on/off choice is recorded separately.
		EventDelegate.Add(this.m_togBGMSound.onChange, delegate()
		{
			// m_bCheckSound stays false while Show loads stored values, so the confirm sound plays
			// only for changes made after the panel has come in.
			if (this.m_bCheckSound)
				SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
			bool value = this.m_togBGMSound.value;
			this._SetBGMSound(value);
			if (value)
				DataEyeSDK.Instance.OnEvent("系统设置", "打开背景音");
			else
				DataEyeSDK.Instance.OnEvent("系统设置", "关闭背景音");
		});
		EventDelegate.Add(this.m_togEffectSound.onChange, delegate()
		{
			if (this.m_bCheckSound)
				SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
			bool value = this.m_togEffectSound.value;
			this._SetEffSound(value);
			if (value)
				DataEyeSDK.Instance.OnEvent("系统设置", "打开效果音");
			else
				DataEyeSDK.Instance.OnEvent("系统设置", "关闭效果音");
		});
		// Default until Show loads OptionInfo.bDeviceVib through _SetViber.
		this.m_bVierOn = true;
		this.m_clickViber.onClick = delegate(GameObject a)
		{
			// Locks input for 0.2 s so a quick double tap cannot flip the switch twice; the new
			// state is the negation of m_bVierOn.
			ViewMask.Instance.LockSecond(0.2f);
			SoundManager.Instance.PlayUISound(UI_SOUND.BtnNotYet);
			this._SetViber(!this.m_bVierOn);
			if (this.m_bVierOn)
				DataEyeSDK.Instance.OnEvent("系统设置", "打开震动");
			else
				DataEyeSDK.Instance.OnEvent("系统设置", "关闭震动");
		};
		EventDelegate.Add(this.m_btnClose.onClick, delegate()
		{
			this._Close();
		});
		EventDelegate.Add(this.m_btnYes.onClick, delegate()
		{
			this._Close();
		});
	}

	public void Show()
	{
		// Cached here and used by every setter when in game, so those setters depend on Show
		// having run first.
		this.m_InGameProc = Singleton<InGameProc>.Instance;
		this.m_bCheckSound = false;
		this._SetBGMSound(OptionInfo.m_bBGM);
		this._SetEffSound(OptionInfo.m_bSFX);
		this._SetViber(OptionInfo.bDeviceVib);
		this._SetSliderVal(this.m_SliderBGMSound, OptionInfo.nVolumeBGM);
		this._SetSliderVal(this.m_SliderEffectSound, OptionInfo.nVolumeSFX);
		this.mGo.SetActive(true);
		PreStart.GoCoroutine(this._Show());
	}

	private IEnumerator _Show()
	{
		// Two frames pass before In(0.3f), and the click sound is enabled only afterwards.
		yield return null;
		yield return null;
		base.In(0.3f);
		this.m_bCheckSound = true;
		yield break;
	}

	private void _Close()
	{
		SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
		base.Out();
	}

	private void _SetBGMSound(bool bValue)
	{
		this.m_togBGMSound.value = bValue;
		// Writing only on a real change lets Show re-apply stored values without touching
		// OptionInfo; in game, BGM changes also restart the ambient sound.
		if (bValue != OptionInfo.m_bBGM)
		{
			OptionInfo.ChangeVolumeBGMState(bValue);
			if (UISceneManager.IsInGame)
			{
				this.m_InGameProc.PlayAmbientSound();
				this.m_InGameProc.m_SoundObject.ChangeBGMState();
			}
		}
	}

	private void _SetEffSound(bool bValue)
	{
		this.m_togEffectSound.value = bValue;
		if (bValue != OptionInfo.m_bSFX)
		{
			OptionInfo.ChangeVolumeSFXState(bValue);
			if (UISceneManager.IsInGame)
			{
				this.m_InGameProc.m_SoundObject.ChangeSFXState();
			}
		}
	}

	private void _SetViber(bool bValue)
	{
		this._SetViberBtn(bValue);
		if (bValue != OptionInfo.bDeviceVib)
		{
			OptionInfo.ChangeDeviceVib(bValue);
		}
	}

	private void OnSliderVolChanged(float fValue, ViewTiny_Settings.ToggleType eType)
	{
		// Truncates rather than rounds: a slider value of 0.457 gives (int)45.7 = 45, which is
		// passed on only if it differs from the stored volume. Types other than EffectType and
		// SoundType are ignored.
		if (eType != ViewTiny_Settings.ToggleType.EffectType)
		{
			if (eType == ViewTiny_Settings.ToggleType.SoundType)
			{
				int iVolume = (int)(fValue * 100f);
				if (iVolume != OptionInfo.nVolumeBGM)
				{
					this.ChangeVolumeBGM(iVolume);
				}
			}
		}
		else
		{
			int iVolume = (int)(fValue * 100f);
			if (iVolume != OptionInfo.nVolumeSFX)
			{
				this.ChangeVolumeSFX(iVolume);
			}
		}
	}

	private void _SetSliderVal(UISlider tog, int nVal)
	{
		// Inverse of the slider mapping: a stored volume of 75 sets the slider to 0.75.
		tog.value = (float)nVal / 100f;
	}

	private void _SetViberBtn(bool isOn)
	{
		// Stores the displayed state that the click handler negates; the marker sits at x = -76
		// when on and x = +76 when off.
		this.m_bVierOn = isOn;
		if (isOn)
		{
			this.m_tmSprViberDir.localPosition = new Vector3(-76f, 0f);
		}
		else
		{
			this.m_tmSprViberDir.localPosition = new Vector3(76f, 0f);
		}
	}

	private void ChangeVolumeBGM(int nVolume)
	{
		OptionInfo.ChangeVolumeBGM(nVolume);
		if (UISceneManager.IsInGame)
		{
			this.m_InGameProc.m_SoundObject.ChangeVolumeBGM();
		}
	}

	private void ChangeVolumeSFX(int nVolume)
	{
		OptionInfo.ChangeVolumeSFX(nVolume);
		if (UISceneManager.IsInGame)
		{
			this.m_InGameProc.m_SoundObject.ChangeVolumeSFX();
		}
	}

	private InGameProc m_InGameProc;

	public Action ActHide;

	public UIButton m_btnClose;

	public UIButton m_btnYes;

	public UIToggle m_togBGMSound;

	public UISlider m_SliderBGMSound;

	public UIToggle m_togEffectSound;

	public UISlider m_SliderEffectSound;

	public OnclickEnhance m_clickViber;

	public Transform m_tmSprViberDir;

	/// <summary>
	/// Mirrors the vibration state currently shown, which is not always the value saved in
	/// OptionInfo.
	/// </summary>
	private bool m_bVierOn;

	/// <summary>
	/// Gate for the toggle confirm sound; it is false during Show's loading and true once the panel
	/// has come in.
	/// </summary>
	private bool m_bCheckSound;
}
