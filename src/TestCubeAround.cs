/*
 * Rotates a transform 120 degrees about y for each horizontal drag. Each turn runs as a coroutine
 * that slerps toward the target and clears run when it arrives, so drags are ignored while a turn
 * is in progress.
 */
using UnityEngine;

using System.Collections;

public class TestCubeAround : MonoBehaviour
{
    public Transform TmAround;

    Vector2 m_curretPos;

    bool run;

    Vector3 m_currAngle;

    // Use this for initialization
	void Start ()
    {

    }

	// Update is called once per frame
	void Update ()
    {
        
    }

    void OnDrag(Vector2 delta)
    {
        if (run) return;

        // Compares this delta with the one from the previous call: a rise of more than 3 turns by
        // -120 degrees, and a fall of more than 3 turns by +120.
        if (delta.x - m_curretPos.x > 3.0f)
        {
            run = true;

            StartCoroutine(Around(false));
        }
        else if (delta.x - m_curretPos.x < -3.0f)
        {
            run = true;

            StartCoroutine(Around(true));
        }

        // This line is not reached while run is set, so the stored delta stays at its value from
        // before the turn.
        m_curretPos = delta;
    }

    IEnumerator Around(bool isLeft)
    {
        bool checkRun = true;

        Vector3 local = TmAround.localRotation.eulerAngles;

        Vector3 v3 = local + new Vector3(0, isLeft ? 120.0f : -120.0f, 0);

        Quaternion q = Quaternion.Euler(v3);

        while(checkRun)
        {
            if (isLeft)
                TmAround.rotation = Quaternion.Slerp(TmAround.rotation, q, Time.deltaTime * 10);
            else
                TmAround.rotation = Quaternion.Slerp(TmAround.rotation, q, Time.deltaTime * 10);

            float fDiff = Mathf.Abs((TmAround.rotation.eulerAngles - q.eulerAngles).y);
            // The loop ends once the y angles differ by under 0.001 degrees, measured either way
            // around the circle.
            if (Mathf.Min(fDiff, 360.0f - fDiff) < 0.001f)
                checkRun = false;

            yield return null;
        }

        run = false;
    }
}
