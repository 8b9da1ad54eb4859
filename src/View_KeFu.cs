/*
 * A second customer-service popup with the same confirm, close and copy buttons. Awake sets
 * bDestroyOnClose, wires the handlers that also log DataEyeSDK events, and then looks up the
 * current Android activity. Unlike View_About, Out calls no Destroy itself, and copying uses only
 * the Android plugin.
 */
using UnityEngine;
using System;


public class View_KeFu : IView_Tiny
{
	public UIButton m_btnYes;
	public UIButton m_btnClose;
	public UIButton m_Btn1;
	private static AndroidJavaClass m_jc = null;
	private static AndroidJavaObject m_jo = null;

	public static View_KeFu Instance
	{
		get { return InstantiateIt("View_KeFu") as View_KeFu; }
	}

	protected override void Awake()
	{
		base.Awake();
		bDestroyOnClose = true;

		EventDelegate.Add(m_btnYes.onClick, () =>
		{
			Out();
            DataEyeSDK.Instance.OnEvent("客服—点击确定按钮", null);
		});

		EventDelegate.Add(m_btnClose.onClick, () =>
		{
			Out();
            DataEyeSDK.Instance.OnEvent("客服—点击关闭按钮", null);
		});

		EventDelegate.Add(m_Btn1.onClick, () =>
		{
            GetText(m_Btn1);
            DataEyeSDK.Instance.OnEvent("客服—复制客服电话", null);
		});

        InitJavaC();
    }
    
    /// <summary>
    /// Fetches the UnityPlayer class and its currentActivity into the static fields. Any exception,
    /// such as one raised where no Android runtime exists, is swallowed and both fields stay null.
    /// </summary>
    private void InitJavaC()
    {
        try
        {
            m_jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            m_jo = m_jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        catch (Exception)
        {
        }
    }

	public override void In()
	{
		base.In();
    }

	public override void Out()
	{
		base.Out();
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
	}


    //复制客服电话
    private void CopyText(string message)
    {
        // A failure in either plugin call is swallowed, so the copy may be lost without a toast
        // and the popup stays open.
        try
        {
            Singleton<SingleAndroidPluginSdk>.Instance.copy(message);
            Singleton<SingleAndroidPluginSdk>.Instance.showCopiedToast();
        }
        catch (Exception)
        {
            
        }
    }

    private void GetText(UIButton btn)
    {
        UILabel label = btn.GetComponent<UILabel>();
        string strKeFuPhone = label.text;
        // Same rule as in View_About: the first three characters are removed before copying.
        strKeFuPhone = strKeFuPhone.Substring(3);
        CopyText(strKeFuPhone);
    }

}
