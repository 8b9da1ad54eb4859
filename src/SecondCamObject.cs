using UnityEngine;

public class SecondCamObject : MonoBehaviour 
{
	private RenderTexture m_RenderTexture;
	private Transform m_tmMainCam;
	/// <summary>
	/// True sends this camera's output to the stored render texture; false sends it back to the
	/// screen.
	/// </summary>
	public void ActiveRenderTexture(bool bActive)
	{
		if (bActive)
		{
			camera.targetTexture = m_RenderTexture;
		}
		else
		{
			camera.targetTexture = null;
		}
	}
	public void EnableDepthOfField(bool bEnable)
	{

	}

	public RenderTexture GetRenderTexture()
	{
		return m_RenderTexture;
	}
	
	private void InitRenderTexture()
	{
		
	}

	/// <summary>
	/// Runs after all Update calls, so the main camera's final pose and field of view for this
	/// frame are copied.
	/// </summary>
	void LateUpdate() 
	{
		transform.eulerAngles = m_tmMainCam.eulerAngles;
		transform.position = m_tmMainCam.position;
		transform.camera.fieldOfView = m_tmMainCam.camera.fieldOfView;
	}
	public void SetClearFlag(CameraClearFlags flag)
	{
		camera.clearFlags = flag;
	}
	
	void Start()
	{
        camera.backgroundColor = Color.clear;
		// With no clearing, this camera draws over what is already there.
		SetClearFlag( CameraClearFlags.Nothing );
		m_tmMainCam = GameObject.FindWithTag("MainCamera").transform;
		InitRenderTexture();
	}
}
