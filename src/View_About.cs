/*
 * A customer-service popup whose buttons either close it or copy a phone number from a label.
 * Awake wires three click handlers, and each one also logs a DataEyeSDK event. Out plays the
 * confirm sound, then destroys both the GameObject and this component after 0.3 seconds.
 */
using UnityEngine;

public class View_About : IView_Tiny //客服
{ 
	public UIButton m_btnSign;
	public UIButton m_btnClose;
	public UIButton m_Btn1;
	
	public static View_About Instance
	{
		get { return InstantiateIt("View_About") as View_About; }
	}

	protected override  void Awake()
    {
        base.Awake();

        EventDelegate.Add(m_btnSign.onClick, () =>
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
    }

	public override void In()
	{
		base.In();
	}

	public override void Out()
	{
		base.Out();
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);

		// Both the object and the component are scheduled for removal, so this view cannot be
		// reopened after it closes.
		Destroy(this.mGo, 0.3f);
		Destroy(this, 0.3f);
	}

    //复制客服电话
    private void CopyText(string message)
    {
        Singleton<SingleAndroidPluginSdk>.Instance.copy(message);
        Singleton<SingleAndroidPluginSdk>.Instance.showCopiedToast();

        // After the Android plugin, the same text is copied again through Unity's TextEditor
        // clipboard.
        TextEditor editor = new TextEditor();
        editor.content = new GUIContent(message);
        editor.OnFocus();
        editor.Copy();
    }

    private void GetText(UIButton btn)
    {
        UILabel label = btn.GetComponent<UILabel>();
        string strKeFuPhone = label.text;
        // Drops the first three characters of the label, so a 14-character label gives an
        // 11-character number; text shorter than three characters makes Substring throw.
        strKeFuPhone = strKeFuPhone.Substring(3);
        CopyText(strKeFuPhone);
    }
}
