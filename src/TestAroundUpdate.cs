/*
 * Turns a target transform about its local y axis in 120-degree steps chosen by horizontal drags.
 * OnDrag picks a target rotation and raises isOnRot, and Update eases toward it each frame until
 * the y angles match, then clears both flags so the next drag is accepted.
 */
using UnityEngine;

public class TestAroundUpdate : MonoBehaviour
{
    public Transform m_tmAround;

    private float m_rotSpeed = 10.0f;

    public Vector3 rotAngle;

    private Quaternion m_targetQ;
    private Quaternion m_currQ;

    private bool isOnRot;
    private bool isRunning;

    void Update()
    {
        if(isOnRot)
        {
            isRunning =true;

            // With t = deltaTime * 10, a 60 fps frame gives t ≈ 0.17, so each frame covers about a
            // sixth of the remaining angle and the motion slows as it nears the target.
            m_currQ = Quaternion.Lerp(m_tmAround.localRotation, m_targetQ, Time.deltaTime * m_rotSpeed);

            m_tmAround.localRotation = m_currQ;

            rotAngle = m_currQ.eulerAngles;

            float fDiff = Mathf.Abs((m_tmAround.localRotation.eulerAngles - m_targetQ.eulerAngles).y);
            // Compares the y angles across the 0–360 wrap, so 359.99 against 0 gives min(359.99,
            // 0.01) = 0.01.
            if(Mathf.Min(fDiff, 360.0f - fDiff) < 0.0001f)
            {
                isRunning = false;
                isOnRot = false;
            }
        }
        else
            isRunning = false;
    }

    void OnDrag(Vector2 delta)
    {
        // isRunning is only set on the next Update, so a second drag before then can still replace
        // the target.
        if(isRunning)
            return;

        if(Mathf.Abs(delta.x) >= 3.0f)
        {
            if(delta.x > 0)
                m_targetQ = GetRightQ(m_tmAround);
            else
                m_targetQ = GetLeftQ(m_tmAround);

            isOnRot = true;
        }
    }

    Quaternion GetLeftQ(Transform tm)
    {
        Vector3 Degree = tm.localRotation.eulerAngles;
        float Deg = 120.0f ;//각도.
        Degree += new Vector3(0, Deg, 0);
        Quaternion q = Quaternion.identity;
        q = Quaternion.Euler(Degree);
        return q;
    }

    Quaternion GetRightQ(Transform tm)
    {
        Vector3 Degree = tm.localRotation.eulerAngles;
        float Deg = 120.0f ;//각도.
        Degree -= new Vector3(0, Deg, 0);
        Quaternion q = Quaternion.identity;
        q = Quaternion.Euler(Degree);
        return q;

    }

}
