using UnityEngine;

public class TestRTMesh : MonoBehaviour 
{
	public TestRTCamera m_rt;
	
	void Start () 
	{
        renderer.material.SetTexture( "_MainTex", m_rt.m_RenderTexture );
	}

    // Update is called once per frame
    void Update () 
	{
	}
}
