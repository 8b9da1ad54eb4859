/*
 * The tension panel of the fishing UI: the line's tension bar (SetTension, 0..1) and the stun
 * gauge under it. A tutorial step moves the panel to m_vTutorialPos, where the lesson points at
 * it, and puts it back where the view placed it.
 */
using UnityEngine;

public class InGameTension : MonoBehaviour
{
    public UIProgressBar m_barTension;
    public UISprite m_sprStunGage;
    public Vector3 m_vTutorialPos;

    Vector3 m_vOrgPos;

    void Awake()
    {
        m_vOrgPos = transform.localPosition;
    }

    public void SetTension(float fRatio)
    {
        m_barTension.value = fRatio;
    }

    /// <summary>
    /// Idle empties the stun gauge and Full fills it; the states between leave it as the stun
    /// damage set it.
    /// </summary>
    public void SetStunDamageState(STUN_DAMAGE_STATE eState)
    {
        if (eState == STUN_DAMAGE_STATE.Idle)
        {
            m_sprStunGage.fillAmount = 0f;
        }
        else if (eState == STUN_DAMAGE_STATE.Full)
        {
            m_sprStunGage.fillAmount = 1f;
        }
    }

    public void ActiveTensionPosInTutorial()
    {
        gameObject.SetActive(true);
        transform.localPosition = m_vTutorialPos;
    }

    public void ResetTensionPosInTutorial()
    {
        transform.localPosition = m_vOrgPos;
    }
}
