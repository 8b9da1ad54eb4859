/*
 * The tension warning of the fishing UI: Low and High show their warning (with the warning
 * sound), Safe and Dismiss hide both; Idle leaves it as it is.
 */
using UnityEngine;

public class InGameTensionWarning : MonoBehaviour
{
    public GameObject m_goLow;
    public GameObject m_goHigh;

    public void SetTensionWarningState(TENSION_WARNING_STATE eState)
    {
        if (eState == TENSION_WARNING_STATE.Idle)
        {
            return;
        }

        m_goLow.SetActive(eState == TENSION_WARNING_STATE.Low);
        m_goHigh.SetActive(eState == TENSION_WARNING_STATE.High);

        if (eState == TENSION_WARNING_STATE.Low || eState == TENSION_WARNING_STATE.High)
        {
            InGameProc.SafePlayEffectSound(INGAME_EFFECT_SOUND.TensionWarning);
        }
    }
}
