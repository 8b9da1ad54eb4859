/*
 * Drives a horizontally dragged strip of children. Dragging moves Target and keeps m_tmCenter at
 * Target's negated local position. Releasing moves an attract point one AttractSpan in the drag
 * direction, and Update lerps toward it. RePosition wraps far children to the other side so the
 * strip loops. CenterOn instead aims the attract point at a chosen child. On arrival, the index of
 * the centered child goes to OnFinish and the component disables itself.
 */
using UnityEngine;
using System.Collections;

public class TestDrag : MonoBehaviour {

	public float DragStength = 1.5f;
	
	public float AttractSpeed = 6f;
	public float AttractSpan = 200f;
	public System.Action<int> OnFinish;
	
	public System.Action OnDragStart;
	
	public GameObject Target;
	public Transform[] TargetChild;
	public Transform m_tmCenter;
	private float m_fLeftBound;
	private float m_fRightBound;
	private Transform m_tmTarget;
	private Camera m_UICamera;
	
	
	//-----------------------
	private Vector3 v3AttractPoint;
	private Vector3 v3CurrMiddlePoint;		//current Middle World Position
	
	private bool m_bAttract;
	private bool m_bRightDir;
	
	
	
	//------------------------------------------
	void Awake()
	{
		m_UICamera = UICamera.mainCamera;

		m_tmTarget = Target.transform;
		RePosition();
		
	 	// Update runs only while a drag or a snap is active; OnPress and CenterOn enable it again.
	 	this.enabled = false;
	}
	
	private float m_fSpeedScale = 1f;
	public void CenterOn(ChestType type)
	{
		this.enabled = true;
		StartCoroutine(_CenterOn(type));
	}
	private bool m_bNamedMode = false;
	IEnumerator _CenterOn(ChestType type)
	{
		// A snap still in flight is jumped to its end and rewrapped, so the scan below reads
		// settled positions.
		if(m_bAttract)
		{
			m_tmTarget.localPosition = v3AttractPoint;
			m_bAttract = false;
			m_fSpeedScale = 1f;
			RePosition();
			yield return null;
		}
		
		// With no child on the center, currIdx stays 0; with several, the last one wins.
		int currIdx = 0;
		for(int i= 0; i < TargetChild.Length; i++)
		{
			if((TargetChild[i].position - m_tmCenter.position).sqrMagnitude <= 0.01f)
			{
				currIdx = i;
			}
		}
		
		ChestType currType = (ChestType)currIdx;
		
		Transform tmTemp = null;
		//-----------------
		switch(type)
		{
			case ChestType.Nil:
				tmTemp = TargetChild[currIdx];
				break;
				
			case ChestType.King:
				tmTemp = TargetChild[0];
				break;
				
			case ChestType.Silver:
				tmTemp = TargetChild[1];
				break;
				
			case ChestType.Copper:
				tmTemp = TargetChild[2];
				break;
		}
		
		m_bAttract = true;
		m_bNamedMode = true;
		m_fSpeedScale = 1f;
		v3AttractPoint = -tmTemp.localPosition;
	}
	
	
	
	
	
	//-------------------------------
	void Update()
	{
		//move change
		RePosition();
		
		//switch-----------------
		if(m_bAttract)
		{
			// The speed scale grows by 0.1 each frame, so the approach speeds up. At 60 fps with
			// AttractSpeed 6, the first frame covers 10% of the gap and the next covers 11%.
			m_tmTarget.localPosition = Vector3.Lerp(m_tmTarget.localPosition, v3AttractPoint, Time.deltaTime * AttractSpeed * m_fSpeedScale);
			m_fSpeedScale += 0.1f;
			
			m_tmCenter.localPosition = -m_tmTarget.localPosition;
			
			if((m_tmTarget.localPosition - v3AttractPoint).sqrMagnitude < 0.01f)
			{
				m_tmTarget.localPosition = v3AttractPoint;
				m_bAttract = false;
				
				m_bNamedMode = false;
				
				RePosition();

				if(OnFinish != null)
				{
					int targetIdx = 0;
					for (int i= 0; i < TargetChild.Length; i++)
					{
						if((TargetChild[i].position - m_tmCenter.position).sqrMagnitude <= 0.01f)
						{
							targetIdx = i;
							break;
						}
					}
					
					OnFinish(targetIdx);
					ViewMask.Instance.Lock(false);
				}

				m_fSpeedScale = 1f;
				this.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Distances are rounded before they are compared with twice AttractSpan. With span 200, a
	/// child 400 or more to the right moves 600 left, and one 400 or more to the left moves 600
	/// right.
	/// </summary>
	void RePosition()
	{
		if(m_bNamedMode)
		{
			return;
		}

		Vector3 v3Center = m_tmCenter.localPosition;
		Vector3 v3Temp;
		float dis = 0f;
		bool bOnLimit = false;
		bool bOverLimit = false;
		for(int i = 0; i < TargetChild.Length; i++)
		{
			v3Temp = TargetChild[i].localPosition;
			dis = Mathf.RoundToInt(Vector3.Distance(v3Temp,v3Center));
			bOnLimit = Mathf.Abs(dis - AttractSpan * 2) <= 0.01f;
			bOverLimit = dis >= AttractSpan * 2;

			if(v3Temp.x > v3Center.x)
			{
				if(bOnLimit || bOverLimit)
				{
					v3Temp.x -= AttractSpan * 3;
				}
			}
			else if(v3Temp.x < v3Center.x)
			{
				if(bOnLimit || bOverLimit)
				{
					v3Temp.x += AttractSpan * 3;
				}
			}

			TargetChild[i].localPosition = v3Temp;
		}
	}
	
	void OnDrag(Vector2 delta)
	{
		Vector3 d = delta;
		
		m_bRightDir = d.x > 0;
		 
		 d.y = 0f;
		 d.z = 0f;
		 
		 d.x *= DragStength;
		 
		 m_tmTarget.localPosition += d;
		 
		 m_tmCenter.localPosition = -m_tmTarget.localPosition;
	}
	
	
	
	/// <summary>
	/// On release, the step is added to the previous attract point, not to Target's current
	/// position. A long drag therefore still advances one slot, and the ViewMask stays locked until
	/// Update finishes the snap.
	/// </summary>
	void OnPress(bool isPress)
	{
		UISceneManager.EscapeLock = isPress;
		
		
		if(isPress)
		{
			this.enabled = true;
			
			if(OnDragStart != null)
			{
				OnDragStart();

			}
			
		}
		else
		{
			m_fSpeedScale = 1f;
			
			if(m_bRightDir)
			{
				v3AttractPoint.x += AttractSpan;
			}
			else
			{
				v3AttractPoint.x -= AttractSpan;
			}
			
			ViewMask.Instance.Lock(true);
		}
		
		m_bAttract = !isPress;
	}
	


}
