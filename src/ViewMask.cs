/*
 * Blocks UI input with a full-screen mask panel, either for a countdown or until it is released.
 * Two flags track the locks. The timed lock counts down in Update and clears itself. The other
 * lock stays until Lock or LockAndWaiting is called with false. While that untimed lock is held,
 * the timed calls are ignored, and setting the untimed lock cancels any running countdown. Only
 * LockAndWaiting shows the sprOne child.
 */
using System;
using UnityEngine;

public class ViewMask : MonoBehaviour
{
    
    GameObject mGO;
    Transform mTm;
    UIPanel mPanel;
    public GameObject m_goScreenWaiting;

    bool m_bLockByTime = false;
    bool m_bLockByA = false;

    /// <summary>
    /// Reading IsLock goes through Instance, so it creates the mask if none exists yet.
    /// </summary>
    public static bool IsLock { get { return Instance.m_bLockByTime || Instance.m_bLockByA; } }
    
    private static ViewMask _instance;
    public static ViewMask Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("ViewMaskP");
                go.AddComponent<ViewMask>();
            }

            return _instance;
        }
    }

    public float m_fLockTime = 0;
    private void Awake()
    {
        _instance = this;
        mGO = gameObject;
        mTm = transform;

        // Awake requires a GameObject named UI_Root; if there is none, Find returns null and the
        // transform access throws.
        mTm.parent = GameObject.Find("UI_Root").transform;
        mTm.localPosition = Vector3.zero;
        mTm.localScale = Vector3.one;

        UnityEngine.Object prefab = Resources.Load("UI/Common/ViewMask");

        GameObject go = Instantiate(prefab) as GameObject;

        go.transform.parent = mTm;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        mPanel = go.GetComponent<UIPanel>();

        m_goScreenWaiting = go.transform.FindChild("sprOne").gameObject;
        m_goScreenWaiting.SetActive(false);
    }

    private void Update()
    {
        if (m_bLockByTime)
        {
            // NGUI's RealTime is used, so the countdown keeps running when Time.timeScale is
            // changed.
            m_fLockTime -= RealTime.deltaTime;
            if (m_fLockTime <= 0)
            {
                m_bLockByTime = false;
                m_fLockTime = 0;
                // Disabling the component stops Update until the next timed lock enables it again.
                enabled = false;
                mGO.SetActive(false);
                m_goScreenWaiting.SetActive(false);
            }
        }
    }

    public void LockSecondAndWaiting(float time)
    {
        // Calls are ignored while the untimed lock is held, so a timed lock can never shorten or
        // replace it.
        if (m_bLockByA) return;

        m_fLockTime = time;
        m_bLockByTime = true;
        enabled = true;
        mGO.SetActive(true);
        m_goScreenWaiting.SetActive(false);

    }

    public void LockSecond(float time)
    {


        if (m_bLockByA) return;

        if (DebugSwitch.QuestLog)
            Debug.Log("QuestLog->: LockTime" + time);

        m_bLockByTime = true;
        mGO.SetActive(true);
        m_fLockTime = time;
        enabled = true;
        m_goScreenWaiting.SetActive(false);
    }
    public void LockAndWaiting(bool lockIt)
    {
        this.m_bLockByA = lockIt;
        // Any countdown is cancelled, so the mask's visibility now depends only on lockIt; passing
        // false hides the mask even if a timed lock was running.
        if (m_bLockByTime)
        {
            m_bLockByTime = false;
            m_fLockTime = 0;
            enabled = false;
        }
        mGO.SetActive(lockIt);
        m_goScreenWaiting.SetActive(lockIt);
    }
    public void Lock(bool lockIt)
    {
        if (DebugSwitch.QuestLog)
            Debug.Log("QuestLog->:" + lockIt);


        this.m_bLockByA = lockIt;
        // The countdown is cancelled here too; unlike LockAndWaiting, this call always keeps
        // sprOne hidden.
        if (m_bLockByTime)
        {
            m_bLockByTime = false;
            m_fLockTime = 0;
            enabled = false;
        }
        mGO.SetActive(lockIt);
        m_goScreenWaiting.SetActive(false);
    }
}
