/*
 * Component whose Start calls Init, which stores the InGameProc singleton in m_InGameProc. Its
 * public fields are serialized by Unity and can be set in the inspector, while the private fields
 * hold per-instance state.
 */
using UnityEngine;

public class NightTexAniObject : MonoBehaviour 
{
	private bool			m_bTexAniOn;

	private float			m_fAccumAniTime;
	private float			m_fAniFrameTime;
	private float			m_fNextTexDist;
	private float			m_fNextTexRatio;
	public float			m_fPadding;
	public float			m_fTotTexSize;	
	public float			m_fUnitTexSize;

	public int				m_iAniFramePerSec;
	public int				m_iColumnCnt;	
	private InGameProc		m_InGameProc;
	public int				m_iRowCnt;
	private int				m_iTexNum;
	public int				m_iTotColumnNum;
	public int				m_iTotRowNum;

	private Material		m_mtrlSpriteAni;

	private GameObject		m_objNeonChild;
	

	#region function Init()

	/// <summary>
	/// 초기화
	/// </summary>
	private void Init()
	{
		m_InGameProc				= Singleton<InGameProc>.Instance;
	}

	#endregion	
	#region function Start()

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start () 
    {		
		Init();
    }

	#endregion	
}
