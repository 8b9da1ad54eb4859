/*
 * Drives the in-game scene. Awake publishes the static Instance and caches the particle manager.
 * Start creates a SceneProcedure in the InGame state, and Update advances it every frame.
 * OnDestroy moves it to EndProc and clears Instance.
 */
using UnityEngine;

public class SceneMgr_InGame : MonoBehaviour
{
	public static SceneMgr_InGame Instance;

	public bool m_bPauseShow;

	static PopupDelegateUpdateUI m_delegateHide;
	private static SCENE_PROC m_eSceneProc;

	public static SCENE_PROC eSceneProc
	{
		set{ m_eSceneProc = value;}
		get{ return m_eSceneProc;}
	}

	InGameProc m_InGameProc;
	public SceneProcedure	m_SceneProc;

	ParticleEffManager m_objParticleEffManager;

	public GameObject m_objText;

	public bool m_bIsPlayingMoveHor = false;
	public bool m_bIsPlayingRewind = false;

	public bool IsInGamePause { get { return m_bPauseShow; } }

	void Awake ()
	{
		Instance = this;

		m_objParticleEffManager = this.gameObject.GetComponent<ParticleEffManager>();
	}

	public ParticleEffManager GetParicleEffManager()
	{
		return m_objParticleEffManager;
	}

	void OnDestroy()
	{
		m_SceneProc.ChangeState( Singleton<EndProc>.Instance );
		Instance = null;
	}

	// Use this for initialization
	void Start ()
	{
		m_SceneProc = new SceneProcedure();
		m_SceneProc.Init( SCENE_PROC.InGame );

		m_InGameProc = Singleton<InGameProc>.Instance;

		// Unlocks input once the scene procedure has been set up.
		InGameData.bInputLock = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		m_SceneProc.Update();
	}

}
