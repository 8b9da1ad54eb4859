/*
 * Two-choice confirm popup that reports which button was pressed through m_delCommand and runs
 * m_delClose when it is dismissed. The caller gets the view from Instance, calls Init to wire the
 * buttons and fill the texts, then calls Show. The escape key and Hide share one close path. Awake
 * sets bDestroyOnClose on every instance.
 */
using UnityEngine;

public class ViewTiny_SimpleConfirm : IView_Tiny
{
    public UIButton m_btnYes1;
    public UILabel m_lblBtnYes1;
    public UIButton m_btnYes2;
    public UILabel m_lblBtnYes2;

    public delegate void DelegateClose();
    public DelegateClose m_delClose;
    public delegate void DelegateCommand(ViewTiny_SimpleConfirm popup, bool bYes1, bool bYes2);
    public DelegateCommand m_delCommand;

    public UILabel m_lblDesc1;
    public UILabel m_lblDesc2;
    public UILabel m_lblTitle;
    public UILabel m_lblDesWarning;

    public static ViewTiny_SimpleConfirm Instance
	{
		get
		{
            return InstantiateIt ( "ViewTiny_SimpleConfirm" ) as ViewTiny_SimpleConfirm;
		}
	}

	protected override void Awake ()
	{
        base.Awake();
        this.bDestroyOnClose = true;
    }
       
    public void Hide()
    {
        // m_delClose runs before the object is deactivated and Out is called, so the callback runs
        // while the popup is still active.
        if (m_delClose != null)
            m_delClose();
        mGo.SetActive(false);
        Out();
    }

    public void Init(string strTitle, string strDesc1, string strDesc2, string strWarnDesc)
    {
        EventDelegate.Add(this.m_btnYes1.onClick, delegate()
        {
            this.OnYes1();
        });

        EventDelegate.Add(this.m_btnYes2.onClick, delegate()
        {
            this.OnYes2();
        });

        this.m_lblTitle.SetText(strTitle);
        this.m_lblDesc1.SetText(strDesc1);
        this.m_lblDesc2.SetText(strDesc2);
        this.m_lblDesWarning.SetText(strWarnDesc);
        this.m_lblBtnYes1.SetText("_Skip");
        this.m_lblBtnYes2.SetText("_NoSkip");

        // With no second description, the first label moves down by half the gap between the two
        // labels. For example, with desc1 at y 40 and desc2 at y -20, the gap is 60 and desc1 ends
        // at y 10, the midpoint. A null strDesc2 is not equal to string.Empty, so it causes no
        // shift.
        if (strDesc2 == string.Empty)
        {
            Transform tmDesc1 = m_lblDesc1.transform;
            Transform tmDesc2 = m_lblDesc2.transform;
            Vector3 vec = m_lblDesc1.transform.localPosition;
            float fHei = tmDesc1.localPosition.y - tmDesc2.localPosition.y;
            fHei *= 0.5f;
            vec.y -= fHei;
            m_lblDesc1.transform.localPosition = vec;
        }
    }

    public void Show()
    {
        In(0.1f);
    }

    public override void OnTinyEscape()
    {
        Hide();
    }

    /// <summary>
    /// Neither button handler hides the popup. The command delegate receives the popup as popup
    /// with the flags true,false for the first button or false,true for the second. Nothing happens
    /// if m_delCommand is unset.
    /// </summary>
    private void OnYes1()
    {
        if(m_delCommand != null)
            m_delCommand(this, true, false);
    }

    private void OnYes2()
    {
        if (m_delCommand != null)
            m_delCommand(this, false, true);
    }
}
