/*
 * Logs the cosine of half pi, formatted to two decimals, once at start.
 */
using UnityEngine;

public class TestChatScene : MonoBehaviour
{
    void Start()
    {
        print( "cos90 = 0  ," + Mathf.Cos( ( Mathf.PI / 2 ) ).ToString( "F2" ) );
    }
    
    void Update () 
    {
	}
}
