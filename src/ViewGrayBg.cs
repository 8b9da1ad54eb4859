using UnityEngine;



public class ViewGrayBg : MonoBehaviour
{
	private static ViewGrayBg _instance;
	//--- Variables -----
	private delegate void BGRun();
	private BGRun[] m_run;

	private GrayBGState m_state;

	public UIPanel m_panel;
	public UISprite m_sprN1;
	private float m_alpha;
	//-------------------

	public static ViewGrayBg	 Instance{	get { return _instance; }} // end Instance
	private GameObject mGo;
	private void Awake()
	{
		mGo = gameObject;
		_instance = this;
		
		// Array  Length equals GrayBGState Count, must be.
		m_run	= new BGRun[]{ 
			new BGRun(_Wait),
			new BGRun(_Reset),
			new BGRun(_Up),
			new BGRun(_Down)
		};
		m_sprN1.GetComponent<OnclickEnhance>().onClick = delegate (GameObject o) {
			if(TinyPanelMgr.QueueSize<=0){
				SetState(GrayBGState.Reset, 0);
			}
		};
	} // end Awake
	
	//---------------------
	/// <summary>
	/// Sets the state.
	/// </summary>
	/// <param name="state">State.</param>
	/// <param name="depth">Depth.</param>
	public void SetState(GrayBGState state, int depth)
	{
		m_state = state;
		m_panel.depth = depth-1;
		if(state!=GrayBGState.Wait){
			mGo.SetActive(true);
		}
	} // end SetState
	
	void Update()
	{
		if(m_state>GrayBGState.Wait)
		{
			m_run[(int)m_state].Invoke();
		}
	} // end Update
	
	//-------------
	private void _Wait()
	{
		
	} // end _Wait
	
	private void _Reset()
	{
		m_panel.depth = -1;
		m_sprN1.alpha = 0;
		m_state = GrayBGState.Wait;
		mGo.SetActive(false);
	} // end _Reset
	
	private void _Up()
	{
		m_sprN1.alpha = 0.45f;
		m_state = GrayBGState.Wait;
	} // end _Up
	
	private void _Down()
	{
		float alpha = m_sprN1.alpha;
		if(alpha>0){
			m_sprN1.alpha -= (RealTime.deltaTime*3);
		}else{
			m_state = GrayBGState.Reset;
		}
	} // end _Down

} // end ViewGrayBg
