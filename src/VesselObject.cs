/*
 * Runs a boat on the map as a small state machine. Each frame, Update calls the handler for the
 * current VESSEL_STATE. Idle waits for a clock minute divisible by a random period. Start shows
 * the boat at one edge. MoveLeft and MoveRight slide it between x = 14 and -14. Stop turns it
 * around once, then hides it. Wait holds until that minute passes, then returns to Idle. While
 * moving, the boat's material is tinted with the main light's colour.
 */
using System;
using UnityEngine;

public class VesselObject : MonoBehaviour
{
	bool m_bGoLeft;

	UpdateVesselFunc[] m_delUpdateVesselFunc;
	VESSEL_STATE m_eVesselState;

	int m_iCurrMin;
	int m_iMoveCnt;

	InGameProc m_InGameProc;
	int m_iStartTime;

	Material m_mtrlVessel;

	Transform m_tmVessel;
	
	private void Init()
	{
		m_eVesselState = VESSEL_STATE.Invalid;

		m_InGameProc = Singleton<InGameProc>.Instance;
		
		if (UnityUtil.GetChild(m_InGameProc.m_objMap.transform, "feb_boat0301", out m_tmVessel))
		{
			GameObject objModel;
			objModel = m_tmVessel.GetChild(0).gameObject;
			if (objModel != null)
			{
				m_mtrlVessel = objModel.renderer.material;
				m_mtrlVessel.shader = Shader.Find("Custom/WC_AlphaVertexLit");
			}

			m_iMoveCnt = 0;
			// The integer Range excludes its maximum, so the launch period is 10 to 19 minutes.
			m_iStartTime = UnityEngine.Random.Range(10, 20);
			m_bGoLeft = true;
			m_tmVessel.position = new Vector3(14, -0.2f, 13.05064f);

			m_tmVessel.gameObject.SetActive(false);

			m_eVesselState = VESSEL_STATE.Idle;
		}
		else
		{
			m_tmVessel = null;

			if (DebugSwitch.bOn)
				Debug.Log("Get Vessel Object FAILED!");
		}
	}

	void SetVesselState( VESSEL_STATE eState )
	{
		m_eVesselState = eState;
	}

	void Start()
	{
		Init();

		// Indexed by (int)m_eVesselState, so this order must match the VESSEL_STATE numbering.
		m_delUpdateVesselFunc = new UpdateVesselFunc[]
		{
			new UpdateVesselFunc( UpdateIdle ),
			new UpdateVesselFunc( UpdateStart ),
			new UpdateVesselFunc( UpdateMoveLeft ),
			new UpdateVesselFunc( UpdateMoveRight ),
			new UpdateVesselFunc( UpdateStop ),
			new UpdateVesselFunc( UpdateWait ),
		};
	}
	
	void Update()
	{
		// Only non-negative states are dispatched.
		if (m_eVesselState >= 0)
			m_delUpdateVesselFunc[(int)m_eVesselState]();
	}

	void UpdateIdle()
	{
		// With m_iStartTime 12, a launch happens when the clock minute is 0, 12, 24, 36 or 48.
		if (DateTime.Now.Minute % m_iStartTime == 0)
			m_eVesselState = VESSEL_STATE.Start;
	}

	void UpdateMoveLeft()
	{
		UpdateVesselObjMtrl();

		Vector3 p;
		
		p = m_tmVessel.position;
		// At 0.15 units per second, the 28-unit crossing takes about 187 seconds.
		p.x -= Time.deltaTime * 0.15f;
		if (p.x < -14)
		{
			p.x = -14;
			m_eVesselState = VESSEL_STATE.Stop;
		}

		m_tmVessel.position = p;
	}
	
	void UpdateMoveRight()
	{
		UpdateVesselObjMtrl();

		Vector3 p;

		p = m_tmVessel.position;
		p.x += Time.deltaTime * 0.15f;
		if (p.x > 14)
		{
			p.x = 14;
			m_eVesselState = VESSEL_STATE.Stop;
		}
		
		m_tmVessel.position = p;
	}
	
	void UpdateStart()
	{
		int randnum = UnityEngine.Random.Range(0, 2);
		// Range(0, 2) yields 0 or 1, so either direction is chosen with equal chance.
		m_bGoLeft = randnum != 0;
		
		m_tmVessel.gameObject.SetActive(true);
		
		if (m_bGoLeft)
		{
			m_eVesselState = VESSEL_STATE.MoveLeft;
			
			m_tmVessel.localEulerAngles = new Vector3(0, 180, 0);
			m_tmVessel.position = new Vector3(14, -0.2f, 13.05064f);
		}
		else
		{
			m_eVesselState = VESSEL_STATE.MoveRight;
			
			m_tmVessel.localEulerAngles = new Vector3(0, 0, 0);
			m_tmVessel.position = new Vector3(-14, -0.2f, 13.05064f);
		}
	}
	
	void UpdateStop()
	{
		m_iMoveCnt++;
		// The first arrival raises the count to 1 and turns the boat back. The second raises it to
		// 2 and hides it, so each launch is one round trip.
		if (m_iMoveCnt > 1)
		{
			m_iMoveCnt = 0;
			m_eVesselState = VESSEL_STATE.Wait;
			m_tmVessel.gameObject.SetActive(false);
		}
		else
		{
			m_bGoLeft = !m_bGoLeft;
			if (m_bGoLeft)
			{
				m_eVesselState = VESSEL_STATE.MoveLeft;
				
				m_tmVessel.localEulerAngles = new Vector3(0, 180, 0);
			}
			else
			{
				m_eVesselState = VESSEL_STATE.MoveRight;
				
				m_tmVessel.localEulerAngles = new Vector3(0, 0, 0);
			}
		}
	}

	private void UpdateVesselObjMtrl()
	{
		if (m_mtrlVessel != null)
			m_mtrlVessel.SetColor("_Color", m_InGameProc.m_tmMainLight.light.color);
	}

	void UpdateWait()
	{
		// Waiting for the minute to change stops a boat that finishes within its launch minute
		// from starting again at once.
		if (DateTime.Now.Minute % m_iStartTime != 0)
			m_eVesselState = VESSEL_STATE.Idle;
	}
}
