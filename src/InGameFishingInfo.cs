/*
 * The fish information panel of the fishing UI (the fish's state sprite). A tutorial lesson
 * sets m_delChangeTutFishStateUI to be told, with the fight state and that sprite, when the
 * fish's state shows.
 */
using System;
using UnityEngine;

public class InGameFishingInfo : MonoBehaviour
{
    public UISprite m_sprFishState;
    public Action<FIGHTING_LOOPSTATE, UISprite> m_delChangeTutFishStateUI = null;

    /// <summary>
    /// The fight calls it when the fish's state changes.
    /// </summary>
    public void ShowFishState(FIGHTING_LOOPSTATE eState)
    {
        if (m_delChangeTutFishStateUI != null)
        {
            m_delChangeTutFishStateUI(eState, m_sprFishState);
        }
    }
}
