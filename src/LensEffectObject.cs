/*
 * Fades a white lens sprite in over the screen, choosing a day or a night sprite from the current
 * day-night state. Outside code sets the state through SetLensEffState, and Update then calls the
 * matching per-state method. The start step picks and shows one sprite at zero alpha, the effect
 * step raises its alpha to one, and the end step hides it. m_bNight, set at start, tells the later
 * steps which sprite they work on.
 */
using UnityEngine;

public class LensEffectObject : MonoBehaviour 
{
	private bool					m_bNight;

	private UpdateLensEffFunc[]		m_delUpdateLensEffFunc;

	private LENS_EFF_STATE			m_eLensEffState;

	private float					m_fAlpha;

	public UISprite					m_spriteLensEff;
	public UISprite					m_spriteLensEffNight;

	

	
	/// <summary>
	/// Hides both sprites and leaves the state negative, so nothing is drawn or dispatched until a
	/// state is set from outside.
	/// </summary>
	private void Init()
	{		
		Vector2	v2BGSize			= Vector2.zero;;

		m_fAlpha				= 0.0f;
		m_eLensEffState	= LENS_EFF_STATE.Invalid;

        float fScreenWidth  = (float)m_spriteLensEff.width;
        float fScreenHeight = (float)m_spriteLensEff.height;
		float fDestOffsetY	= v2BGSize.y / (float)m_spriteLensEff.height;

		m_spriteLensEff.gameObject.SetActive(false);
		m_spriteLensEffNight.gameObject.SetActive(false);
	}

	
	public void SetLensEffState(LENS_EFF_STATE eState)
	{
		m_eLensEffState = eState;
	}

	void Start()
	{
		Init();
		m_eLensEffState		= LENS_EFF_STATE.Invalid;

		// Update indexes this array with the state's integer value, so the entry order must match
		// LENS_EFF_STATE's values.
		m_delUpdateLensEffFunc = new UpdateLensEffFunc[] 
		{
			new UpdateLensEffFunc(UpdateIdle),
			new UpdateLensEffFunc(UpdateStartLensEffect),
			new UpdateLensEffFunc(UpdateLensEffect),
			new UpdateLensEffFunc(UpdateEndLensEffect),
		};			
	}

	void Update() 
	{
		// A negative state value skips dispatch entirely.
		if ((int)m_eLensEffState < 0)
			return;

		m_delUpdateLensEffFunc[(int)m_eLensEffState]();
	}	

	void UpdateEndLensEffect()
	{
		if(m_bNight == true)
			m_spriteLensEffNight.gameObject.SetActive(false);
		else
			m_spriteLensEff.gameObject.SetActive(false);

		SetLensEffState(LENS_EFF_STATE.Idle);
	}

	void UpdateIdle()
	{

	}

	void UpdateLensEffect()
	{					
		// Alpha rises seven units per second, a fade of about 0.14 s. At 60 fps each frame adds
		// about 0.117, so alpha passes 1 on the ninth frame, is clamped, and the state returns to
		// idle with the sprite still visible.
		m_fAlpha += Time.deltaTime * 7.0f;

		if(m_fAlpha > 1.0f)
		{			
			m_fAlpha = 1.0f;			
			SetLensEffState(LENS_EFF_STATE.Idle);			
		}

		Color color = Color.white;
		color.a = m_fAlpha;

		if(m_bNight == true)
			m_spriteLensEffNight.color = color;
		else
			m_spriteLensEff.color = color;
	}

	void UpdateStartLensEffect()
	{	
		// Any day-night state not listed here leaves m_bNight as it was from the previous run.
		switch(Singleton<InGameProc>.Instance.m_DayNightCycle.GetDayNightState())
		{
			case DAY_NIGHT_CYCLE.StartDayToSunset:
			case DAY_NIGHT_CYCLE.DayToSunset:
			case DAY_NIGHT_CYCLE.StartSunsetTime:
			case DAY_NIGHT_CYCLE.SunsetTime:
			case DAY_NIGHT_CYCLE.StartDayTime:
			case DAY_NIGHT_CYCLE.DayTime:			
				m_bNight = false;
				break;
			case DAY_NIGHT_CYCLE.StartSunsetToNight:
			case DAY_NIGHT_CYCLE.SunsetToNight:
			case DAY_NIGHT_CYCLE.StartNightTime:
			case DAY_NIGHT_CYCLE.NightTime:
			case DAY_NIGHT_CYCLE.StartNightToNextDay:
			case DAY_NIGHT_CYCLE.NightToNextDay:
				m_bNight = true;
				break;
		}					

		m_fAlpha = 0.0f;
		Color colorEnd = Color.white;
		colorEnd.a = 0.0f;

		if(m_bNight == true)
		{			
			m_spriteLensEff.gameObject.SetActive(false);
			m_spriteLensEff.color = colorEnd;

			m_spriteLensEffNight.gameObject.SetActive(true);
			m_spriteLensEffNight.color = colorEnd;
		}
		else
		{
			m_spriteLensEff.gameObject.SetActive(true);
			m_spriteLensEff.color = colorEnd;

			m_spriteLensEffNight.gameObject.SetActive(false);
			m_spriteLensEffNight.color = colorEnd;
		}

		SetLensEffState(LENS_EFF_STATE.LensEffect);
	}	
}
