/*
 * Draws a one-time button that loads the TestFishAnimate scene by name. The flag hides the button
 * after the first press.
 */
using UnityEngine;

public class EnableFishAnimate : MonoBehaviour
{
    public EnableFishAnimate Instance;

    private string m_strAniamteScene = "TestFishAnimate";

    private bool m_bInit = true;

    void Awake()
    {
        this.m_bInit = true;
        Instance = this;
        AddTestScene();
    }

    void OnGUI()
    {
        if( m_bInit && GUI.Button( new Rect( 0, 0, 100, 40 ), "TestAniamte" ) )
        {
            this.m_bInit = false;
            Application.LoadLevel( m_strAniamteScene );
        }
    }

    void AddTestScene()
    {
    }
}
