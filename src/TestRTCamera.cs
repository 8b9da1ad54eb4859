/*
 * Creates a 256 by 256 ARGB32 render texture with a 16-bit depth buffer, clamped, bilinear and
 * without mipmaps. It makes this object's camera draw into that texture instead of the screen and
 * exposes it for other components.
 */
using UnityEngine;

public class TestRTCamera : MonoBehaviour 
{
	public RenderTexture m_RenderTexture;
	
    void Awake() 
	{
		 m_RenderTexture = new RenderTexture( 256, 256, 16, RenderTextureFormat.ARGB32 ); 
         m_RenderTexture.wrapMode = TextureWrapMode.Clamp;
         m_RenderTexture.useMipMap = false;
         m_RenderTexture.isPowerOfTwo = true;
         m_RenderTexture.filterMode = FilterMode.Bilinear;
         m_RenderTexture.Create();
		
		
        camera.targetTexture = this.m_RenderTexture;
        camera.depthTextureMode = DepthTextureMode.None;
        
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
