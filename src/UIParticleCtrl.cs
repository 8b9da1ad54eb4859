/*
 * Plays coin and cash gain or loss effects, plus fireworks, from a persistent object created on
 * first use under the pop-up layer. Awake clones a particle prefab, and Start looks up that
 * clone's children to use as templates. Static Play calls go through CreateObject, which picks a
 * coroutine by currency and by the sign of the amount. Each coroutine clones a template inactive,
 * places it at a top-bar point, activates it, makes the top bar animate its counter and destroys
 * the clone after a fixed delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIParticleCtrl : MonoBehaviour {

	#region [ Instance ]
	private static UIParticleCtrl _instance;
	
	/// <summary>
	/// AddComponent runs Awake at once, and Awake sets _instance, so the first access already
	/// returns the new component.
	/// </summary>
	public static UIParticleCtrl Instance
	{
		get {
			if(_instance == null) {
				var go = new GameObject("ParticleGod");
				go.AddComponent<UIParticleCtrl>();
				return _instance;
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Needs a UISceneManager to exist, because IViewTiny reads its instance; the object is moved
	/// to the NGUI layer.
	/// </summary>
	void Awake () {
		_trans = transform;
		_go = gameObject;
		
		_instance = this;
		DontDestroyOnLoad(_go);
		_go.layer = LayerMask.NameToLayer("NGUI");
		
		_trans.parent = UISceneManager.IViewTiny;
		_trans.localPosition = Vector3.zero;
		_trans.localScale = Vector3.one;
		var prefab = Resources.Load("UI/Common/ViewParticle");
		var tempGo = Instantiate(prefab) as GameObject;
		tempGo.transform.parent = _trans;
		tempGo.transform.localPosition = Vector3.zero;
		tempGo.transform.localScale = Vector3.one;
		// Removing the clone suffix keeps the child named ViewParticle, and every path looked up
		// in Start begins with that name.
		tempGo.name = tempGo.name.Replace("(Clone)", string.Empty);
		m_tmPanel = tempGo.transform;
	}
	
	void OnDestroy ()
	{
		if (_instance == this) _instance = null;
	}
	
	#endregion

	public const int ID_GOLD = 1;
	public const int ID_CASH = 2;
	public const int ID_XP = 3;
	public const int ID_ENERGY = 4;

	/// <summary>
	/// Pointer position in UI-camera world space, refreshed every frame by Update; GoldPlusAfter
	/// starts its coins from here.
	/// </summary>
	public static Vector3 LastInputPosition = Vector3.zero;
	public static int TempCount = 0;
	public static int TempID = 0;
	public static Vector3 TempPosition = Vector3.zero;

	public ParticleSystem[] m_pariticles;

	public GameObject m_goGoldDown;
	public GameObject m_goGoldGet;

	public GameObject m_goCashDown;
	public GameObject m_goCashGet;
	public GameObject m_goFireWork;
	ParticleSystem m_particleFireWork;

	public Transform m_tmTempFrom;
	public Transform m_tmTempTo;

	Camera m_UICamera;

	Transform _trans;
	GameObject _go;
	Transform m_tmPanel;
	List<GameObject> m_listTempGo = new List<GameObject>();

	void Start ()
	{		
		m_UICamera = UICamera.mainCamera;

		m_goGoldDown = _trans.FindChild("ViewParticle/GoldDown").gameObject;
		m_goGoldGet = _trans.FindChild("ViewParticle/GoldGet").gameObject;
		m_tmTempFrom = _trans.FindChild("ViewParticle/tempFrom") as Transform;
		m_tmTempTo = _trans.FindChild("ViewParticle/tempTo") as Transform;

		// A render queue of 3100 sorts these materials after Unity's default transparent queue of
		// 3000.
		m_goGoldGet.transform.FindChild("coin_1").GetComponent<ParticleSystem>().renderer.material.renderQueue = 3100;

		m_goCashDown = _trans.FindChild("ViewParticle/CashDown").gameObject;
		m_goCashGet = _trans.FindChild("ViewParticle/CashGet").gameObject;

		foreach(var renderer in m_goCashDown.GetComponentsInChildren<Renderer>())
			renderer.material.renderQueue = 3100;

		foreach(var renderer in m_goCashGet.GetComponentsInChildren<Renderer>())
			renderer.material.renderQueue = 3100;
		
		m_goCashDown.SetActive(false);
		m_goCashGet.SetActive(false);

		m_goFireWork = _trans.FindChild("ViewParticle/FireWork").gameObject;
		m_goFireWork.SetActive(true);

		foreach(var renderer in m_goFireWork.GetComponentsInChildren<Renderer>())
			renderer.material.renderQueue = 3100;

		// Playing and then stopping leaves the firework stopped, so nothing shows until
		// PlayFireWork(true).
		m_particleFireWork = m_goFireWork.transform.GetChild(0).particleSystem;
		m_particleFireWork.Play();
		m_particleFireWork.Stop();
	}

	void Update()
	{
		LastInputPosition = InputPosition;
	}

	void ClearTemp()
	{
		for(int i = 0; i < m_listTempGo.Count; i ++)
		{
			Destroy(m_listTempGo[i]);
			m_listTempGo[i] = null;
		}

		m_listTempGo = new List<GameObject>();
	}

	/// <summary>
	/// Clones start inactive so that callers can place them before they begin playing; each sits
	/// under the ViewParticle clone at its origin with unit scale.
	/// </summary>
	GameObject GiveNew(GameObject prefab)
	{
		var tempGo = Instantiate(prefab) as GameObject;
		tempGo.SetActive(false);
		tempGo.transform.parent = m_tmPanel;
		tempGo.transform.localPosition = Vector3.zero;
		tempGo.transform.localScale = Vector3.one;

		return tempGo;
	}

	/// <summary>
	/// Moves the tempFrom and tempTo markers, which are children of the ViewParticle clone, to the
	/// given world points.
	/// </summary>
	void SetInc_FromTo(Vector3 worldFromPos, Vector3 worldToPos)
	{
		m_tmTempFrom.position = worldFromPos;
		m_tmTempTo.position = worldToPos;
	}

	void SetDec_Point(GameObject go, Vector3 worldPos)
	{
		go.transform.position = worldPos;
	}

	/// <summary>
	/// If the top bar exists but is hidden, only its values are refreshed and no effect plays, even
	/// when count is zero. Otherwise the sign of count picks gain or loss; for example,
	/// PlayGold(-50, p) runs GoldMinusAfter. IDs other than gold and cash do nothing further.
	/// </summary>
	void CreateObject(int count, int id, Vector3 world_pos)
	{
		if (View_UserInfo_TopBar.Info_Instance != null && !View_UserInfo_TopBar.Info_Instance.gameObject.activeInHierarchy)
		{
			View_UserInfo_TopBar.Info_Instance.UpdateValueWithInActive();
			return;
		}

		if (count == 0) return;

		var world_input_pos = world_pos;

		if (id == ID_GOLD)
		{
			if (count > 0)
			{
				SoundManager.Instance.PlayUISound(UI_SOUND.EarnGold);

				StartCoroutine(GoldPlusAfter(count, world_pos));

				// Gold quests and achievements advance only for gains, and only once the in-game
				// lesson has reached LessonEnd.
				if (UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonEnd)
				{
					UserInfo.UpdateQuest_CollectGold(count);

					AchievementInfo.UpdateAchievementGold(UserInfo.Data.m_iGold);
					UserInfo.CheckQuestCompleteAndShow();
				}
			}
			else
			{
				StartCoroutine(GoldMinusAfter());
			}
		}
		else if (id == ID_CASH)
		{
			if (count > 0)
			{
				StartCoroutine(CashPlusAfter(count, world_pos));
			}
			else
			{
				StartCoroutine(CashMinusAfter());
			}
		}
	}

	/// <summary>
	/// The top bar is checked again after a wait because it can be destroyed in the meantime; the
	/// clone lives about 1.2 seconds in total (0.25 + 0.95).
	/// </summary>
	IEnumerator GoldPlusAfter(int count, Vector3 world_input_pos)
	{
		yield return null;

		if(View_UserInfo_TopBar.Info_Instance == null)
			yield break;


		var tempGo = GiveNew(m_goGoldGet);
		var toPos = View_UserInfo_TopBar.GOLDPOS;

		// The path starts at LastInputPosition, not at world_input_pos, and ends at the top bar's
		// gold point.
		SetInc_FromTo(LastInputPosition, toPos);
		// One frame passes with the markers already set before the clone is activated.
		yield return null;
		
		tempGo.SetActive(true);
		yield return new WaitForSeconds(0.25f);

		if(View_UserInfo_TopBar.Info_Instance == null)
		{
			Destroy(tempGo);
			yield break;
		}

		View_UserInfo_TopBar.Info_Instance.GoldRunItUP();
		SoundManager.Instance.PlayUISound(UI_SOUND.GoldFalling);

		yield return new WaitForSeconds(0.95f);
		Destroy(tempGo);
	}

	IEnumerator GoldMinusAfter()
	{
		yield return null;

		if(View_UserInfo_TopBar.Info_Instance == null)
			yield break;

		// Loss effects appear at the counter itself rather than at the pointer.
		var tempGo = GiveNew(m_goGoldDown);
		var fallPoint = View_UserInfo_TopBar.GOLDPOS;
		
		tempGo.transform.position = fallPoint;
		yield return null;

		if(View_UserInfo_TopBar.Info_Instance == null)
		{
			Destroy(tempGo);
			yield break;
		}
		
		tempGo.SetActive(true);
		
		View_UserInfo_TopBar.Info_Instance.GoldRunItDOWN();
		SoundManager.Instance.PlayUISound(UI_SOUND.GoldFalling);
		yield return new WaitForSeconds(1.1f);
		
		Destroy(tempGo);
	}

	IEnumerator CashPlusAfter(int count, Vector3 world_input_pos)
	{
		yield return null;
		
		if(View_UserInfo_TopBar.Info_Instance == null)
			yield break;
		
		GameObject tempGo = GiveNew(m_goCashGet);
		var fallPoint = View_UserInfo_TopBar.CASHPOS;
		
		tempGo.transform.position = fallPoint;
		yield return null;
		
		if(View_UserInfo_TopBar.Info_Instance == null)
		{
			Destroy(tempGo);
			yield break;
		}
		
		tempGo.gameObject.SetActive(true);
		// The first child's particle system is started explicitly once the clone is active.
		tempGo.transform.GetChild(0).particleSystem.Play();
		
		View_UserInfo_TopBar.Info_Instance.CashRunItUP();
		SoundManager.Instance.PlayUISound(UI_SOUND.GoldFalling);
		yield return new WaitForSeconds(1.5f);
		
		Destroy(tempGo);
	}

	IEnumerator CashMinusAfter()
	{
		yield return null;
		
		if(View_UserInfo_TopBar.Info_Instance == null)
			yield break;
		// Waits one more frame than CashPlusAfter before cloning.
		yield return null;
		
		GameObject tempGo = GiveNew(m_goCashDown);
		var fallPoint = View_UserInfo_TopBar.CASHPOS;
		
		tempGo.transform.position = fallPoint;
		yield return null;
		
		if(View_UserInfo_TopBar.Info_Instance == null)
		{
			Destroy(tempGo);
			yield break;
		}
		
		tempGo.gameObject.SetActive(true);
		tempGo.transform.GetChild(0).particleSystem.Play();
		
		View_UserInfo_TopBar.Info_Instance.CashRunItDOWN();
		SoundManager.Instance.PlayUISound(UI_SOUND.GoldFalling);
		yield return new WaitForSeconds(1.5f);
		
		Destroy(tempGo);
	}

	void Nothing()
	{}

	/// <summary>
	/// Reading Instance creates the controller on first use, so calling this is enough to bring the
	/// controller up.
	/// </summary>
	public static void PlayGold(int count, Vector3 pos)
	{
		if(Instance != null)
		{
			Instance.CreateObject(count, ID_GOLD, pos);
		}
	}

	public static void PlayCash(int count, Vector3 pos)
	{
		if(Instance != null)
		{
			Instance.CreateObject(count, ID_CASH, pos);

		}
	}
	public static void PlayEnergy(int count, Vector3 pos)
	{
		if(Instance != null)
		{
			Instance.CreateObject(count, ID_ENERGY, pos);
		}
	}
	public static void PlayExp(int count, Vector3 pos)
	{
		if(Instance != null)
		{
			Instance.CreateObject(count, ID_XP, pos);
		}
	}

	/// <summary>
	/// false stops emission without removing the object; the sound plays only when starting.
	/// </summary>
	public static void PlayFireWork(bool isPlay = true)
	{
		if(Instance != null)
		{
			if(isPlay) {
				Instance.m_particleFireWork.Play();
				SoundManager.Instance.PlayUISound(UI_SOUND.Firework);
			}else{
				Instance.m_particleFireWork.Stop();
			}
		}
	}

	public static void SetTempPosition()
	{
		TempPosition = InputPosition;
	}

	public static void ShowToolTip(string msg, Transform tmParent, TextAnchor eAnchor)
	{
	}

	IEnumerator XpPlusAfter(int count, Vector3 world_input_pos)
	{
		yield return null;
	}

	/// <summary>
	/// Converts the mouse position through the UI camera cached in Start. The zero result applies
	/// only without an instance, but reading Instance here creates one first.
	/// </summary>
	public static Vector3 InputPosition
	{
		get
		{
			if (Instance == null) return Vector3.zero;

			var v = Vector3.zero;

			v = Input.mousePosition;
			v = Instance.m_UICamera.ScreenToWorldPoint(v);
			return v;
		}
	}

	/// <summary>
	/// Unlike Instance, this never creates the controller.
	/// </summary>
	public static bool IsExists
	{
		get { return (_instance != null) ; }
	}

	public static bool IsInputPosition
	{
		get
		{
			return (Input.touchCount > 0);
		}
	}
}
