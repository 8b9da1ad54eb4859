/*
 * Adds debug components to the PreStart instance's GameObject in Awake, one per enabled flag, so
 * they exist from the earliest frames.
 */
using UnityEngine;

public class PreTest : MonoBehaviour
{
    bool m_bTestAnimate = false;
	
    bool m_bTestCMD = false;
	
	//日夜之时
	public static bool m_bDayNightCycle = false;

	private bool m_bCatchCrash = true;	
	
	private bool m_bTestSwitch = true;
	
    /// <summary>
    /// 在Awake里添加测试类，可以保证在最开始启动的时候就加载这个类，相当于摆了一个变量开关。
    /// </summary>
	public void Awake()
	{
        if ( m_bTestCMD )
        {
			PreStart.Instance.gameObject.AddComponent<EnableCMD>();
        }
        // With the current defaults only CatchCrash is added.
        if ( m_bCatchCrash )
        {
			PreStart.Instance.gameObject.AddComponent<CatchCrash>();
        }
	}
}
