/*
 * The fish of the scene (on InGameProc.m_objFish). It keeps the fish's state; Pause holds the
 * fish in a tutorial step and Resume lets it go on.
 */
using UnityEngine;

public class FishObject : MonoBehaviour
{
    FISH_STATE m_eFishState = FISH_STATE.InvalidState;

    public void SetFishState(FISH_STATE eState)
    {
        m_eFishState = eState;
    }

    public void Pause()
    {
        enabled = false;
    }

    public void Resume()
    {
        enabled = true;
    }
}
