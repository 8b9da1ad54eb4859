/*
 * Adds a RodObject at start and, while m_bStart is true, moves it to the next ROD_STATE value each
 * time more than four seconds have passed, by casting an incrementing counter.
 */
using UnityEngine;

public class TestRod : MonoBehaviour 
{
	void Start () 
	{
		Debug.LogError( "Start" );
        gameObject.AddComponent< RodObject >();
	}
	
    bool m_bStart;
    // Update is called once per frame
    void Update () 
	{
	    if ( true == this.m_bStart && ( Time.time - m_fCurTime ) > 4  )
	    {
	        gameObject.GetComponent< RodObject >().SetRodState( ( ROD_STATE )m_nState++ );
	        m_fCurTime = Time.time;
	    }
	}
	
    float m_fCurTime;
    int m_nState = 0;

	void OnGUI()
	{
	}
}
