/*
 * The player's settings: language, music and sound on/off and volume (0..100), vibration, and the
 * tilt control (not kept: the lesson turns it off). The Change* calls set a value and put it into effect on the sound of the menus
 * (SoundManager; the fishing scene's SoundObject reads the values itself). The settings are kept
 * in PlayerPrefs: LoadOptionData reads them (and puts them into effect when asked), SaveOptionData
 * writes them. Until loaded they are the game's defaults (language China_Hans, all on, full volume).
 */
using UnityEngine;

public class OptionInfo
{
    const string KEY_LANGUAGE = "Option_Language";
    const string KEY_BGM = "Option_BGM";
    const string KEY_SFX = "Option_SFX";
    const string KEY_VOLUME_BGM = "Option_VolumeBGM";
    const string KEY_VOLUME_SFX = "Option_VolumeSFX";
    const string KEY_VIB = "Option_Vib";

    public static LANGUAGE_OPTION eLanguage = LANGUAGE_OPTION.China_Hans;
    public static bool m_bBGM = true;
    public static bool m_bSFX = true;
    public static int nVolumeBGM = 100;
    public static int nVolumeSFX = 100;
    public static bool bDeviceVib = true;
    public static bool bDeviceAccel = true;

    static bool m_bLoad = false;

    public static void LoadOptionData(bool bApply)
    {
        eLanguage = (LANGUAGE_OPTION)PlayerPrefs.GetInt(KEY_LANGUAGE, (int)eLanguage);
        m_bBGM = PlayerPrefs.GetInt(KEY_BGM, m_bBGM ? 1 : 0) == 1;
        m_bSFX = PlayerPrefs.GetInt(KEY_SFX, m_bSFX ? 1 : 0) == 1;
        nVolumeBGM = PlayerPrefs.GetInt(KEY_VOLUME_BGM, nVolumeBGM);
        nVolumeSFX = PlayerPrefs.GetInt(KEY_VOLUME_SFX, nVolumeSFX);
        bDeviceVib = PlayerPrefs.GetInt(KEY_VIB, bDeviceVib ? 1 : 0) == 1;
        m_bLoad = true;

        if (bApply)
        {
            ChangeVolumeBGMState();
            ChangeVolumeSFXState(m_bSFX);
        }
    }

    /// <summary>
    /// Writes the settings, once they have been loaded (so the defaults never overwrite them).
    /// </summary>
    public static void SaveOptionData()
    {
        if (!m_bLoad)
        {
            return;
        }
        PlayerPrefs.SetInt(KEY_LANGUAGE, (int)eLanguage);
        PlayerPrefs.SetInt(KEY_BGM, m_bBGM ? 1 : 0);
        PlayerPrefs.SetInt(KEY_SFX, m_bSFX ? 1 : 0);
        PlayerPrefs.SetInt(KEY_VOLUME_BGM, nVolumeBGM);
        PlayerPrefs.SetInt(KEY_VOLUME_SFX, nVolumeSFX);
        PlayerPrefs.SetInt(KEY_VIB, bDeviceVib ? 1 : 0);
    }

    /// <summary>
    /// Puts the music switch into effect: the music plays at its volume, or silent.
    /// </summary>
    public static void ChangeVolumeBGMState()
    {
        SoundManager.Instance.ChangeVolumeBGM(m_bBGM ? nVolumeBGM : 0);
    }

    public static void ChangeVolumeBGMState(bool bOn)
    {
        m_bBGM = bOn;
        ChangeVolumeBGMState();
    }

    public static void ChangeVolumeSFXState(bool bOn)
    {
        m_bSFX = bOn;
        SoundManager.Instance.ChangeVolumeSFX(m_bSFX ? nVolumeSFX : 0);
    }

    public static void ChangeVolumeBGM(int nVolume)
    {
        nVolumeBGM = nVolume;
        ChangeVolumeBGMState();
    }

    public static void ChangeVolumeSFX(int nVolume)
    {
        nVolumeSFX = nVolume;
        ChangeVolumeSFXState(m_bSFX);
    }

    public static void ChangeDeviceVib(bool bOn)
    {
        bDeviceVib = bOn;
    }

    public static void ChangeDeviceAccel(bool bOn)
    {
        bDeviceAccel = bOn;
    }
}
