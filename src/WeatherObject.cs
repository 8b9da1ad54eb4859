/*
 * The scene's weather: ActiveRain starts or stops the rain (its particles), and while it rains a
 * lightning flash comes now and then (IsLightningFlash, asked by DayNightCycle once a frame).
 */
using UnityEngine;

public class WeatherObject : MonoBehaviour
{
    public ParticleSystem m_particleRain;

    WEATHER_STATE m_eWeatherState = WEATHER_STATE.Sunny;

    public void ActiveRain(bool bActive)
    {
        if (bActive)
        {
            m_eWeatherState = WEATHER_STATE.Raining;
            m_particleRain.Play();
        }
        else
        {
            m_eWeatherState = WEATHER_STATE.Sunny;
            m_particleRain.Stop();
        }
    }

    /// <summary>
    /// While it rains, about one frame in 300 (10 s of 30 frames) brings a flash.
    /// </summary>
    public bool IsLightningFlash()
    {
        return m_eWeatherState == WEATHER_STATE.Raining && Random.Range(0, 300) == 0;
    }
}
