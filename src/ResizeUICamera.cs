/*
 * On Awake, sets the camera's orthographic size from its aspect, using a fixed 100 in shop mode
 * above a 2:3 aspect, then removes the component a second after Start.
 */
using UnityEngine;

public class ResizeUICamera : MonoBehaviour
{
	public bool m_shop_mode = false;

	void Awake()
	{
		if (m_shop_mode == true)
		{
			float wh_rate = 0.6666667f;

			if( wh_rate >= camera.aspect )
			{
				camera.orthographicSize = 66.66666f / camera.aspect;
			}
			else
			{
				camera.orthographicSize = 100.0f;
			}

			
			return;
		}

		// Size times aspect gives the visible half-width, which stays at 66.67 units; a 16:9
		// aspect gives a size of 37.5.
		camera.orthographicSize = 66.66666f / camera.aspect;
	}

	void Start()
	{
		Destroy(this, 1.0f);
	}
}
