/*
 * The fishing line of the scene; it keeps the state the fishing states give it.
 */
using UnityEngine;

public class FishLineObject : MonoBehaviour
{
    LINE_STATE m_eLineState = LINE_STATE.InvalidState;

    public void SetLineState(LINE_STATE eState)
    {
        m_eLineState = eState;
    }
}
