/*
 * The popups of the fishing UI that UI_Actor drives: the "fish strike" popup shows for
 * m_fShowTime seconds on a hook; Idle hides the popups, InActive hides the control.
 */
using UnityEngine;

public class UI_InGame_SomeEffectCtrl : MonoBehaviour, I_UI_InGame
{
    public GameObject m_goFishStrike;
    public float m_fShowTime = 1f;

    public void Active()
    {
        gameObject.SetActive(true);
    }

    public void Idle()
    {
        CancelInvoke("Idle");
        m_goFishStrike.SetActive(false);
        Active();
    }

    public void InActive()
    {
        gameObject.SetActive(false);
    }

    public void Action_Popup_FishStrike()
    {
        Active();
        m_goFishStrike.SetActive(true);

        CancelInvoke("Idle");
        Invoke("Idle", m_fShowTime);
    }
}
