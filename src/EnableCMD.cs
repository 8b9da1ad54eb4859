/*
 * Debug toggle that draws a button on the main UI scene only, which shows or hides the UI_CMD
 * prefab.
 */
using UnityEngine;

public class EnableCMD : MonoBehaviour 
{
	public EnableCMD Instance;
	
	private GameObject m_objUICMD;
	
	bool m_bShowUICMD = false;
	
	void Awake()
	{
		this.Instance = this;
	}
    void OnGUI()
    {
		if( UISceneManager.Instance.m_CurrSceneType == SCENEType.UI_Main &&  GUI.Button( new Rect( 0, 400, 40, 40 ), "TestLevel" ) )
        {
            m_bShowUICMD = !m_bShowUICMD;
            
            ShowUICMD( m_bShowUICMD );
        }
    }
    
    private void ShowUICMD( bool bShow )
    {
		// The panel is loaded once and parented to the view scene with zero local position and
		// unit scale. Later toggles only change its active state.
		if( this.m_objUICMD == null )
		{
			this.m_objUICMD = Instantiate( Resources.Load( "UI/Common/UI_CMD" ) ) as GameObject;
			this.m_objUICMD.transform.parent = UISceneManager.Instance.tmViewScene;
        	this.m_objUICMD.transform.localPosition = new Vector3( 0f, 0f, 0f );
        	this.m_objUICMD.transform.localScale = Vector3.one;
		}
		m_objUICMD.gameObject.SetActive( bShow );

		this.m_bShowUICMD = bShow;
		
	}
}
