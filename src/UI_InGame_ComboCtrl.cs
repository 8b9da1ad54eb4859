/*
 * The combo message of the fishing UI (UI_Actor routes the COMBO event here): Combo shows the
 * message for m_fShowTime seconds; Idle clears it, InActive hides the control.
 */
using UnityEngine;

public class UI_InGame_ComboCtrl : MonoBehaviour, I_UI_InGame
{
    public UILabel m_lblCombo;
    public float m_fShowTime = 1.5f;

    public void Active()
    {
        gameObject.SetActive(true);
    }

    public void Idle()
    {
        CancelInvoke("Idle");
        m_lblCombo.text = string.Empty;
        Active();
    }

    public void InActive()
    {
        gameObject.SetActive(false);
    }

    public void Combo(string strMsg)
    {
        Active();
        m_lblCombo.text = strMsg;

        CancelInvoke("Idle");
        Invoke("Idle", m_fShowTime);
    }
}
