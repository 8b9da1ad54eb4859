/*
 * The lure of the scene; it keeps the state the fishing states give it (Ready hangs it at the
 * rod tip again).
 */
using UnityEngine;

public class LureObject : MonoBehaviour
{
    LURE_STATE m_eLureState = LURE_STATE.InvalidState;

    public void SetLureState(LURE_STATE eState)
    {
        m_eLureState = eState;
    }
}
