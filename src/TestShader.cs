/*
 * Builds a render-to-texture chain for testing the DOF_GUNIL shader. TestShader1's camera renders
 * into a 1024 texture with depth. After each render it blits that texture into one 256 texture and
 * then into a second through pass 0 of a material built from the shader, while a loop animation
 * drives the shader's _AccumOrig value. TestShader2's camera renders into its own 1024 texture,
 * and TestShaderResult shows the last texture of each on two planes.
 */
using UnityEngine;

public class TestShader1 : MonoBehaviour 
{
    public Material dof;
    public RenderTexture tex0;
    public RenderTexture tex1;
    public RenderTexture tex2;
    public LoopAnimation ani = new LoopAnimation(3); 
    void Awake() 
    {
        
        tex0 = new RenderTexture( 1024, 1024, 16, RenderTextureFormat.ARGB32 ); 
         tex0.wrapMode = TextureWrapMode.Clamp;
         tex0.useMipMap = false;
         tex0.isPowerOfTwo = true;
         tex0.filterMode = FilterMode.Bilinear;
         tex0.Create();
         
         tex1 = new RenderTexture( 256, 256, 0, RenderTextureFormat.ARGB32 ); 
         tex1.wrapMode = TextureWrapMode.Clamp;
         tex1.useMipMap = false;
         tex1.isPowerOfTwo = true;
         tex1.Create();
        
        tex2 = new RenderTexture( 256, 256, 0, RenderTextureFormat.ARGB32 ); 
         tex2.wrapMode = TextureWrapMode.Clamp;
         tex2.useMipMap = false;
         tex2.isPowerOfTwo = true;
         tex2.filterMode = FilterMode.Bilinear;
         tex2.Create();
        
        
        camera.targetTexture = this.tex0;
        camera.depthTextureMode = DepthTextureMode.None;
        
        Shader shader = Resources.Load( "Shader/DOF_GUNIL" ) as Shader;
        dof = new Material( shader );
        // Replaces the field's initial LoopAnimation. Its callback sets _AccumOrig to 1.5 times
        // the value it receives, and Update advances it every frame.
        ani = new LoopAnimation( 1f, ( float v ) => {
            dof.SetFloat( "_AccumOrig",v * 1.5f ); } );
        
    }
    
    void OnPostRender() 
    {
        Graphics.Blit( this.tex0, this.tex1, dof , 0 );
        Graphics.Blit( this.tex1, this.tex2, dof , 0 );
    }
    
    void Update() 
    {
        ani.Update();
    }
}
public class TestShader2 : MonoBehaviour 
{
    public TestShader1 shader1;
    public RenderTexture tex0;
    void Awake() 
    {
        
        tex0 = new RenderTexture( 1024, 1024, 0, RenderTextureFormat.ARGB32 ); 
         tex0.wrapMode = TextureWrapMode.Clamp;
         tex0.useMipMap = false;
         tex0.isPowerOfTwo = true;
         tex0.filterMode = FilterMode.Bilinear;
         tex0.Create();
         camera.targetTexture = this.tex0;
        camera.depthTextureMode = DepthTextureMode.None;
        
        
    }
    
}
public class TestShaderResult : MonoBehaviour 
{
    public GameObject plain1;
    public GameObject plain2;
    public TestShader1 shader1;
    public TestShader2 shader2;
    void Start() 
    {
        // Runs in Start, so both cameras' Awake methods have already created the textures assigned
        // here.
        plain1.renderer.material.SetTexture( "_MainTex", shader1.tex2 );
        plain2.renderer.material.SetTexture( "_MainTex", shader2.tex0 );
    }
}
