/*
 * The scene's main camera; it keeps the camera state the fishing states give it.
 */
using UnityEngine;

public class MainCamObject : MonoBehaviour
{
    MAIN_CAM_STATE m_eCamState = MAIN_CAM_STATE.InvalidState;

    public void SetCamState(MAIN_CAM_STATE eState)
    {
        m_eCamState = eState;
    }
}
