/*
 * Runs a scene's sky, main light, fog, far scenery and water through six phases. The phases sit
 * inside a repeating 1800-second window taken from the clock's minutes and seconds and offset per
 * map page. Each frame, Update first lets UpdateCycle compare elapsed seconds with m_iTimeTotal
 * and pick a Start* state, then calls the delegate for the current state. Each Start* handler runs
 * SetDayNightCycle once to swap the water mesh, shift sky textures and apply the t = 0 values,
 * then moves to its steady state. The three blend phases run UpdateInterpolation for m_fChangeTime
 * seconds, and m_bChangeTime holds off UpdateCycle meanwhile. InitDayNightCycle or
 * InitCheatDayNightCycle must run first, and lightning runs its own delegate table only during
 * NightTime.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DayNightCycle : MonoBehaviour {
	/// <summary>
	/// Set when a blend phase begins and cleared by UpdateInterpolation once m_fChangeTime passes;
	/// while it is set, UpdateCycle ignores the clock so a blend is not cut short.
	/// </summary>
	private bool 					m_bChangeTime;
	/// <summary>
	/// True only after InitCheatSetting; then the clock is ignored and phases advance through
	/// ChangeNextState.
	/// </summary>
	private bool 					m_bCheat;
	/// <summary>
	/// Set by InitSkyTexture so the following LoadSkyTexture call keeps the textures just assigned
	/// instead of shifting them.
	/// </summary>
	private bool 					m_bInitSkyTexture;
	private Color 					m_colorLightning;
	/// <summary>
	/// Main light color from the last InterpolateLightColor, which is the color a lightning flash
	/// fades back to.
	/// </summary>
	private Color					m_colorMainLight;
	public Color					m_clrLotus;
	public Color					m_clrFog;
	private UpdateDNCycleFunc[] 	m_delUpdateDNFunc;
	private UpdateLightningFunc[] 	m_delUpdateLightningFunc;
	private DAY_NIGHT_CYCLE 		m_eDNState;
	private LIGHTNING_STATE 		m_eLightningState;
	private DAY_NIGHT_CYCLE 		m_ePrevDNState;
	private float 					m_fAccumTime;
	private float 					m_fChangeTime;
	/// <summary>
	/// Blend factor in [0,1]; together with m_iLitIdx it picks values between preset m_iLitIdx and
	/// the next one.
	/// </summary>
	private float 					m_fLerpT;
	private float 					m_fLightningDecay;
	private float 					m_fLightningTime;
	private float 					m_fLightningAccum;
	private float 					m_fRestSec;
	private int 					m_iFarMtrlNum;
	/// <summary>
	/// Light preset index set by SetDayNightCycle: 0 day, 1 sunset, 2 night.
	/// </summary>
	private int						m_iLitIdx;
	private int						m_iLitTransNum;
	private int 					m_iMeshNum;
	/// <summary>
	/// Index of the water mesh now on the surface; it is -1 after InitWaterSurface, so the first
	/// SetDayNightCycle always swaps.
	/// </summary>
	private int						m_iOldMeshIdx;
	/// <summary>
	/// Seconds into the 1800-second cycle that count as zero for this map page.
	/// </summary>
	private int						m_iStartSec;
	/// <summary>
	/// End second of each phase, indexed by TIME_TOTAL.
	/// </summary>
	private int[] 					m_iTimeTotal;
	private InGameProc				m_InGameProc;	
	private MeshFilter				m_meshfilterWater;
	private Mesh[]					m_meshWater;
	private Material[]				m_mtrlFarObject;
	private Material				m_mtrlSky;
	private SpriteTexObject			m_SpriteTexObj;
	private Texture2D				m_texCurrSky;
	private Texture2D 				m_texNextSky;
	private Transform				m_tm1stLandingLight;
	private Transform				m_tm2ndLandingLight;
	private Transform				m_tmFarObject;
	private Transform				m_tmMainLight;
	public bool 					m_bTest = false;

	/// <summary>
	/// 상태 변경 테스트 텍스처
	/// </summary>
	public Texture2D[] 			arrSky;
	
	/// <summary>
	/// 스카이 텍스처 카싱을 위한 딕셔너리
	/// </summary>
	private Dictionary<string, Texture2D> _dicSkyCache;
	
	// DayNightCycle의 모든 정보를 포함하는 enum;
	private enum TIME_TOTAL
	{
		/// <summary>
		/// Each value indexes m_iTimeTotal, whose entry is the second at which that phase ends; a
		/// phase starts where the previous one ends.
		/// </summary>
		EndDayTime = 0,
		EndDayToSunset,
		EndSunsetTime,
		EndSunsetToNight,
		EndNightTime,
		EndNightToNextDay,

		Max
	};

// 상태를 변경 할 수 있는 함수
	public void ChangeNextState()
	{
		// A Start* state and its steady state both jump to the next phase's Start* state, so the
		// next Update runs that phase's setup; night-to-day wraps to StartDayTime. Any other value
		// writes StartDayToSunset straight to the field and leaves m_ePrevDNState as it was.
		switch( m_eDNState )
		{
			case DAY_NIGHT_CYCLE.StartDayTime:
			case DAY_NIGHT_CYCLE.DayTime :
				SetDayNightState( DAY_NIGHT_CYCLE.StartDayToSunset );
				break;

			case DAY_NIGHT_CYCLE.StartDayToSunset :
			case DAY_NIGHT_CYCLE.DayToSunset :
				SetDayNightState( DAY_NIGHT_CYCLE.StartSunsetTime );
				break;

			case DAY_NIGHT_CYCLE.StartSunsetTime :
			case DAY_NIGHT_CYCLE.SunsetTime :
				SetDayNightState( DAY_NIGHT_CYCLE.StartSunsetToNight );
				break;

			case DAY_NIGHT_CYCLE.StartSunsetToNight :
			case DAY_NIGHT_CYCLE.SunsetToNight :
				SetDayNightState( DAY_NIGHT_CYCLE.StartNightTime );
				break;

			case DAY_NIGHT_CYCLE.StartNightTime :
			case DAY_NIGHT_CYCLE.NightTime :
				SetDayNightState( DAY_NIGHT_CYCLE.StartNightToNextDay );
				break;

			case DAY_NIGHT_CYCLE.StartNightToNextDay :
			case DAY_NIGHT_CYCLE.NightToNextDay :
				SetDayNightState( DAY_NIGHT_CYCLE.StartDayTime );
				break;

			default :
				m_eDNState = DAY_NIGHT_CYCLE.StartDayToSunset;
				break;
		}
	}
	
	void CacheSkyTex()
	{
		// Keys are asset names such as those InitSkyTexture builds, for example tex_day_000; two
		// textures with the same name make Dictionary.Add throw.
		if ( arrSky != null )
		{
			_dicSkyCache = new Dictionary<string, Texture2D>();
			
			for ( int i = 0; i < arrSky.Length; i++ )
			{
				_dicSkyCache.Add( arrSky[i].name, arrSky[i] );
			}
		}
	}
	
	// 게임이 끝나면 캐쉬된 딕셔너리를 지워준다.
	void OnDestroy()
	{
		if ( _dicSkyCache != null )
		{
			_dicSkyCache.Clear();
		}
	}
	
	/// <summary>
	/// 데이낫 싸이클의 현재 상태를 알려준다.
	/// </summary>
	/// <returns> 현재 상태 </returns>
	public DAY_NIGHT_CYCLE GetDayNightState()
	{
		return m_eDNState;
	}
	
	// 인게임 씬 에서 초기화를 한다.
	public void InitDayNightCycle(bool bInGame)
	{
		// With true, all scene references come from the InGameProc singleton and the sky cache is
		// filled. With false, m_tmFarObject and the other references must already hold values from
		// an earlier call, because InitFarObject reads them.
		if( bInGame == true )
		{
			m_InGameProc = Singleton<InGameProc>.Instance;
			m_mtrlSky = m_InGameProc.m_tmSky.GetComponent<Renderer>().material;
			m_tmMainLight = m_InGameProc.m_tmMainLight;
			m_SpriteTexObj = m_InGameProc.m_SpriteTexObject;
			m_meshfilterWater = m_InGameProc.m_tmWaterSurface.GetComponent<MeshFilter>();
			m_tmFarObject = m_InGameProc.m_tmFarObject;
			m_tm1stLandingLight = m_InGameProc.m_tm1stLandingLight;
			m_tm2ndLandingLight = m_InGameProc.m_tm2ndLandingLight;
			
			m_tm1stLandingLight.light.intensity = 6f;
			m_tm1stLandingLight.light.color = new Color( 0.7747f, 0.7747f, 0.7747f, 1f );
			
			CacheSkyTex();
		}

		// InitSetting leaves the state at Max, so the first UpdateCycle sees a mismatch and runs
		// InitSkyTexture for whatever phase the clock is in. InitSky clears both sky slots
		// beforehand so that call loads textures.
		InitSetting();
		InitSky();
		InitLight();
		InitFarObject();
		InitWaterSurface();
	}
	
	// 먼 배경 정보를 세팅한다.
	void InitFarObject()
	{
		// Each child gets its own material instance through Renderer.material, a page-specific
		// house texture and the Transparent/Diffuse shader, so later _Color changes touch only
		// these objects.
		m_iFarMtrlNum = m_tmFarObject.childCount;
		m_mtrlFarObject = new Material[ m_iFarMtrlNum ];
		
		for( int i = 0; i < m_iFarMtrlNum; ++i )
		{
			GameObject objChild = m_tmFarObject.GetChild( i ).gameObject;
			
			if( objChild != null )
			{
				m_mtrlFarObject[ i ] = objChild.GetComponent<Renderer>().material;

				// The first two children use texture 1 and the rest texture 2; on page 0 the third
				// child loads Map/House/tex_House_001_002.
				int texNum = 1;
				if( i > 1 )
				{
					texNum = 2;
				}
			
  				// Load On Instantiate
				string path = string.Format( "tex_House_00{0:0}_00{1:0}", WorldMapData.nSelMapPage + 1, texNum );
				Texture tex2D = Resources.Load( "Map/House/" + path ) as Texture2D;
				m_mtrlFarObject[ i ].mainTexture = tex2D;
				m_mtrlFarObject[ i ].shader = Shader.Find( "Transparent/Diffuse" ); 
			}
			else
			{
				m_mtrlFarObject[ i ] = null;
			}
		}
	}
	
	void InitLight()
	{
		// Number of light presets; the interpolations wrap the next index modulo this, so night
		// (2) blends toward day (0).
		m_iLitTransNum = 3;
	}

	public void InitSetting()
	{
		m_bCheat = false;
		m_bInitSkyTexture = false;
		
		m_bChangeTime = false;
		m_fChangeTime = 10f;
		
		m_eDNState = DAY_NIGHT_CYCLE.Max;
		// Evaluated left to right as ((page % 5) * 15 % 60) * 60: page 1 gives 900, and pages 0
		// and 4 give 0.
		m_iStartSec = WorldMapData.nSelMapPage % 5 * 15 % 60 * 60;
		
		// 시간별 설정.
		m_iTimeTotal = new int[(int)TIME_TOTAL.Max];
		// Phases in seconds: day runs 0–720, a 10-second blend to sunset follows, then sunset to
		// 1090, a 10-second blend to night, night to 1790 and a 10-second blend back to day. Each
		// blend length equals m_fChangeTime.
		m_iTimeTotal[(int)TIME_TOTAL.EndDayTime] 		= 720;
		m_iTimeTotal[(int)TIME_TOTAL.EndDayToSunset] 	= 730;
		m_iTimeTotal[(int)TIME_TOTAL.EndSunsetTime] 	= 1090;
		m_iTimeTotal[(int)TIME_TOTAL.EndSunsetToNight] 	= 1100;
		m_iTimeTotal[(int)TIME_TOTAL.EndNightTime] 		= 1790;
		m_iTimeTotal[(int)TIME_TOTAL.EndNightToNextDay] = 1800;

		// A short 60-second table for the PreTest flag, which UpdateCycle pairs with a
		// seconds-only clock.
		if( PreTest.m_bDayNightCycle == true )
		{
			// test
			int[] tIme = new int[(int)TIME_TOTAL.Max]{ 20, 30, 40, 50, 55, 60 };
			for( int i = 0; i < (int)TIME_TOTAL.Max; ++i )
			{
				m_iTimeTotal[ i ] = tIme[ i ];
			}
		}
	}
	
	// Sky 케싱하기 ^^
	void InitSky()
	{
		m_texCurrSky = null;
		m_texNextSky = null;
	}

	void InitSkyTexture( DAY_NIGHT_CYCLE eCycle )
	{
		// 최초에 값을 로드 해 준다.
		string strCurrSky, strNextSky;

		// The int overload of Random.Range excludes its maximum, so this is 0 or 1 and picks one
		// of two day or sunset skies; night always uses index 0.
		int skyTexCnt = UnityEngine.Random.Range(0, 2);
		if ( skyTexCnt > 1 )
			skyTexCnt = 1;
		
		string strSkyPath = "Map/Sky/";

		// Steady phases use one name for both slots. Blend phases pair the current phase's sky
		// with the next one; for example, DayToSunset with a roll of 1 gives tex_day_001 and
		// tex_sunset_001.
		switch( eCycle )
		{
			case DAY_NIGHT_CYCLE.StartDayTime :
			case DAY_NIGHT_CYCLE.DayTime :
				strCurrSky = string.Format( "{0}{1:000}", "tex_day_", skyTexCnt );
				strNextSky = strCurrSky;
				break;
				
			case DAY_NIGHT_CYCLE.StartDayToSunset :
			case DAY_NIGHT_CYCLE.DayToSunset :
				strCurrSky = string.Format( "{0}{1:000}", "tex_day_", skyTexCnt );
				strNextSky = string.Format( "{0}{1:000}", "tex_sunset_", skyTexCnt );
				break;
				
			case DAY_NIGHT_CYCLE.StartSunsetTime :
			case DAY_NIGHT_CYCLE.SunsetTime :
				strCurrSky = string.Format( "{0}{1:000}", "tex_sunset_", skyTexCnt );
				strNextSky = strCurrSky;
				break;
				
			case DAY_NIGHT_CYCLE.StartSunsetToNight :
			case DAY_NIGHT_CYCLE.SunsetToNight :
				strCurrSky = string.Format( "{0}{1:000}", "tex_sunset_", skyTexCnt );
				strNextSky = string.Format( "{0}{1:000}", "tex_night_", 0 );
				break;
				
			case DAY_NIGHT_CYCLE.StartNightTime :
			case DAY_NIGHT_CYCLE.NightTime :
				strCurrSky = string.Format( "{0}{1:000}", "tex_night_", 0 );
				strNextSky = strCurrSky;
				break;
				
			case DAY_NIGHT_CYCLE.StartNightToNextDay :
			case DAY_NIGHT_CYCLE.NightToNextDay :
				strCurrSky = string.Format( "{0}{1:000}", "tex_night_", 0 );
				strNextSky = string.Format( "{0}{1:000}", "tex_day_", skyTexCnt );
				break;

			default :
				strCurrSky = null;
				strNextSky = null;
				break;
		}

		// 캐싱 된 텍스처 우선 로드
		if ( _dicSkyCache != null )
		{
			// Cached textures fill the slots first; TryGetValue only checks the key, and the
			// indexer then reads the same entry.
			Texture2D value;
			if ( _dicSkyCache.TryGetValue( strCurrSky, out value ) )
			{
				m_texCurrSky = _dicSkyCache[ strCurrSky ];
			}
			
			// 같은 텍스처는 새로 채울 필요가 없다.
			if ( strCurrSky.Equals( strNextSky ) )
			{
				m_texNextSky = m_texCurrSky;
			}
			else
			{
				if ( _dicSkyCache.TryGetValue( strNextSky, out value ) )
				{
					m_texNextSky = _dicSkyCache[ strNextSky ];
				}
			}
		}

		// 캐싱된 파일이 없다면 로드한다.
		strCurrSky = strSkyPath + strCurrSky;
		strNextSky = strSkyPath + strNextSky;
		
		// Only a slot still null after the cache lookup is loaded from Resources under Map/Sky/.
		if ( m_texCurrSky == null )
		{
			Texture2D tex = Resources.Load( strCurrSky ) as Texture2D;
			m_texCurrSky = tex;
		}
		
		if ( m_texNextSky == null )
		{
			// 같은 텍스처 일 경우
			if ( strCurrSky.Equals( strNextSky ) )
			{
				m_texNextSky = m_texCurrSky;
			}
			else
			{
				Texture2D tex = Resources.Load( strNextSky ) as Texture2D;
				m_texNextSky = tex;
			}
		}

		// sky 텍스처 세팅.
		m_mtrlSky.SetTexture( "_MainTex", m_texCurrSky );
		m_mtrlSky.SetTexture( "_Texture2", m_texNextSky );
		// Marks both slots as fresh so the next LoadSkyTexture skips its shift once.
		m_bInitSkyTexture = true;
	}
	
	void InitWaterSurface()
	{
		// test
		m_iMeshNum = 5;
		
		m_iOldMeshIdx = -1;
		
		// Load On Instantiate
		GameObject objWave = null;
		
		m_meshWater = new Mesh[ m_iMeshNum ];
		
		for( int i = 0; i < m_iMeshNum; ++i )
		{
			// Loads the prefabs msh_wave000 to msh_wave004, keeps each one's mesh and deactivates
			// the instance. The indices follow SetDayNightCycle: 0 day, 1 day-to-sunset, 2 sunset
			// and night-to-day, 3 sunset-to-night, 4 night.
			objWave = Instantiate( Resources.Load( string.Format( "{0}{1:000}", "Map/WaterSurface/msh_wave", i ) ) ) as GameObject;

			if( objWave != null )
			{
				if( objWave.GetComponentInChildren<MeshFilter>() == null )
				{
					Debug.LogError( "WaterSurface MeshFilter is null" );
				}
				else
				{
					m_meshWater[ i ] = objWave.GetComponentInChildren<MeshFilter>().mesh;
				}
				
				objWave.gameObject.SetActive( false );
			}
			else
			{
				m_meshWater[ i ] = null;
			}
		}
	}
	
	void InterpolateFarObject()
	{
		for( int i = 0; i < m_iFarMtrlNum; ++i )
		{
			// 보간을 해 줄 때, 갈아 끼운 부분을 꼭 넣어 줘야 한다.
			if( m_mtrlFarObject[ i ] != null )
			{
				// Must run after InterpolateLightColor in the same step, because it tints far
				// objects with the light color that call just set.
				m_mtrlFarObject[ i ].SetColor( "_Color", m_tmMainLight.light.color );
			}
		}
	}

	// main light color, intensity 보간
	void InterpolateLightColor()
	{
		// Linear blend a + (b − a)·t between preset m_iLitIdx and the next one. At night (2) the
		// next index is (2+1)%3 = 0, so NightToNextDay moves toward the day color.
		int nextLit = ( m_iLitIdx + 1 ) % m_iLitTransNum;
		
		Color tColor = MapEnvData.vMainLightColor[ m_iLitIdx ] + ( MapEnvData.vMainLightColor[ nextLit ] - MapEnvData.vMainLightColor[ m_iLitIdx ] ) * m_fLerpT;

		// Kept for UpdateLightning, which fades the flash back to this color.
		m_colorMainLight = tColor;
		
		m_tmMainLight.light.color = tColor;
	}
	
	void InterpolateLightIntensity()
	{
		int nextLit = ( m_iLitIdx + 1 ) % m_iLitTransNum;
		
		// Same wrapped blend as the color, applied to the main light's intensity.
		float tIntensity = MapEnvData.fMainLightIntensity[ m_iLitIdx ] + ( MapEnvData.fMainLightIntensity[ nextLit ] - MapEnvData.fMainLightIntensity[ m_iLitIdx ] ) * m_fLerpT;
		
		m_tmMainLight.light.intensity = tIntensity;
	}

	// lotus light color 보간
	void InterpolateLotusLightClr()
	{
		int nextLit = ( m_iLitIdx + 1 ) % m_iLitTransNum;
		
		// Same wrapped blend for the lotus color, stored in the public m_clrLotus field.
		m_clrLotus = MapEnvData.vLotusLightColor[ m_iLitIdx ] + ( MapEnvData.vLotusLightColor[ nextLit ] - MapEnvData.vLotusLightColor[ m_iLitIdx ] ) * m_fLerpT;		
	}
	
	// fog color 보간
	void InterpolateFogClr()
	{
		int nextLit = ( m_iLitIdx + 1 ) % m_iLitTransNum;
		
		m_clrFog = MapEnvData.vFogColor[ m_iLitIdx ] + ( MapEnvData.vFogColor[ nextLit ] - MapEnvData.vFogColor[ m_iLitIdx ] ) * m_fLerpT;
		
		// Writes the global fog color, so every fogged object follows the phase.
		RenderSettings.fogColor = m_clrFog;
	}

	// sky texture 보간
	void InterpolateSky()
	{
		// _Blend follows m_fLerpT: it is 0 at each phase setup and rises toward 1 during a blend.
		m_mtrlSky.SetFloat( "_Blend", m_fLerpT );
	}
	
	public bool IsNightTime()
	{
		// Sunset-to-night through night-to-day count as night. Day, day-to-sunset, sunset and any
		// other value such as Invalid or Max return false.
		switch( m_eDNState )
		{
			case DAY_NIGHT_CYCLE.StartDayTime :
			case DAY_NIGHT_CYCLE.DayTime :
			case DAY_NIGHT_CYCLE.StartDayToSunset :
			case DAY_NIGHT_CYCLE.DayToSunset :
			case DAY_NIGHT_CYCLE.StartSunsetTime :
			case DAY_NIGHT_CYCLE.SunsetTime :
				return false;
			
			case DAY_NIGHT_CYCLE.StartSunsetToNight :
			case DAY_NIGHT_CYCLE.SunsetToNight :
			case DAY_NIGHT_CYCLE.StartNightTime :
			case DAY_NIGHT_CYCLE.NightTime :
			case DAY_NIGHT_CYCLE.StartNightToNextDay :
			case DAY_NIGHT_CYCLE.NightToNextDay :
				return true;
		}
		
		return false;
	}

	// textuer 로딩
	void LoadSkyTexture( string strNextSky )
	{
		// The first call after InitSkyTexture only clears the flag, since those textures already
		// match the phase. Otherwise the old next texture becomes current and, when a path is
		// given, a new next texture is loaded. With a null path both slots hold the same texture,
		// so a steady phase shows one sky.
		if( m_bInitSkyTexture == true )
		{
			m_bInitSkyTexture = false;
		}
		else
		{
			m_texCurrSky = m_texNextSky;
			
			if( strNextSky != null )
			{
				Texture2D tex = Resources.Load( strNextSky ) as Texture2D;
				m_texNextSky = tex;
			}
			
			// sky 텍스처 세팅.
			m_mtrlSky.SetTexture( "_MainTex", m_texCurrSky );
			m_mtrlSky.SetTexture( "_Texture2", m_texNextSky );
		}
	}

	// sky, color, intensity, 높이 보간 셋
	public void SetDayNightCycle()
	{
		// Runs once from each Start* handler. It picks the water mesh, light preset and next sky
		// for the phase, then applies every blend at t = 0, so the scene shows the phase's
		// starting values at once.
		int nMeshIdx = 0;
		// Rolled again on each call, so the next day or sunset sky may differ from the one
		// InitSkyTexture rolled.
		int rnd_tex = UnityEngine.Random.Range(0, 2);
		if ( rnd_tex > 1 )
			rnd_tex = 1;
		
		string strNextSky = null;

		switch( m_eDNState )
		{
			case DAY_NIGHT_CYCLE.StartDayTime :
			case DAY_NIGHT_CYCLE.DayTime :
				nMeshIdx = 0;
				m_iLitIdx = 0;
				strNextSky = null;
				break;
				
			case DAY_NIGHT_CYCLE.StartDayToSunset :
			case DAY_NIGHT_CYCLE.DayToSunset :
				nMeshIdx = 1;
				m_iLitIdx = 0;
				strNextSky = "Map/Sky/" + string.Format( "{0}{1:000}", "tex_sunset_", rnd_tex );
				break;
				
			case DAY_NIGHT_CYCLE.StartSunsetTime :
			case DAY_NIGHT_CYCLE.SunsetTime :
				nMeshIdx = 2;
				m_iLitIdx = 1;
				strNextSky = null;
				break;
				
			case DAY_NIGHT_CYCLE.StartSunsetToNight :
			case DAY_NIGHT_CYCLE.SunsetToNight :
				nMeshIdx = 3;
				m_iLitIdx = 1;
				strNextSky = "Map/Sky/" + string.Format( "{0}{1:000}", "tex_night_", 0 );
				break;
				
			case DAY_NIGHT_CYCLE.StartNightTime :
			case DAY_NIGHT_CYCLE.NightTime :
				nMeshIdx = 4;
				m_iLitIdx = 2;
				strNextSky = null;
				break;
				
			case DAY_NIGHT_CYCLE.StartNightToNextDay :
			case DAY_NIGHT_CYCLE.NightToNextDay :
				nMeshIdx = 2;
				m_iLitIdx = 2;
				strNextSky = "Map/Sky/" + string.Format( "{0}{1:000}", "tex_day_", rnd_tex );
				break;

			default :
				nMeshIdx = 0;
				m_iLitIdx = 0;
				strNextSky = null;
				break;
		}
		
		// m_bTest forces a swap at every setup; otherwise the mesh is replaced only when the index
		// changes, and a null mesh leaves the old one in place.
		bool bIsMeshChange = false;
		
		// 테스트 용.
		if( m_bTest == true )
		{
			bIsMeshChange = true;
		}
		else
		{
			// 메쉬 체인지
			if( m_iOldMeshIdx != nMeshIdx )
			{
				bIsMeshChange = true;
			}
		}
		
		if( ( bIsMeshChange == true ) && ( m_meshWater[ nMeshIdx ] != null ) )
		{
			// 메쉬 교체.
			m_meshfilterWater.mesh = m_meshWater[ nMeshIdx ];
			m_SpriteTexObj.RemapSpriteUV();
			
			m_iOldMeshIdx = nMeshIdx;
		}
		
		// Runs before the t = 0 interpolation, so InterpolateSky blends from the shifted current
		// texture.
		LoadSkyTexture( strNextSky );

		// 0 idx 로 보간 해 준다.
		m_fLerpT = 0f;
		InterpolateSky();
		InterpolateLightColor();
		InterpolateLightIntensity();
		InterpolateFarObject();
		InterpolateFogClr();
		
		// Comes after InterpolateLightColor because the second landing light copies the main light
		// color.
		UpdateFishLight();
	}
	
	public void SetDayNightState( DAY_NIGHT_CYCLE eState )
	{
		// Both fields get the same value, so m_ePrevDNState is the last state set here;
		// UpdateCycle checks it to tell a normal hand-off from a jump.
		m_eDNState = eState;
		m_ePrevDNState = m_eDNState;
	}

	void SetLightningFlash()
	{
		// Restarted at zero for the wait and fade that follow.
		m_fLightningAccum = 0;
		
		if( UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonEnd )
		{
			// Wait before a bolt: 0.5–25 s once the lesson has ended and 0.5–7 s during it.
			m_fLightningTime = UnityEngine.Random.Range( 0.5f, 25.0f );
		}
		else
		{
			m_fLightningTime = UnityEngine.Random.Range( 0.5f, 7.0f );
		}
		
		// Fade speed as the inverse of the fade length: a length of 0.5 s gives 2, and
		// UpdateLightning reaches 1 after 0.5 s.
		m_fLightningDecay = 1.0f / UnityEngine.Random.Range( 0.45f, 0.75f );
		
		m_colorLightning = Color.white;
		
		// Map pages 0–3 each have their own lightning color; any other page uses entry 0.
		switch( WorldMapData.nSelMapPage )
		{
			case 0 :
				m_colorLightning = MapEnvData.vLightningColor[0];
				break;
				
			case 1 :
				m_colorLightning = MapEnvData.vLightningColor[1];
				break;
				
			case 2 :
				m_colorLightning = MapEnvData.vLightningColor[2];
				break;
				
			case 3 :
				m_colorLightning = MapEnvData.vLightningColor[3];
				break;
				
			default : 
				// 테스트용
				m_colorLightning = MapEnvData.vLightningColor[0];
				break;
		}
	}
	
	public void SetLightningState( LIGHTNING_STATE eState )
	{
		m_eLightningState = eState;
	}

	void Start()
	{
		// Update dispatches only when the state is non-negative; InitDayNightCycle later sets Max,
		// and InitCheatDayNightCycle sets a chosen phase.
		m_eDNState = DAY_NIGHT_CYCLE.Invalid;
		m_ePrevDNState = DAY_NIGHT_CYCLE.Invalid;
		
		// Indexed by (int)m_eDNState, so the entries must stay in DAY_NIGHT_CYCLE order: each
		// phase's Start handler followed by its steady handler.
		m_delUpdateDNFunc = new UpdateDNCycleFunc[ (int)DAY_NIGHT_CYCLE.Max ] {	new UpdateDNCycleFunc( UpdateStartDayTime ),
																				new UpdateDNCycleFunc( UpdateDayTime ),
																				
																				new UpdateDNCycleFunc( UpdateStartDayToSunset ),
																				new UpdateDNCycleFunc( UpdateDayToSunset ),
																				
																				new UpdateDNCycleFunc( UpdateStartSunsetTime ),
																				new UpdateDNCycleFunc( UpdateSunsetTime ),
																				
																				new UpdateDNCycleFunc( UpdateStartSunsetToNight ),
																				new UpdateDNCycleFunc( UpdateSunsetToNight ),
																				
																				new UpdateDNCycleFunc( UpdateStartNightTime ),
																				new UpdateDNCycleFunc( UpdateNightTime ),
																				
																				new UpdateDNCycleFunc( UpdateStartNightToNextDay ),
																				new UpdateDNCycleFunc( UpdateNightToNextDay )	};

		m_eLightningState = LIGHTNING_STATE.Invalid;
		
		// Indexed by (int)m_eLightningState, so the order must match LIGHTNING_STATE.
		m_delUpdateLightningFunc = new UpdateLightningFunc[ (int)LIGHTNING_STATE.Max ] {	new UpdateLightningFunc( UpdateIdle ),
																							new UpdateLightningFunc( UpdateStartBolt ),
																							new UpdateLightningFunc( UpdateStartLightning ),
																							new UpdateLightningFunc( UpdateLightning ),
																							new UpdateLightningFunc( UpdateEndLightning )	};
	}

	void Update()
	{
		// UpdateCycle runs first, so a state of Max left by InitSetting becomes a real phase
		// before it is used as an index.
		if( m_eDNState >= 0 )
		{
			// 인게임에 해야 된다.
				UpdateCycle();
				m_delUpdateDNFunc[ (int)m_eDNState ]();
		}
	}
	
	void UpdateCycle()
	{
		if( m_bCheat == true )
			return;
		
		if( m_bChangeTime == true )
			return;
		
		// Folds the hour into two 1800-second halves: minute 35, second 10 is 2110, and minus 1800
		// gives 310.
		DateTime local = DateTime.Now;
		int nNowSec = local.Minute * 60 + local.Second;

		if( nNowSec > 1800 )
		{
			nNowSec = nNowSec - 1800;
		}
		
		// 현재 인게임에 들어온 시점으로부터 얼마나 지났는지 ^^
		int nRestSec = nNowSec - m_iStartSec;
		
		// Wraps across the end of the cycle. With a start of 900 and now 300, 300 − 900 is
		// negative, so elapsed becomes 1800 − 900 + 300 = 1200, which falls in night time.
		if( nRestSec < 0 )
		{
			nRestSec = 1800 - m_iStartSec + nNowSec;
		}
		
		// Test timing uses seconds only, against the 60-second table from InitSetting.
		if( PreTest.m_bDayNightCycle == true )
		{
			nRestSec = local.Second - m_iStartSec;
		}
		
		// Each branch acts only when the state differs from that phase's steady state, so nothing
		// is redone while a phase lasts. If m_ePrevDNState is the preceding phase, the hand-off is
		// normal and the sky slots already hold the right textures. Otherwise, as on first entry
		// or a clock jump, InitSkyTexture loads them for the phase.
		if( nRestSec < m_iTimeTotal[ (int)TIME_TOTAL.EndDayTime ] )
		{
			if( m_eDNState != DAY_NIGHT_CYCLE.DayTime )
			{
				// DayNight Cycle이 갑자기 바뀐 경우.
				// NightTime에서 인게임에 진입한 경우.
				// 알맞은 처리를 해줄 수 있도록 함.
				if( m_ePrevDNState == DAY_NIGHT_CYCLE.NightToNextDay )
				{
					// 정상적으로 종료되었으면 ^^
				}
				else
				{
					InitSkyTexture( DAY_NIGHT_CYCLE.StartDayTime );
				}
				
				m_bChangeTime = false;
				SetDayNightState( DAY_NIGHT_CYCLE.StartDayTime );
			}
		}
		else if( nRestSec < m_iTimeTotal[ (int)TIME_TOTAL.EndDayToSunset ] )
		{
			if( m_eDNState != DAY_NIGHT_CYCLE.DayToSunset )
			{
				// DayNight Cycle이 갑자기 바뀐 경우.
				// DayTime에서 인게임에 진입한 경우.
				// 알맞은 처리를 해줄 수 있도록 함.
				if( m_ePrevDNState == DAY_NIGHT_CYCLE.DayTime )
				{
					// 정상적으로 종료되었으면 ^^
				}
				else
				{
					InitSkyTexture( DAY_NIGHT_CYCLE.StartDayToSunset );
				}
				
				// Blend phases set m_bChangeTime, which stops these checks until
				// UpdateInterpolation has run for m_fChangeTime seconds.
				m_bChangeTime = true;
				SetDayNightState( DAY_NIGHT_CYCLE.StartDayToSunset );
			}
		}
		else if( nRestSec < m_iTimeTotal[ (int)TIME_TOTAL.EndSunsetTime ] )
		{
			if( m_eDNState != DAY_NIGHT_CYCLE.SunsetTime )
			{
				// DayNight Cycle이 갑자기 바뀐 경우.
				// DayToSunset에서 인게임에 진입한 경우.
				// 알맞은 처리를 해줄 수 있도록 함.
				if( m_ePrevDNState == DAY_NIGHT_CYCLE.DayToSunset )
				{
					// 정상적으로 종료되었으면 ^^
				}
				else
				{
					InitSkyTexture( DAY_NIGHT_CYCLE.StartSunsetTime );
				}
				
				m_bChangeTime = false;
				SetDayNightState( DAY_NIGHT_CYCLE.StartSunsetTime );
			}
		}
		else if( nRestSec < m_iTimeTotal[ (int)TIME_TOTAL.EndSunsetToNight ] )
		{
			if( m_eDNState != DAY_NIGHT_CYCLE.SunsetToNight )
			{
				// DayNight Cycle이 갑자기 바뀐 경우.
				// SunsetTime에서 인게임에 진입한 경우.
				// 알맞은 처리를 해줄 수 있도록 함.
				if( m_ePrevDNState == DAY_NIGHT_CYCLE.SunsetTime )
				{
					// 정상적으로 종료되었으면 ^^
				}
				else
				{
					InitSkyTexture( DAY_NIGHT_CYCLE.StartSunsetToNight );
				}
				
				m_bChangeTime = true;
				SetDayNightState( DAY_NIGHT_CYCLE.StartSunsetToNight );
			}
		}
		else if( nRestSec < m_iTimeTotal[ (int)TIME_TOTAL.EndNightTime ] )
		{
			if( m_eDNState != DAY_NIGHT_CYCLE.NightTime )
			{
				// DayNight Cycle이 갑자기 바뀐 경우.
				// SunsetToNight에서 인게임에 진입한 경우.
				// 알맞은 처리를 해줄 수 있도록 함.
				if( m_ePrevDNState == DAY_NIGHT_CYCLE.SunsetToNight )
				{
					// 정상적으로 종료되었으면 ^^
				}
				else
				{
					InitSkyTexture( DAY_NIGHT_CYCLE.StartNightTime );
				}
				
				m_bChangeTime = false;
				SetDayNightState( DAY_NIGHT_CYCLE.StartNightTime );
			}
		}
		else
		{
			if( m_eDNState != DAY_NIGHT_CYCLE.NightToNextDay )
			{
				// DayNight Cycle이 갑자기 바뀐 경우.
				// NightTime에서 인게임에 진입한 경우.
				// 알맞은 처리를 해줄 수 있도록 함.
				if( m_ePrevDNState == DAY_NIGHT_CYCLE.NightTime )
				{
					// 정상적으로 종료되었으면 ^^
				}
				else
				{
					InitSkyTexture( DAY_NIGHT_CYCLE.StartNightToNextDay );
				}

				m_bChangeTime = true;
				SetDayNightState( DAY_NIGHT_CYCLE.StartNightToNextDay );
			}
		}
	}

	void UpdateLightning()
	{
		// eAccum runs from 0 to 1 at m_fLightningDecay per second. At 0 the light has the flash
		// color and far objects are white; at 1 both are back at m_colorMainLight. With a decay of
		// 2, they are halfway after 0.25 s.
		m_fLightningAccum += Time.deltaTime;
		
		// lerp의 적용시킴
		float eAccum = m_fLightningAccum * m_fLightningDecay;

		if( eAccum > 1f )
		{
			eAccum = 1f;
			
			// Thunder plays once, at the end of the fade, because the state leaves Lightning in
			// the same frame.
			m_InGameProc.PlayEffectSound( INGAME_EFFECT_SOUND.Thunder01 );
			
			m_eLightningState = LIGHTNING_STATE.EndLightning;
		}
		
		// far object
		Color tColor = Color.Lerp( Color.white, m_colorMainLight, eAccum );

		for( int i = 0; i < m_iFarMtrlNum; ++i )
		{
			if( m_mtrlFarObject[ i ] != null )
			{
				m_mtrlFarObject[ i ].SetColor( "_Color", tColor );
			}
		}

		// main light
		m_tmMainLight.light.color = Color.Lerp( m_colorLightning, m_colorMainLight, eAccum );
	}
	
	void UpdateEndLightning()
	{
		// Returns to Idle the frame after the bolt, and Idle schedules the next flash.
		m_eLightningState = LIGHTNING_STATE.Idle;
	}

	public void UpdateFishLight()
	{
		// Copied first, so phases without a color override keep the main light color on the second
		// light.
		m_tm2ndLandingLight.light.color = m_tmMainLight.light.color;

		switch( m_eDNState )
		{
			case DAY_NIGHT_CYCLE.StartDayTime :
			case DAY_NIGHT_CYCLE.DayTime :
				m_tm1stLandingLight.light.intensity = 3.5f;
				m_tm2ndLandingLight.light.intensity = 0.77f;
				break;
				
			case DAY_NIGHT_CYCLE.StartDayToSunset :
			case DAY_NIGHT_CYCLE.DayToSunset :
				m_tm1stLandingLight.light.intensity = 3.5f;
				m_tm2ndLandingLight.light.intensity = 0.75f;
				break;
				
			case DAY_NIGHT_CYCLE.StartSunsetTime :
			case DAY_NIGHT_CYCLE.SunsetTime :
				m_tm1stLandingLight.light.intensity = 5.0f;
				m_tm2ndLandingLight.light.intensity = 0.75f;
				m_tm2ndLandingLight.light.color = new Color( 0.82352f, 0.58823f, 0.58823f, 1f );
				break;
				
			case DAY_NIGHT_CYCLE.StartSunsetToNight :
			case DAY_NIGHT_CYCLE.SunsetToNight :
				m_tm1stLandingLight.light.intensity = 5.5f;
				m_tm2ndLandingLight.light.intensity = 0.75f;
				m_tm2ndLandingLight.light.color = new Color( 0.72352f, 0.58823f, 0.58823f, 1f );
				break;
			
			case DAY_NIGHT_CYCLE.StartNightTime :
			case DAY_NIGHT_CYCLE.NightTime :
				m_tm1stLandingLight.light.intensity = 6.5f;
				m_tm2ndLandingLight.light.intensity = 0.95f;
				m_tm2ndLandingLight.light.color = new Color( 0.58823f, 0.58823f, 0.82352f, 1f );
				break;
				
			case DAY_NIGHT_CYCLE.StartNightToNextDay :
			case DAY_NIGHT_CYCLE.NightToNextDay :
				m_tm1stLandingLight.light.intensity = 5.0f;
				m_tm2ndLandingLight.light.intensity = 0.85f;
				m_tm2ndLandingLight.light.color = new Color( 0.58823f, 0.58823f, 0.72352f, 1f );
				break;
				
			// Any other state, such as Invalid or Max, dims both lights to 0.7.
			default :
				m_tm1stLandingLight.light.intensity = 0.7f;
				m_tm2ndLandingLight.light.intensity = 0.7f;
				break;
		}
	}

	void UpdateIdle()
	{
		m_InGameProc = Singleton<InGameProc>.Instance;
	
		// During the lesson a flash is scheduled at once; after it, a flash is scheduled only when
		// the weather object reports one.
		if( UserInfo.eCurrLesson_InGame != UserInfo.LessonInGame.LessonEnd )
		{
			SetLightningFlash();
			m_eLightningState = LIGHTNING_STATE.StartBolt;
		}
		else
		{
			if( m_InGameProc.m_WeatherObject.IsLightningFlash() == true )
			{
				SetLightningFlash();
				m_eLightningState = LIGHTNING_STATE.StartBolt;
			}
		}
	}

	void UpdateStartBolt()
	{
		m_fLightningAccum += Time.deltaTime;
		
		if( m_fLightningAccum > m_fLightningTime )
		{
			m_fLightningAccum = 0;
			m_eLightningState = LIGHTNING_STATE.StartLightning;
		}
	}

	void UpdateInterpolation()
	{
		// m_fLerpT = m_fAccumTime / m_fChangeTime, so 4 s into a 10 s blend gives 0.4. Once past
		// m_fChangeTime, the last applied values stay and only the flag is cleared.
		m_fAccumTime += Time.deltaTime;

		if( m_fAccumTime > m_fChangeTime )
		{
			// 1f에 도달했으면 원복 해 준다.
			m_bChangeTime = false;
			
			// 테스트용
			if( m_bCheat == true )
			{
				// In cheat mode the clock does not advance phases, so the end of the blend moves
				// on to the next Start* state.
				ChangeNextState();
			}
		}
		else
		{
			// m_fAccumTime 이 m_fChangeTime을 넘지 않도록 한다.
			m_fLerpT = m_fAccumTime / m_fChangeTime;
	
			m_fLerpT = Mathf.Clamp( m_fLerpT, 0.0f, 1.0f );
			
			// sky
			InterpolateSky();
			// color, intensity
			InterpolateLightColor();
			InterpolateLightIntensity();
			InterpolateFarObject();
			// fog
			InterpolateFogClr();
		}
	}

	void UpdateStartDayTime()
	{
		// Each Start* handler runs setup and then switches to its steady state, so setup runs once
		// per phase entry.
		SetDayNightCycle();
		
		SetDayNightState( DAY_NIGHT_CYCLE.DayTime );
	}

	void UpdateDayTime()
	{
	}
	
	void UpdateStartDayToSunset()
	{
		// The blend timer is reset before setup so UpdateInterpolation counts from this frame.
		m_fAccumTime = 0f;
		
		// 최초에 한번 update해 준다.
		SetDayNightCycle();
		
		SetDayNightState( DAY_NIGHT_CYCLE.DayToSunset );
	}
	
	void UpdateDayToSunset()
	{
		UpdateInterpolation();
	}

	void UpdateStartSunsetTime()
	{
		SetDayNightCycle();
		
		SetDayNightState( DAY_NIGHT_CYCLE.SunsetTime );
	}
	
	void UpdateSunsetTime()
	{
	}

	void UpdateStartSunsetToNight()
	{
		m_fAccumTime = 0f;
		
		// 최초에 한번 update해 준다.
		SetDayNightCycle();
		
		SetDayNightState( DAY_NIGHT_CYCLE.SunsetToNight );
	}
	
	void UpdateSunsetToNight()
	{
		UpdateInterpolation();
	}

	void UpdateStartNightTime()
	{
		SetDayNightCycle();
		
		SetDayNightState( DAY_NIGHT_CYCLE.NightTime );
		
		// Lightning starts from Idle each night and is dispatched only from NightTime, so flashes
		// stop once night ends.
		m_eLightningState = LIGHTNING_STATE.Idle;
	}
	
	void UpdateNightTime()
	{
		if( m_eLightningState >= 0 )
		{
			m_delUpdateLightningFunc[ (int)m_eLightningState ]();
		}
	}

	void UpdateStartNightToNextDay()
	{
		m_fAccumTime = 0f;
		
		// 최초에 한번 update해 준다.
		SetDayNightCycle();
		
		SetDayNightState( DAY_NIGHT_CYCLE.NightToNextDay );
	}
	
	void UpdateNightToNextDay()
	{
		UpdateInterpolation();
	}
	
	void UpdateStartLightning()
	{
		m_fLightningAccum += Time.deltaTime;
		
		// After 0.215 s the counter restarts at 0, so UpdateLightning's fade begins at the flash
		// color.
		if( m_fLightningAccum > 0.215f )
		{
			m_fLightningAccum = 0;
			m_eLightningState = LIGHTNING_STATE.Lightning;
		}
	}
	
	public void InitCheatDayNightCycle( SCENE_PROC eProc, DAY_NIGHT_CYCLE eCycle )
	{
		// 테스트 모드로 데이낫 싸이클을 구할때.
		switch( eProc )
		{
			// Only InGame fetches scene references, as InitDayNightCycle does, and no sky cache is
			// built here, so sky textures come from Resources.
			case SCENE_PROC.InGame :
			{
				m_InGameProc = Singleton<InGameProc>.Instance;
				m_mtrlSky = m_InGameProc.m_tmSky.GetComponent<Renderer>().material;
				m_tmMainLight = m_InGameProc.m_tmMainLight;
				m_SpriteTexObj = m_InGameProc.m_SpriteTexObject;
				m_meshfilterWater = m_InGameProc.m_tmWaterSurface.GetComponent<MeshFilter>();
				m_tmFarObject = m_InGameProc.m_tmFarObject;
				m_tm1stLandingLight = m_InGameProc.m_tm1stLandingLight;
				m_tm2ndLandingLight = m_InGameProc.m_tm2ndLandingLight;
				
				m_tm1stLandingLight.light.intensity = 6f;
				m_tm1stLandingLight.light.color = new Color( 0.7747f, 0.7747f, 0.7747f, 1f );

			}
			break;
		}

		InitCheatSetting();
		InitSky();
		InitLight();
		InitFarObject();
		InitWaterSurface();
		
		// Loads the chosen phase's sky directly and sets its state; with m_bCheat set, UpdateCycle
		// stays idle and the phase advances only through ChangeNextState.
		InitSkyTexture( eCycle );
		
		SetDayNightState( eCycle );
	}
	
	public void InitCheatSetting()
	{
		m_bCheat = true;
		m_bInitSkyTexture = false;
		
		m_fAccumTime = 0f;
		
		m_bChangeTime = false;
		m_fChangeTime = 10f;

		// test code
		m_iTimeTotal = new int[(int)TIME_TOTAL.Max];
		// No elapsed time in the 1800-second cycle reaches these bounds, so the clock table would
		// not pick a later phase.
		m_iTimeTotal[(int)TIME_TOTAL.EndDayTime] 		= 100000;
		m_iTimeTotal[(int)TIME_TOTAL.EndDayToSunset] 	= 100000;
		m_iTimeTotal[(int)TIME_TOTAL.EndSunsetTime] 	= 100000;
		m_iTimeTotal[(int)TIME_TOTAL.EndSunsetToNight] 	= 100000;
		m_iTimeTotal[(int)TIME_TOTAL.EndNightTime] 		= 100000;
		m_iTimeTotal[(int)TIME_TOTAL.EndNightToNextDay]	= 100000;
	}
	
	void InterpolateNightToDayWaterSurface()
	{
		// Steps the water mesh with the blend: below 0.33 nothing changes, 0.33–0.66 uses mesh 2,
		// 0.66 up to 1 uses mesh 1, and 1 uses mesh 0. For example, t = 0.5 gives mesh 2.
		if( m_fLerpT >= 0.33f )
		{
			int nMeshIdx = -1;
			
			if( m_fLerpT < 0.66f )
			{
				nMeshIdx = 2;
			}
			else if( m_fLerpT < 1 )
			{
				nMeshIdx = 1;
			}
			else
			{
				nMeshIdx = 0;
			}
			
			// Swaps only on a new index and when that mesh has loaded, and remaps the sprite UVs
			// after each swap.
			if( m_iOldMeshIdx != nMeshIdx )
			{
				if( m_meshWater[ nMeshIdx ] != null )
				{
					// 메쉬 교체.
					m_meshfilterWater.mesh = m_meshWater[ nMeshIdx ];
					m_SpriteTexObj.RemapSpriteUV();
					
					m_iOldMeshIdx = nMeshIdx;
				}
			}
		}
	}
}
