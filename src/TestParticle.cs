/*
 * Shows particle effects through the ParticleEffManager on this object. While the move flag is
 * set, Update shifts the position right by 0.2 units per second and shows a MoveHor effect each
 * frame.
 */
using UnityEngine;

public class TestParticle : MonoBehaviour 
{
	Vector3 vcPos;
	
	bool m_bCreateMoveHor = false;
	
	void Start () 
	{
	}
	
	void Update () 
    {
        if ( m_bCreateMoveHor )
        {
            vcPos.x += Time.deltaTime * 0.2f;

            GetParicleEffManager().ShowEffect( ParticleEffType.MoveHor, vcPos );
        }
	}

	void OnGUI ()
	{
	}
	
	
	private void CreateEffect( ParticleEffType eType )
	{
		vcPos = new Vector3( 0f , 1f, -3f );
		GetParicleEffManager().ShowEffect( eType, vcPos );
	}
	
	private ParticleEffManager GetParicleEffManager()
	{
		return this.gameObject.GetComponent< ParticleEffManager >();
	}
}
