/*
 * Runs a train across the map on a clock schedule. Init finds the child named "feb_train0204"
 * under the map and parks it hidden at x = 14, and Update dispatches by state. At a local minute
 * divisible by five, during the listed daytime states, the train appears at a random end and
 * crosses to the other. It then reverses once, hides, and waits for the minute to change before
 * idling again.
 */
using UnityEngine;
using System;

public class TrainObject : MonoBehaviour 
{
	private bool					m_bGoLeft;

	private UpdateTrainFunc[]		m_delUpdateTrainFunc;

	private TRAIN_STATE				m_eTrainState;

	private int						m_iCurrMin;
	private int						m_iMoveCnt;
	private InGameProc				m_InGameProc;
	private int						m_iStartTime;

	private Transform				m_tmTrain;

	private void Init()
	{
		m_eTrainState		= TRAIN_STATE.Invalid;
		m_InGameProc		= Singleton<InGameProc>.Instance;

		// Without this child the state stays Invalid, so Update never dispatches.
		if(UnityUtil.GetChild(m_InGameProc.m_objMap.transform, "feb_train0204", out m_tmTrain) == false)
		{
			m_tmTrain = null;

			if(DebugSwitch.bOn)
			{
				Debug.Log("Get Train Object FAILED!");
			}

			return;
		}

		m_iMoveCnt	= 0;
		m_iStartTime= 5;
		m_bGoLeft	= true;

		m_tmTrain.position = new Vector3(14.0f, 0, 13.05064f);
		m_tmTrain.gameObject.SetActive(false);

		m_eTrainState = TRAIN_STATE.Idle;
	}

	private void SetTrainState(TRAIN_STATE eState)
	{
		m_eTrainState = eState;
	}

	void Start()
	{
		Init();

		// The entry order must match TRAIN_STATE's integer values, which Update uses as indices.
		m_delUpdateTrainFunc = new UpdateTrainFunc[] 
		{
			new UpdateTrainFunc(UpdateIdle),
			new UpdateTrainFunc(UpdateStart),
			new UpdateTrainFunc(UpdateMoveLeft),
			new UpdateTrainFunc(UpdateMoveRight),
			new UpdateTrainFunc(UpdateStop),
			new UpdateTrainFunc(UpdateWait),
		};
	}

	void Update() 
	{
		if ((int)m_eTrainState < 0)
			return;

		m_delUpdateTrainFunc[(int)m_eTrainState]();
	}

	void UpdateIdle()
	{
		if((DateTime.Now.Minute % m_iStartTime) == 0)
		{
			switch(m_InGameProc.m_DayNightCycle.GetDayNightState())
			{
			case DAY_NIGHT_CYCLE.StartDayTime:
			case DAY_NIGHT_CYCLE.DayTime:
			case DAY_NIGHT_CYCLE.StartDayToSunset:
			case DAY_NIGHT_CYCLE.DayToSunset:
				m_eTrainState = TRAIN_STATE.Start;
				break;
			}
		}
	}

	void UpdateMoveLeft()
	{
		Vector3		vPos = m_tmTrain.position;
		// At 1.5 units per second, the 28-unit span from 14 to -14 takes about 18.7 seconds.
		vPos.x	-= Time.deltaTime * 1.5f;

		if(vPos.x < -14.0f)
		{	
			vPos.x		= -14.0f;
			m_eTrainState	= TRAIN_STATE.Stop;
		}

		m_tmTrain.position = vPos;
	}

	void UpdateMoveRight()
	{
		Vector3		vPos = m_tmTrain.position;
		vPos.x	+= Time.deltaTime * 1.5f;

		if(vPos.x > 14.0f)
		{	
			vPos.x			= 14.0f;
			m_eTrainState	= TRAIN_STATE.Stop;
		}

		m_tmTrain.position = vPos;
	}

	void UpdateStart()
	{
		// Range with integer bounds excludes the upper one, so nDir is 0 or 1.
		int		nDir	= UnityEngine.Random.Range(0, 2);
		m_bGoLeft		= nDir == 0 ? false : true;
		
		m_tmTrain.gameObject.SetActive(true);		

		if(m_bGoLeft)
		{
			m_eTrainState = TRAIN_STATE.MoveLeft;
			m_tmTrain.position = new Vector3(14.0f, 0, 13.05064f);
		}
		else
		{
			m_eTrainState = TRAIN_STATE.MoveRight;
			m_tmTrain.position = new Vector3(-14.0f, 0, 13.05064f);
		}
	}

	void UpdateStop()
	{
		m_iMoveCnt++;

		// The count reaches 2 only on the second stop, so each run is two passes, out and back.
		if(m_iMoveCnt > 1)
		{
			m_iMoveCnt = 0;
			m_eTrainState = TRAIN_STATE.Wait;
			m_tmTrain.gameObject.SetActive(false);
		}
		else
		{
			m_bGoLeft = !m_bGoLeft;
			if(m_bGoLeft)
				m_eTrainState = TRAIN_STATE.MoveLeft;
			else
				m_eTrainState = TRAIN_STATE.MoveRight;
		}
		
	}

	void UpdateWait()
	{
		// Waiting until the minute is no longer a multiple of five keeps Idle from starting a
		// second run in the same minute.
		if((DateTime.Now.Minute % m_iStartTime) != 0)
			m_eTrainState = TRAIN_STATE.Idle;
	}
}
