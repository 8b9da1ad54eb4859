/// <summary>
/// Fading text toast. Show slides it in, sets the text, restores full opacity and restarts the
/// fade. toHide then lowers alpha until it calls Hide.
/// </summary>
class ViewTiny_Toast : IView_Tiny
{
	public UISprite m_bgSprite;
	public UILabel m_label;

	private static ViewTiny_Toast _instance;

	public static ViewTiny_Toast Instance
	{
		get
		{
            return InstantiateIt ( "ViewTiny_Toast" ) as ViewTiny_Toast;
		}
	}

	protected override void Awake ()
	{
		base.Awake ();
	}

	private void toHide ()
	{
		this.m_bgSprite.alpha -= 5f / 255f;
		bool bFaded = this.m_bgSprite.alpha <= 0f;
		if (bFaded) {
			this.m_bgSprite.alpha = 0f;
			base.CancelInvoke ("toHide");
			this.Hide ();
		}
	}

	private void OnDestroy ()
	{
		ViewTiny_Toast._instance = null;
	}

	public void Show (string content)
	{
		base.In ();
		base.CancelInvoke ("toHide");
		// The fade starts 1 s after Show and lowers alpha by 5/255 every 0.05 s, so 51 steps take
		// about 2.55 s. A repeated Show cancels the pending fade first.
		base.InvokeRepeating ("toHide", 1f, 0.05f);
		this.m_bgSprite.alpha = 1f;
		this.m_label.SetText(content, false);
	}

	public void Hide ()
	{
		base.Out ();
	}
}
