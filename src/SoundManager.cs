/*
 * Loads and plays background music and UI sound effects from asset bundles in the streaming-assets
 * Sound folder. The Instance getter creates a host GameObject on first use, and Awake parents it
 * under PreStart's transform, so PreStart.Instance must already exist. LoadSound starts two
 * coroutines. One loads the BGM clip and attaches a looping AudioSource only once the clip
 * arrives. The other fills m_arrAudioClipUI from one bundle in the order of m_arrStrUISound, and
 * PlayUISound indexes that array by UI_SOUND value. CheckSoundLoaded polls for completion, and
 * every loaded clip is tracked so OnDestroy can destroy it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

public class SoundManager : MonoBehaviour
{
    //--------------------------------------------------------------------
    public delegate void DelegateAudioClip(AudioClip audioclip);
    /// <summary>
    /// Receives whether the UI sound bundle loaded.
    /// </summary>
    public delegate void DelegateAudioClipReault(bool bResult);  

	private static SoundManager instance = null; 
    private static AudioSource m_AudioBGM;
    /// <summary>
    /// Every clip loaded from a bundle is tracked here so ClearAudio can destroy it.
    /// </summary>
    private static List<AudioClip> m_listAudio_WWW = new List<AudioClip>();

    //--------------------------------------------------------------------
    private readonly static string[] m_arrStrUISound = 
    { 
        "together_button01", "together_button02", "together_button03", "ui_renurt",
        "together_go_fishintog", "together_popup", "together_slide", "together_success",
        "shop_inbuy", "shop_insell", "conduct_reel_1", "d_ui_into_1", "d_ui_into_2", "d_ui_into_3",
        "d_ui_move", "d_conduct_popup02", "c_cointo_effect", "c_conduct_cointo_up", "c_conduct_menu_1", "c_conduct_menu_2",
        "consequence_return_record", "c_conduct_consequence_firework", "reminder", "tinkleoff", "d_ui_move"
		, "gift_box_03_1","gift_box_03_2","gift_box_03_3","random_attribute"
    };

    //--------------------------------------------------------------------
    private static AudioClip[] m_arrAudioClipUI;
    /// <summary>
    /// One shared source plays every UI one-shot, so the SFX volume applies to all of them.
    /// </summary>
    private static AudioSource m_AudioSourceUI;

	public static SoundManager Instance 
	{
		get
		{
			// Unity's overloaded null check treats a destroyed component as missing, so a
			// destroyed instance is replaced by a new host object.
			if (!instance)
			{
				GameObject go = new GameObject("SoundForUI");
				instance = go.AddComponent<SoundManager>();
			}
			return instance;
		}
	}
	
	private Transform mTm;
	///////////////////////////////////////////////////////

	private void Awake()
	{
		// Overwrites the static reference, so the component added by the getter registers itself
		// here as well.
		instance = this;
		this.transform.parent = PreStart.Instance.transform;
		mTm = this.transform;		
	}

    //--------------------------------------------------------------------
    private void _LoadingAudio(string strPathFilename, DelegateAudioClip func)
    {
        // Coroutines run on this component and stop if its GameObject is destroyed.
        StartCoroutine(LoadingAudio(strPathFilename, func));
    }

    //--------------------------------------------------------------------
    private void _LoadingAudio_Effect(string[] strPathFilename, AudioClip[] auClipEffects, DelegateAudioClipReault func)
    {
        StartCoroutine(LoadingAudio_Effect(strPathFilename, auClipEffects, func));
    }

    //--------------------------------------------------------------------
    public void ChangeVolumeBGM(int nVol)
    {
        // Volume is given in percent and scaled to 0–1; for example, 75 becomes 0.75. Before the
        // BGM source exists the call is ignored, which is why PlayBGM applies the stored setting
        // again.
        float fVol = (nVol * 0.01f);
        if (m_AudioBGM != null)
        {
            m_AudioBGM.volume = fVol;
        }
    }
    
    //--------------------------------------------------------------------
    public void ChangeVolumeSFX(int nVol)
    {
        float fVol = (nVol * 0.01f);
        if (m_AudioSourceUI != null)
        {
            m_AudioSourceUI.volume = fVol;
        }
    }

    //--------------------------------------------------------------------
    private void ClearAudio()
    {
        foreach (AudioClip clip in m_listAudio_WWW)
        {
            // Passing true allows destroying asset objects, which bundle-loaded clips are.
            DestroyImmediate(clip, true);
        }
        m_listAudio_WWW.Clear();
    }

    //--------------------------------------------------------------------
	public void LoadSound()
	{
		// Each call adds new AudioSource components, so this is meant to run once.
		InitBGM();
		InitUISound();
	}

    //--------------------------------------------------------------------
    public bool CheckSoundLoaded()
    {
        // Stays false until the BGM source exists and every UI slot holds a clip. A name missing
        // from the bundle leaves its slot null, so the check then never passes.
        bool bResult = true;
        if (m_AudioBGM == null)
        {
            bResult = false;
        }
        else
        {
            for (int i = 0; i < m_arrAudioClipUI.Length; ++i)
            {
                if (m_arrAudioClipUI[i] == null)
                {
                    bResult = false;
                    break;
                }
            }
        }
        return bResult;
    }

    //--------------------------------------------------------------------
    private void InitBGM()
    {
        // On a failed load the callback gets null and no BGM source is created, so PlayBGM,
        // StopBGM and ChangeVolumeBGM do nothing.
        _LoadingAudio("BackGround_Main", (AudioClip audioclip) =>
        {
            if (audioclip != null)
            {
                m_AudioBGM = gameObject.AddComponent<AudioSource>();
                m_AudioBGM.clip = audioclip;
                m_AudioBGM.loop = true;
                m_AudioBGM.playOnAwake = false;
                m_AudioBGM.priority = 0;
            }
        });
    }

    //--------------------------------------------------------------------
    private void InitUISound()
    {
        // The array is sized to the name list so that slot i always holds the clip named at index
        // i.
        m_AudioSourceUI = gameObject.AddComponent<AudioSource>();

        int nCount = m_arrStrUISound.Length;
        m_arrAudioClipUI = new AudioClip[nCount];

        _LoadingAudio_Effect(m_arrStrUISound, m_arrAudioClipUI, (bool bResult) =>
        {
            m_AudioSourceUI.playOnAwake = false;
        });
    }

    //--------------------------------------------------------------------
    private IEnumerator LoadingAudio(string strPathFilename, DelegateAudioClip func)
    {
        // Waits one frame before starting the download.
        yield return null;
        bool bSaveLocal = false;
        string strLocal = "";
        string strLocalPath = "";

        // The bundle file shares its name with the clip asset inside it, so one name builds both
        // the URL and the asset lookup.
        string strResName = TSinglePath.PathURL + Application.streamingAssetsPath + "/Sound/" + strPathFilename + ".unity3d";
        WWW web = new WWW(strResName);
        while (!web.isDone)
        {
            yield return null;
        }

        if (web.error == null)
        {
            AssetBundle bundle = web.assetBundle;

            UnityEngine.Object objLoad = bundle.Load(strPathFilename, typeof(AudioClip));
            m_listAudio_WWW.Add(objLoad as AudioClip);

            // The clip is tracked and handed over before the bundle is unloaded. Unloading with
            // false keeps already-loaded clips alive.
            func(objLoad as AudioClip);
            bundle.Unload(false);
            if (bSaveLocal)
            {
                if (!System.IO.Directory.Exists(strLocalPath))
                {
                    System.IO.Directory.CreateDirectory(strLocalPath);
                }
                System.IO.File.WriteAllBytes(strLocal, web.bytes);
            }
            // Ends here on success so that the null callback below runs only on failure.
            yield break;
        }
        else if (DebugSwitch.bOn)
        {
            Debug.LogError("FILE NOT FOUND, " + strResName);
        }

        // Failure still calls back, with null, so the caller is never left waiting.
        func(null);
    }

    //--------------------------------------------------------------------
    private IEnumerator LoadingAudio_Effect(string[] strPathFilename, AudioClip[] auClipEffects, DelegateAudioClipReault func)
    {
        yield return null;

        string url = TSinglePath.PathURL + Application.streamingAssetsPath + "/Sound/UIAct_Sound.unity3d";
        WWW www = new WWW(url);

        while (!www.isDone)
        {
            yield return null;
        }

        // Unlike the BGM loader, this treats an empty error string as success too, and it logs
        // failures regardless of DebugSwitch.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("加载UI音效出错. 请确认路径:" + url + ".错误信息:" + www.error);
            func(false);
            yield break;
        }

        AssetBundle bundle = www.assetBundle;
        // Slots are filled by position. A name absent from the bundle leaves that slot null.
        for (int i = 0; i < strPathFilename.Length; ++i)
        {
            UnityEngine.Object objLoad = bundle.Load(strPathFilename[i], typeof(AudioClip));

            AudioClip audioClip = objLoad as AudioClip;
            m_listAudio_WWW.Add(audioClip);
            auClipEffects[i] = audioClip;
        }
        bundle.Unload(false);

        func(true);
    }

    //--------------------------------------------------------------------
    void OnDestroy()
    {
        ClearAudio();
    }

    //--------------------------------------------------------------------
    public void PlayBGM()
    {
        // Skips when already playing, so repeated calls do not restart the track. The stored
        // volume is applied before playback starts.
        if (m_AudioBGM != null && !m_AudioBGM.isPlaying)
        {
            OptionInfo.ChangeVolumeBGMState();
            m_AudioBGM.Play();
        }
    }

    //--------------------------------------------------------------------
    public void PlayUISound(UI_SOUND eSound)
    {
        // The enum value is used directly as the array index, so UI_SOUND must list its members in
        // the same order as m_arrStrUISound.
        if ((int)eSound < (int)UI_SOUND.UI_SOUND_MAX && m_AudioSourceUI != null)
        {
            int i = (int)eSound;
            m_AudioSourceUI.PlayOneShot(m_arrAudioClipUI[i]);
        }
    }
	
	void Start ()
	{
	}

    //--------------------------------------------------------------------
    public void StopBGM()
    {
        if (m_AudioBGM != null)
        {
            // Stopping rewinds the clip, so the next PlayBGM starts the track from the beginning.
            m_AudioBGM.Stop();
        }
    }
}
