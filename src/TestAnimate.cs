/*
 * Test harness for fish animations. At start it finds the scene object named after the selected
 * fish ID. Its buttons either load scene index 4 or pass that ID and object to the FishAnimation
 * singleton. WriteAnimations shows one fish from the dictionary, hides the rest and sets its first
 * child's local y to the selection index.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestAnimate : MonoBehaviour
{
    public TestAnimate Instance;
    
    /// <summary>
    /// With m_nCurSel at 0 the selected ID is the first entry, Fish_01_01_01.
    /// </summary>
    private string[] m_strFishIDArr = { "Fish_01_01_01", "Fish_01_03_14", "Fish_01_01_01", "Fish_01_01_01", "Fish_01_01_01" };
    public GameObject prefab;
    
    void Start()
    {
        LoadFish();
    }

    void Awake()
    {
        this.Instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }
    
    GameObject m_objReadFish;
    
    int m_nCurSel = 0;
    
    private Dictionary< string, GameObject > m_DicFishObj = new Dictionary< string, GameObject >();
    
    void WriteAnimations( GameObject objFish )
    {    
        objFish.SetActive( true );
        objFish.transform.localPosition = new Vector3( 0f, 0f, 0f );

        foreach ( KeyValuePair< string, GameObject > pairFish in this.m_DicFishObj )
        {
            if ( pairFish.Value != objFish )
            {
                pairFish.Value.SetActive( false );
            }
        }
        GameObject objAnimateFish = objFish.transform.GetChild( 0 ).gameObject;
        objAnimateFish.transform.localPosition = new Vector3( 0f, ( float ) this.m_nCurSel, 0f );
        
    }
    void OnGUI()
    {
        if ( GUI.Button( new Rect( 200, 0, 100, 100 ), "JumpScene" ) )
        {
            Application.LoadLevel( 4 );
        }

        if ( GUI.Button( new Rect( 200, 200, 100, 100 ), "Read" ) )
        {
            Singleton< FishAnimation >.Instance.AddFishAnimation( this.m_strFishIDArr[ m_nCurSel ], m_objReadFish );
        }
    }
    
    void LoadFish()
    {
        // GameObject.Find only returns active objects, so an inactive or missing fish leaves this
        // null.
        m_objReadFish = GameObject.Find( this.m_strFishIDArr[ m_nCurSel ] );
    }
    
    void OnLevelWasLoaded()
    {

    }
}
