/*
 * The fishing rod of the scene. It keeps the rod's state (the fishing states set it, and the
 * ready states wait for Casting); Pause holds the rod in a tutorial step and Resume lets it go
 * on. ResetJerkingVariable ends a jerk when the fish turns groggy.
 */
using UnityEngine;

public class RodObject : MonoBehaviour
{
    ROD_STATE m_eRodState = ROD_STATE.InvalidState;

    public void SetRodState(ROD_STATE eState)
    {
        m_eRodState = eState;
    }

    public ROD_STATE GetRodState()
    {
        return m_eRodState;
    }

    public void Pause()
    {
        enabled = false;
    }

    public void Resume()
    {
        enabled = true;
    }

    public void ResetJerkingVariable()
    {
        if (m_eRodState == ROD_STATE.Jerking || m_eRodState == ROD_STATE.PostJerking)
        {
            m_eRodState = ROD_STATE.Pulling;
        }
    }
}
