/*
 * Loads and plays a scene's background loops and sound effects from asset bundles in the streaming
 * assets Sound folder. Init must run first. It frees clips from any earlier load, loads the
 * ambient clips, applies the BGM volume, loads the effect clips into m_auClipEffect, applies the
 * SFX volume, and then reports the effect result to the caller. Each loop or stoppable sound gets
 * its own AudioSource on a new GameObject parented under this object, while short effects share
 * one source through PlayOneShot. Play calls check the OptionInfo on/off flags, and the volume
 * methods scale the OptionInfo percentages to Unity's 0 to 1 range.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// One component owns all of a scene's audio, and every source it creates becomes its child in the
/// hierarchy.
/// </summary>
public class SoundObject : MonoBehaviour {
	/// <summary>
	/// Effect clips for the current scene. Each clip sits at the position of its name in the loaded
	/// name list, and play calls reach it by casting the scene's effect enum to int.
	/// </summary>
	private AudioClip[] m_auClipEffect = null;	

	/// <summary>
	/// Background loops: the ambient clip is loaded for both supported scenes, while the fighting
	/// and boss-fighting clips are loaded only for InGame.
	/// </summary>
	private AudioClip m_auClipAmbient = null;
	private AudioClip m_auClipFighting = null;
	private AudioClip m_auClipBossFighting = null;

	/// <summary>
	/// Shared source for one-shot effects; its volume is what the default branch of
	/// SetEffectSoundVolumn changes, so it affects every one-shot at once.
	/// </summary>
	private AudioSource m_auSourceEffect = null;
	private AudioSource m_auSourceAmbient = null;
	private AudioSource m_auSourceFighting = null;
	private AudioSource m_auSourceBossFighting = null;

	private AudioClip m_auClipReelReleasing = null;
	private AudioClip m_auClipReeling = null;
	private AudioClip m_auClipSplash = null;
	private AudioClip m_auClipStruggling = null;
	private AudioClip m_auClipCount = null;
	private AudioClip m_auClipBigNum = null;
	private AudioClip m_auClipTensionWarning = null;
	private AudioClip m_auClipRouletteSpin = null;

	/// <summary>
	/// Dedicated sources for effects that loop or must be stopped or checked with isPlaying.
	/// InitIndividualInGameEffectSound creates all of them, and InitIndividualIntroEffectSound
	/// creates only the Reeling one.
	/// </summary>
	private AudioSource m_auSourceReelReleasing = null;
	private AudioSource m_auSourceReeling = null;
	private AudioSource m_auSourceSplash = null;
	private AudioSource m_auSourceStruggling = null;
	private AudioSource m_auSourceCount = null;
	private AudioSource m_auSourceBigNum = null;
	private AudioSource m_auSourceTensionWarning = null;
	private AudioSource m_auSourceRouletteSpin = null;
	
	private static readonly string[] m_strIntroAmbientSound = new string[] {
		"amb_sea_01"
	};
	
	private static readonly string[] m_strIntroEffectSound = new string[] {
		"07_play_reel_01",
		"Intro_impact",
		"play_casting_01",
		"play_casting_01_01",
		"play_casting_02",
		"play_Fish_fight",
		"play_fish_jump01_01",
		"play_fishing_rod01"
	};
	
	/// <summary>
	/// Ambient bundle per world map page, indexed by WorldMapData.nSelMapPage after negatives are
	/// clamped to 0; all five entries name the same bundle.
	/// </summary>
	private static readonly string[] m_strInGameAmbientSound = new string[] {
		"BGSea",
		"BGSea",
		"BGSea",
		"BGSea",
		"BGSea"
	};

	/// <summary>
	/// In-game effect names loaded from the GameEffect bundle. Each name's position becomes its
	/// index in m_auClipEffect, which play calls reach by INGAME_EFFECT_SOUND value, so reordering
	/// entries changes which sound plays. Only the first 51 names are loaded.
	/// </summary>
	public static readonly string[] m_strGameEffect = new string[] {
		"a_conduct_energy_employ",
		"a_conduct_gauge_choice_1",
		"a_conduct_gauge_choice_2",
		"a_conduct_strike_1",
		"a_conduct_strike_2",
		"a_conduct_lose",
		"a_conduct_god",
		"a_conduct_perfect",
		"a_conduct_slash",
		"a_conduct_warning",
		"finish_fish_1",
		"finish_fish_2",

		"b_conduct_count",
		"03_play_gauge_01",
		"b_finish_fish_touch",
		
		"c_conduct_big_num",
		"c_conduct_escape",
		"c_conduct_excellent_1",
		"c_conduct_excellent_2",
		"c_conduct_excellent_3",
		"c_conduct_excellent_4",
		"c_conduct_excellent_4",
		"c_conduct_reel_1",
		
		"c_conduct_finish_mark",
		"c_conduct_finish_new_fish",
		
		"conduct_casting_1",
		"conduct_casting_1_1",
		"conduct_casting_2",
		"conduc_Fish_fight",
		"conduct_fish_jump01_1",
		"conduct_fish_jump01_3",
		"conduct_fish_jump04",
		"conduct_fish_zoom_in",
		"conduct_fishing_gut_snaps",

		"conduct_fishing_rod01",
		"conduct_fishing_rod02",
		"conduct_reel_2",
		
		"conduct_snatch",
		"conduct_thunder_1",

		"finish_renutr_record",

		"finish_fish",
		"finish_fish_aquarium",
		"finish_fish_big",

		"finish_fish_landing",
		"finish_score_check",
		"result_fish_landing_named",

		"text_consequence_1",
		"text_consequence_03",

		"roulette_spin",
		"light_effect",
		"Fishing_FEVER",
		"AfterHook"
	};
	
	
	/// <summary>
	/// Aquarium ambient bundle names; InitAmbientSound loads only the first entry.
	/// </summary>
	private static readonly string[] m_strAquaAmbientSound = new string[] {
		"BG_AquaWater",
		"none"
	};
	
	/// <summary>
	/// Aquarium effects loaded from the AquaEff bundle; the order sets the m_auClipEffect index
	/// reached through AQUA_EFFECT_SOUND.
	/// </summary>
	private static readonly string[] m_strAquaEffectSound = new string[] {
		"d_Aquarium_handle",
		"b_Aquarium_move",
		"c_conduct_finish_sign",
		"Aquarium_fishing"
	};
	
	private static readonly string[] m_strGachaEffectSound = new string[] {
		"03_gift_box_turn",
		"03_gift_box_01",
		"03_gift_box_02",
		"03_gift_box_03"
	};

	/// <summary>
	/// Callback shapes: one receives a loaded clip, or null when the load failed, and the other
	/// receives a success flag.
	/// </summary>
	public delegate void DelegateAudioClip( AudioClip audioclip );
	public delegate void DelegateAudioClipReault( bool bResult );

	/// <summary>
	/// Rebuilds the audio for a scene. func runs once, after both loading stages, with the effect
	/// stage's result. The ambient callback ignores its own flag, so a failed ambient load does not
	/// stop the effect loading.
	/// </summary>
	public void Init( SCENE_PROC eSceneProc, DelegateAudioClipReault func )
	{
		// Destroys the clips from an earlier Init so that repeated scene loads do not keep the old
		// clips in memory.
		ClearAudio();

		InitAmbientSound( eSceneProc, (bool bResult) => {
			// Volume is applied here because the ambient and fighting sources exist only once the
			// ambient loading has finished.
			ChangeVolumeBGM();
			InitEffectSound( eSceneProc, (bool bEffectResult) => {
				// Applied after the effect load so that the dedicated sources created in its
				// callback receive the SFX volume.
				ChangeVolumeSFX();
				func( bEffectResult );
			} );
		} );		
	}

	/// <summary>
	/// Destroys every clip recorded by the loaders and empties the list.
	/// </summary>
	private void ClearAudio()
	{
		foreach( AudioClip aClip in m_listAudio_WWW )
		{
			DestroyImmediate( aClip, false );
		}

		m_listAudio_WWW.Clear();
	}

	/// <summary>
	/// Every clip loaded from a bundle is added here so ClearAudio can release it. The bundles are
	/// unloaded right after loading with Unload(false), which keeps the loaded clips alive.
	/// </summary>
	List<AudioClip> m_listAudio_WWW = new List<AudioClip>();

	/// <summary>
	/// Runs LoadingAudio as a coroutine on this component, so the load stops if this GameObject is
	/// deactivated or destroyed.
	/// </summary>
	private void _LoadingAudio( string strPathFilename, DelegateAudioClip func )
	{
		StartCoroutine( LoadingAudio( strPathFilename, func ) );
	}

	private void _LoadingAudio_Effect( List<string> strPathFilename, AudioClip[] auClipEffects, DelegateAudioClipReault func )
	{
		StartCoroutine( LoadingAudio_Effect( strPathFilename, auClipEffects, func ) );
	}

	private void _LoadingAudio_Effect2( List<string> strPathFilename, AudioClip[] auClipEffects, string strbundleName, DelegateAudioClipReault func )
	{
		StartCoroutine( LoadingAudio_Effect2( strPathFilename, auClipEffects, strbundleName, func ) );
	}

	/// <summary>
	/// Loads one clip from the bundle of the same name, because the bundle file and the asset
	/// inside it share strPathFilename. For BGSea the URL is TSinglePath.PathURL, then the
	/// streaming assets path, then /Sound/BGSea.unity3d.
	/// </summary>
	IEnumerator LoadingAudio( string strPathFilename, DelegateAudioClip func )
	{
		// Waits one frame so the load begins after the calling method has returned.
		yield return null;
		
		bool bSaveLocal = false;
		string strLocal = string.Empty;
		string strLocalPath = string.Empty;

		string strResName = TSinglePath.PathURL + Application.streamingAssetsPath + "/Sound/" + strPathFilename + ".unity3d";

		WWW web = new WWW(strResName);

		// Polls once per frame until the download completes.
		while( !web.isDone )
		{
			yield return null;
		}

		if(string.IsNullOrEmpty( web.error ))
		{
			AssetBundle ab_bundle = web.assetBundle;		
			UnityEngine.Object objLoad = ab_bundle.Load( strPathFilename, typeof( AudioClip ) );

			m_listAudio_WWW.Add( objLoad as AudioClip );

			// The callback runs before the bundle is unloaded; Unload(false) leaves the returned
			// clip usable.
			func( objLoad as AudioClip );

			ab_bundle.Unload(false);

			if ( bSaveLocal )
			{
				if ( !Directory.Exists( strLocalPath ) )
				{
					Directory.CreateDirectory( strLocalPath );
				}
				File.WriteAllBytes( strLocal, web.bytes);
			}

		}
		else
		{
			Debug.LogError( "Load Fail Once" );

			// A failure is passed on as a null clip, which each InitAmbientSound callback checks.
			func( null );
		}
	}

	/// <summary>
	/// Loads each name in strPathFilename from its own bundle into the same index of auClipEffects,
	/// stopping at the first error. func receives false if any load failed and true otherwise,
	/// which includes an empty list.
	/// </summary>
	IEnumerator LoadingAudio_Effect( List<string> strPathFilename, AudioClip[] auClipEffects, DelegateAudioClipReault func )
	{
		yield return null;
		
		int nIndex = 0;

		bool bSuccess = true;

		while ( nIndex < strPathFilename.Count )
		{
			bool bSaveLocal = false;
			string strLocal = string.Empty;
			string strLocalPath = string.Empty;
			
			string strResName = TSinglePath.PathURL + Application.streamingAssetsPath + "/Sound/" + strPathFilename[ nIndex ] + ".unity3d";
			
			WWW web = new WWW( strResName );

			if( web.error == null )
			{
				AssetBundle ab_bundle = web.assetBundle;		
				UnityEngine.Object objLoad = ab_bundle.Load( strPathFilename[ nIndex ], typeof( AudioClip ) );

				m_listAudio_WWW.Add( objLoad as AudioClip );
			
				auClipEffects[ nIndex ] = objLoad as AudioClip;
			
				ab_bundle.Unload( false );

				// The index advances only on success; on an error the loop breaks and leaves the
				// later slots unchanged.
				nIndex++;
			
				yield return null;
			
				if ( bSaveLocal )
				{
					if ( !Directory.Exists( strLocalPath ) )
					{
						Directory.CreateDirectory( strLocalPath );
					}
					File.WriteAllBytes( strLocal, web.bytes );
				}
			}
			else
			{
				bSuccess = false;
				
				break;
			}
		}	

		func( bSuccess );
	}

	/// <summary>
	/// Loads every named clip from the single bundle strBundleName into the matching index of
	/// auClipEffects, so that array must be at least as long as the list. A name missing from the
	/// bundle leaves a null entry rather than a failure; func receives false only when the bundle
	/// download errors.
	/// </summary>
	IEnumerator LoadingAudio_Effect2( List<string> strPathFilename, AudioClip[] auClipEffects, string strBundleName, DelegateAudioClipReault func )
	{
		bool bSuccess = true;

		bool bSaveLocal = false;
		string strLocal = string.Empty;
		string strLocalPath = string.Empty;
			
		string strResName = TSinglePath.PathURL + Application.streamingAssetsPath + "/Sound/" + strBundleName + ".unity3d";
			
		WWW web = new WWW( strResName );

		while( !web.isDone )
		{
			yield return null;
		}

		if(string.IsNullOrEmpty( web.error ))
		{
			AssetBundle ab_bundle = web.assetBundle;
		
			int nIndex = 0;

			while ( nIndex < strPathFilename.Count )
			{		
				UnityEngine.Object objLoad = ab_bundle.Load( strPathFilename[ nIndex ], typeof( AudioClip ) );

				m_listAudio_WWW.Add( objLoad as AudioClip );
				
				auClipEffects[ nIndex ] = objLoad as AudioClip;
				nIndex++;
			}

			ab_bundle.Unload( false );
							
			if ( bSaveLocal )
			{
				if ( !Directory.Exists( strLocalPath ) )
				{
					Directory.CreateDirectory( strLocalPath );
				}
				File.WriteAllBytes( strLocal, web.bytes );
			}

		}
		else
		{
			bSuccess = false;
		}

		func( bSuccess );
	}
	
	/// <summary>
	/// Loads the background clips for the scene and reports through func. For InGame the chain
	/// loads the ambient clip for the selected map page, then the fighting loop, then the boss
	/// loop, and the ambient source is created only after all three succeed. A failed fighting load
	/// still reports true, with no boss loop and no ambient source. The aquarium loads one ambient
	/// clip, and any other scene reports false at once.
	/// </summary>
	void InitAmbientSound( SCENE_PROC eSceneProc, DelegateAudioClipReault func )
	{
		switch( eSceneProc )
		{
		case SCENE_PROC.InGame:
			int nWorldMapPage = WorldMapData.nSelMapPage;
					
			// Negative pages are clamped to 0, so page -1 uses the first entry.
			if( nWorldMapPage < 0 ) nWorldMapPage = 0;

			_LoadingAudio( m_strInGameAmbientSound[ nWorldMapPage ], (AudioClip audioclip) => {

				if( audioclip != null )
				{
					m_auClipAmbient = audioclip;
					
					// The fighting source is created before its clip loads, so it exists even if
					// that load fails.
					m_auSourceFighting = new GameObject("FightingSound").AddComponent<AudioSource>();
					SetParent(m_auSourceFighting.transform);
					
					_LoadingAudio( "BackGround_Fish", (AudioClip audioclipFighting) => {
						if( audioclipFighting != null )
						{
							m_auClipFighting = audioclipFighting;
							
							m_auSourceFighting.clip = m_auClipFighting;
							m_auSourceFighting.loop = true;
							m_auSourceFighting.playOnAwake = false;
							
							m_auSourceBossFighting = new GameObject("BossFightingSound").AddComponent<AudioSource>();
							SetParent(m_auSourceBossFighting.transform);
							
							_LoadingAudio( "BackGround_Boss", (AudioClip audioclipBoss) => {
								if( audioclipBoss != null ) 
								{
									m_auClipBossFighting = audioclipBoss;
									
									m_auSourceBossFighting.clip = m_auClipBossFighting;
									m_auSourceBossFighting.loop = true;
									m_auSourceBossFighting.playOnAwake = false;

									// Created last, so PlayAmbientSound does nothing until the
									// whole chain has succeeded.
									CreateAmbientSound( true );

									func( true );
								}
								else
								{
									func( false );
								}
							} );
						}
						else
						{
							func( true );
						}
					} );
				}
				else
				{
					func( false );
				}
			} );
			
			break;
			
		case SCENE_PROC.iQuarium:
			
			_LoadingAudio( m_strAquaAmbientSound[ 0 ], (AudioClip audioclip) => {
				if( audioclip != null )
				{
					m_auClipAmbient = audioclip;

					CreateAmbientSound( true );

					func( true );
				}
				else
				{
					func( false );
				}
			} );

			break;
			
		default:
			
			func( false );
			
			break;
		}
	}

	/// <summary>
	/// Wraps m_auClipAmbient in a new source, so that field must be set first. The source is not
	/// started here; PlayAmbientSound starts it.
	/// </summary>
	void CreateAmbientSound( bool bLoop )
	{
		m_auSourceAmbient = new GameObject("AmbientSound").AddComponent<AudioSource>();
		m_auSourceAmbient.clip = m_auClipAmbient;
		m_auSourceAmbient.loop = bLoop;
		m_auSourceAmbient.playOnAwake = false;
		SetParent(m_auSourceAmbient.transform);
	}
	
	/// <summary>
	/// Builds the effect name list for the scene, creates the shared effect source and a clip array
	/// of the same length, then loads all the names from one bundle. InGame takes the first 51
	/// names of m_strGameEffect from GameEffect, and the aquarium takes all four aqua names from
	/// AquaEff. Once loading finishes, func receives true whatever the load result was; any other
	/// scene loads no effects and receives false at once.
	/// </summary>
	void InitEffectSound( SCENE_PROC eSceneProc, DelegateAudioClipReault func )
	{
		List< string > strEffectSound = new List< string >();

		string strEffectPath = string.Empty;

		int nEffectSoundCount = 0;

		bool bCreateEffectSound = true;

		switch( eSceneProc )
		{
		case SCENE_PROC.InGame:
			strEffectPath = "GameEffect";

			nEffectSoundCount = 51;

			for( int i = 0 ; i < nEffectSoundCount ; ++i )
			{
				strEffectSound.Add( m_strGameEffect[ i ] );
			}

			break;

		case SCENE_PROC.iQuarium:

			strEffectPath = "AquaEff";

			nEffectSoundCount = 4;

			for( int i = 0 ; i < nEffectSoundCount ; ++i )
			{
				strEffectSound.Add( m_strAquaEffectSound[ i ] );
			}

			break;

		default:
			bCreateEffectSound = false;
			break;
		}

		if( bCreateEffectSound )
		{
			m_auSourceEffect =  new GameObject("EffectSound").AddComponent<AudioSource>();
			SetParent( m_auSourceEffect.transform );
			
			m_auClipEffect = new AudioClip[ nEffectSoundCount ];

			_LoadingAudio_Effect2( strEffectSound, m_auClipEffect, strEffectPath, ( bool bResult ) => {
				// The dedicated sources are built inside this callback because they take their
				// clips from m_auClipEffect, which is filled only now.
				switch( eSceneProc )
				{
				case SCENE_PROC.InGame:
					InitIndividualInGameEffectSound();
					break;
					
				case SCENE_PROC.Intro:
					InitIndividualIntroEffectSound();
					break;
				}

				func( true );
			} );
		}
		else
		{
			func( false );
		}
	}
	
	/// <summary>
	/// Makes a looping Reeling source from the first effect clip.
	/// </summary>
	void InitIndividualIntroEffectSound()
	{
		m_auSourceReeling = new GameObject("ReelingSound").AddComponent<AudioSource>();
		m_auSourceReeling.clip = m_auClipEffect[ 0 ];
		m_auSourceReeling.loop = true;
		m_auSourceReeling.playOnAwake = false;
		SetParent(m_auSourceReeling.transform);

		Debug.Log( "Create a Reeling Sound" );		
	}
	
	/// <summary>
	/// Gives each effect that loops or is stopped by name its own source, taking the clip from
	/// m_auClipEffect at the enum's index. Reeling, splash, count, big number and roulette loop;
	/// reel releasing, struggling and tension warning play once. It runs before func in
	/// InitEffectSound, so the following ChangeVolumeSFX reaches these sources.
	/// </summary>
	void InitIndividualInGameEffectSound()
	{
		m_auSourceReelReleasing = new GameObject("ReelReleasingSound").AddComponent<AudioSource>();
		m_auSourceReelReleasing.clip = m_auClipEffect[ (int)INGAME_EFFECT_SOUND.ReelReleasing ];
		m_auSourceReelReleasing.loop = false;
		m_auSourceReelReleasing.playOnAwake = false;
		
		m_auSourceReeling = new GameObject("ReelingSound").AddComponent<AudioSource>();
		m_auSourceReeling.clip = m_auClipEffect[ (int)INGAME_EFFECT_SOUND.Reeling ];
		m_auSourceReeling.loop = true;
		m_auSourceReeling.playOnAwake = false;
		
		m_auSourceSplash = new GameObject("SplashSound").AddComponent<AudioSource>();
		m_auSourceSplash.clip = m_auClipEffect[ (int)INGAME_EFFECT_SOUND.FishSplash ];
		m_auSourceSplash.loop = true;
		m_auSourceSplash.playOnAwake = false;
		
		m_auSourceStruggling = new GameObject("StrugglingSound").AddComponent<AudioSource>();
		m_auSourceStruggling.clip = m_auClipEffect[ (int)INGAME_EFFECT_SOUND.FishStruggling ];
		m_auSourceStruggling.loop = false;
		m_auSourceStruggling.playOnAwake = false;
		
		m_auSourceCount = new GameObject("CountSound").AddComponent<AudioSource>();
		m_auSourceCount.clip = m_auClipEffect[ (int)INGAME_EFFECT_SOUND.CountLength ];
		m_auSourceCount.loop = true;
		m_auSourceCount.playOnAwake = false;
		
		m_auSourceBigNum = new GameObject("BigNumber").AddComponent<AudioSource>();
		m_auSourceBigNum.clip = m_auClipEffect[ (int)INGAME_EFFECT_SOUND.BigNumber ];
		m_auSourceBigNum.loop = true;
		m_auSourceBigNum.playOnAwake = false;
		
		m_auSourceTensionWarning = new GameObject("TensionWarning").AddComponent<AudioSource>();
		m_auSourceTensionWarning.clip = m_auClipEffect[ (int)INGAME_EFFECT_SOUND.TensionWarning ];
		m_auSourceTensionWarning.loop = false;
		m_auSourceTensionWarning.playOnAwake = false;
		
		m_auSourceRouletteSpin = new GameObject("RouletteSpin").AddComponent<AudioSource>();
		m_auSourceRouletteSpin.clip = m_auClipEffect[ (int)INGAME_EFFECT_SOUND.RouletteSpin ];
		m_auSourceRouletteSpin.loop = true;
		m_auSourceRouletteSpin.playOnAwake = false;
		
		
		// Parents all the dedicated sources under this object in one call.
		SetParent(m_auSourceReelReleasing.transform, 
			m_auSourceReeling.transform, 
			m_auSourceSplash.transform, 
			m_auSourceStruggling.transform, 
			m_auSourceStruggling.transform, 
			m_auSourceStruggling.transform, 
			m_auSourceCount.transform, 
			m_auSourceBigNum.transform,
			m_auSourceTensionWarning.transform,
			m_auSourceRouletteSpin.transform);
	}

	/// <summary>
	/// Applies the BGM on/off flag. On restores the saved volume; off mutes the ambient and
	/// fighting (normal and boss) sources without stopping them.
	/// </summary>
	public void ChangeBGMState()
	{
		if ( OptionInfo.m_bBGM )
		{
			ChangeVolumeBGM();
		}
		else
		{
			float fVolume = 0.0f;

			if ( m_auSourceAmbient )
				m_auSourceAmbient.volume = fVolume;
			
			if ( m_auSourceFighting )
				m_auSourceFighting.volume = fVolume;

			if ( m_auSourceBossFighting )
				m_auSourceBossFighting.volume = fVolume;
		}
	}

	/// <summary>
	/// Maps the percentage setting to Unity volume; for example, nVolumeBGM 75 gives 0.75.
	/// </summary>
	public void ChangeVolumeBGM()
	{
		float fVolume = OptionInfo.nVolumeBGM * 0.01f;

		if ( m_auSourceAmbient )
			m_auSourceAmbient.volume = fVolume;
		
		if ( m_auSourceFighting )
			m_auSourceFighting.volume = fVolume;

		if ( m_auSourceBossFighting )
			m_auSourceBossFighting.volume = fVolume;
	}

	/// <summary>
	/// Stores the flag in OptionInfo. Turning it on reapplies the volume; turning it off changes no
	/// volume here, but later play calls return early.
	/// </summary>
	public void SetSFXState( bool bOn )
	{
		OptionInfo.m_bSFX = bOn;

		if ( OptionInfo.m_bSFX )
		{
			ChangeVolumeSFX();
		}
	}

	/// <summary>
	/// Muting leaves the sources playing at zero volume; turning SFX on restores the OptionInfo
	/// volume.
	/// </summary>
	public void ChangeSFXState()
	{
		if ( OptionInfo.m_bSFX )
		{
			ChangeVolumeSFX();
		}
		else
		{
			float fVolume = 0.0f;

			if ( m_auSourceReelReleasing )
				m_auSourceReelReleasing.volume = fVolume;
			
			if ( m_auSourceReeling )
				m_auSourceReeling.volume = fVolume;
			
			if ( m_auSourceSplash )
				m_auSourceSplash.volume = fVolume;
			
			if ( m_auSourceStruggling )
				m_auSourceStruggling.volume = fVolume;
			
			if ( m_auSourceCount )
				m_auSourceCount.volume = fVolume;
			
			if ( m_auSourceBigNum )
				m_auSourceBigNum.volume = fVolume;
			
			if ( m_auSourceEffect )
				m_auSourceEffect.volume = fVolume;
			
			if ( m_auSourceTensionWarning )
				m_auSourceTensionWarning.volume = fVolume;

			if ( m_auSourceRouletteSpin )
				m_auSourceRouletteSpin.volume = fVolume;
		}
	}

	/// <summary>
	/// Uses the same percentage scaling as BGM; for example, nVolumeSFX 40 gives 0.4 on the shared
	/// effect source and every dedicated source that exists.
	/// </summary>
	public void ChangeVolumeSFX()
	{
		float fVolume = OptionInfo.nVolumeSFX * 0.01f;

		if ( m_auSourceReelReleasing )
			m_auSourceReelReleasing.volume = fVolume;

		if ( m_auSourceReeling )
			m_auSourceReeling.volume = fVolume;

		if ( m_auSourceSplash )
			m_auSourceSplash.volume = fVolume;

		if ( m_auSourceStruggling )
			m_auSourceStruggling.volume = fVolume;

		if ( m_auSourceCount )
			m_auSourceCount.volume = fVolume;

		if ( m_auSourceBigNum )
			m_auSourceBigNum.volume = fVolume;

		if ( m_auSourceEffect )
			m_auSourceEffect.volume = fVolume;

		if ( m_auSourceTensionWarning )
			m_auSourceTensionWarning.volume = fVolume;

		if ( m_auSourceRouletteSpin )
			m_auSourceRouletteSpin.volume = fVolume;
	}
	
	/// <summary>
	/// Does nothing when BGM is off or the ambient source was never created.
	/// </summary>
	public void PlayAmbientSound()
	{
		if( !OptionInfo.m_bBGM ) return;


        if ( m_auSourceAmbient ) m_auSourceAmbient.Play(); 

	}
	
	public void StopAmbientSound()
	{
        if ( m_auSourceAmbient ) m_auSourceAmbient.Stop();
	}
	
	/// <summary>
	/// TargetFishInfo.m_bBossHit picks the boss loop or the normal fight loop. StopFightingSound
	/// reads the same flag, so if the flag changes between play and stop, the playing loop keeps
	/// running.
	/// </summary>
	public void PlayFightingSound()
	{
		if( !OptionInfo.m_bBGM ) return;


		if ( TargetFishInfo.m_bBossHit )
        {
			if ( m_auSourceBossFighting ) m_auSourceBossFighting.Play();
        }		
		else
        {
			if ( m_auSourceFighting ) m_auSourceFighting.Play();
        }
	}
	
	public void StopFightingSound()
	{
		if ( TargetFishInfo.m_bBossHit )
        {
            if ( m_auSourceBossFighting ) m_auSourceBossFighting.Stop();
        }		
		else
        {
            if ( m_auSourceFighting ) m_auSourceFighting.Stop();
        }
	}
	
	/// <summary>
	/// Plays once on the shared source, using the enum value as the m_auClipEffect index, so the
	/// aquarium clips must be the ones loaded.
	/// </summary>
	public void PlayEffectSound( AQUA_EFFECT_SOUND eSoundIdx )
	{
		if( !OptionInfo.m_bSFX ) return;
	
		m_auSourceEffect.PlayOneShot( m_auClipEffect[ (int)eSoundIdx ] );
	}

	/// <summary>
	/// Works like the aquarium overload, using the GACHA_EFFECT_SOUND value as the m_auClipEffect
	/// index.
	/// </summary>
	public void PlayEffectSound( GACHA_EFFECT_SOUND eSoundIdx )
	{
		if( !OptionInfo.m_bSFX ) return;
		
		m_auSourceEffect.PlayOneShot( m_auClipEffect[ (int)eSoundIdx ] );
	}
	
	/// <summary>
	/// Reeling uses its looping source and is not restarted while it is already playing; the other
	/// intro sounds play once through the shared source.
	/// </summary>
	public void PlayEffectSound( INTRO_EFFECT_SOUND eSoundIdx )
	{
		if( !OptionInfo.m_bSFX ) return;
		
		switch( eSoundIdx )
		{
		case INTRO_EFFECT_SOUND.Reeling:
			if( m_auSourceReeling.isPlaying ) return;
			
			m_auSourceReeling.Play();

			break;
			
		default:
			m_auSourceEffect.PlayOneShot( m_auClipEffect[ (int)eSoundIdx ] );

			break;
		}
	}
	
	/// <summary>
	/// Sets the volume of one sound without playing it. A dedicated source is left unchanged while
	/// it is playing, so a running loop keeps its volume. Unlisted sounds set the shared effect
	/// source, which affects every one-shot. Nothing happens when SFX is off or the game is paused.
	/// </summary>
	public void SetEffectSoundVolumn( INGAME_EFFECT_SOUND eSoundIdx, float fVol )
	{
		if( !OptionInfo.m_bSFX ) return;
		
		if( SceneMgr_InGame.Instance != null && SceneMgr_InGame.Instance.IsInGamePause ) return;
		
		switch( eSoundIdx )
		{
		case INGAME_EFFECT_SOUND.FishStruggling:
			
			if( m_auSourceStruggling.isPlaying ) return;

			m_auSourceStruggling.volume = fVol;
			
			break;

		case INGAME_EFFECT_SOUND.CountLength:
		
			if( m_auSourceCount.isPlaying ) return;
		
			m_auSourceCount.volume = fVol;
		
			break;

		case INGAME_EFFECT_SOUND.TensionWarning:
		
			if( m_auSourceTensionWarning.isPlaying ) return;
		
			m_auSourceTensionWarning.volume = fVol;
		
			break;
		
		case INGAME_EFFECT_SOUND.BigNumber:
		
			if( m_auSourceBigNum.isPlaying ) return;
		
			m_auSourceBigNum.volume = fVol;
		
			break;
		
		case INGAME_EFFECT_SOUND.Reeling:
		
			if( m_auSourceReeling.isPlaying ) return;
		
			m_auSourceReeling.volume = fVol;
		
			break;

		case INGAME_EFFECT_SOUND.FishSplash:
			
			if( m_auSourceSplash.isPlaying ) return;
			
			m_auSourceSplash.volume = fVol;
			
			break;

		case INGAME_EFFECT_SOUND.ReelReleasing:
		
			if( m_auSourceReelReleasing.isPlaying ) return;
		
			m_auSourceReelReleasing.volume = fVol;
		
			break;

		case INGAME_EFFECT_SOUND.RouletteSpin:
			
			if( m_auSourceRouletteSpin.isPlaying ) return;
			
			m_auSourceRouletteSpin.volume = fVol;
			
			break;

		default:
			
			m_auSourceEffect.volume = fVol;

			break;
		}
	}
	
	/// <summary>
	/// A dedicated sound starts only if it is not already playing, so calling this every frame
	/// keeps one instance. Other sounds play as overlapping one-shots on the shared source. Nothing
	/// plays while SFX is off or the in-game scene is paused, and SceneMgr_InGame.Instance may be
	/// null outside that scene.
	/// </summary>
	public void PlayEffectSound( INGAME_EFFECT_SOUND eSoundIdx )
	{
		if( !OptionInfo.m_bSFX ) return;

		if( SceneMgr_InGame.Instance != null && SceneMgr_InGame.Instance.IsInGamePause ) return;

		switch( eSoundIdx )
		{
		case INGAME_EFFECT_SOUND.FishStruggling:
			
			if( m_auSourceStruggling.isPlaying ) return;
			
			m_auSourceStruggling.Play();
			
			break;
		
		case INGAME_EFFECT_SOUND.CountLength:
			
			if( m_auSourceCount.isPlaying ) return;
			
			m_auSourceCount.Play();
			
			break;
		
		case INGAME_EFFECT_SOUND.TensionWarning:
			
			if( m_auSourceTensionWarning.isPlaying ) return;
			
			m_auSourceTensionWarning.Play();
			
			break;
		
		case INGAME_EFFECT_SOUND.BigNumber:
			if( m_auSourceBigNum.isPlaying ) return;
			
			m_auSourceBigNum.Play();
			
			break;
		
		case INGAME_EFFECT_SOUND.Reeling:
			
			if( m_auSourceReeling.isPlaying ) return;
			
			m_auSourceReeling.Play();
			
			break;
			
		case INGAME_EFFECT_SOUND.FishSplash:
			
			if( m_auSourceSplash.isPlaying ) return;
			
			m_auSourceSplash.Play();
			
			break;
		
		case INGAME_EFFECT_SOUND.ReelReleasing:
			
			if( m_auSourceReelReleasing.isPlaying ) return;
			
			m_auSourceReelReleasing.Play();
			
			break;

		case INGAME_EFFECT_SOUND.RouletteSpin:

			if( m_auSourceRouletteSpin.isPlaying ) return;
			
			m_auSourceRouletteSpin.Play();

			break;
		
		default:
			m_auSourceEffect.PlayOneShot( m_auClipEffect[ (int)eSoundIdx ] );
			break;
		}
	}
	
	/// <summary>
	/// Stops the intro reeling loop; other values are ignored.
	/// </summary>
	public void StopEffectSound( INTRO_EFFECT_SOUND eSoundIdx )
	{
		switch( eSoundIdx )
		{
		case INTRO_EFFECT_SOUND.Reeling:
			m_auSourceReeling.Stop();
			break;
		}
	}
	
	/// <summary>
	/// Stops a dedicated sound. One-shots on the shared source and FishStruggling have no stop
	/// branch here.
	/// </summary>
	public void StopEffectSound( INGAME_EFFECT_SOUND eSoundIdx )
	{
		switch( eSoundIdx )
		{
		case INGAME_EFFECT_SOUND.TensionWarning:
			
			if( m_auSourceTensionWarning != null ) m_auSourceTensionWarning.Stop();
			

			break;
			
		case INGAME_EFFECT_SOUND.BigNumber:
			
			if( m_auSourceBigNum != null ) m_auSourceBigNum.Stop();
			
			break;
			
		case INGAME_EFFECT_SOUND.Reeling:
			
			if( m_auSourceReeling != null ) m_auSourceReeling.Stop();
			
			break;
			
		case INGAME_EFFECT_SOUND.FishSplash:
			
			if( m_auSourceSplash != null ) m_auSourceSplash.Stop();
			
			break;
			
		case INGAME_EFFECT_SOUND.ReelReleasing:
			
			if( m_auSourceReelReleasing != null ) m_auSourceReelReleasing.Stop();
			
			break;
			
		case INGAME_EFFECT_SOUND.CountLength:
			
			if( m_auSourceCount != null ) m_auSourceCount.Stop();
			
			break;

		case INGAME_EFFECT_SOUND.RouletteSpin:
			
			if( m_auSourceRouletteSpin != null ) m_auSourceRouletteSpin.Stop();
			
			break;
			
		default:
			break;
		}
	}
	
	/// <summary>
	/// Reparents each transform under this object, so the created sources sit in its hierarchy and
	/// are destroyed with it.
	/// </summary>
	void SetParent( params Transform[] tm )
	{
		for(int i=0; i<tm.Length; i++)
		{
			tm[i].parent = this.transform;
		}
	}
}
