/// <summary>
/// Reward popup. Awake wires the confirm button to close the view and sets localized default texts.
/// show then picks an icon and name by reward type, writes the count as X followed by num, and
/// slides the view in.
/// </summary>
public class ViewTiny_ShowReward : IView_Tiny
{
    public UIButton m_bSure;

    public UILabel m_lName;

    public UILabel m_lTitle;

    public UILabel m_lNum;

    public UISprite m_itemSprite;

    private static ViewTiny_ShowReward _instance;

    public static ViewTiny_ShowReward Instance
	{
		get
		{
            return InstantiateIt ( "ViewTiny_ShowReward" ) as ViewTiny_ShowReward;
		}
	}

	protected override void Awake ()
	{
		base.Awake ();
        _instance = this;
        EventDelegate.Add(m_bSure.onClick, delegate()
        {
            this.Out();
        });
        m_lName.text = LocalizationFish.Get("Ie_jewel_01");
        m_lTitle.text = LocalizationFish.Get("CDk_Success");

        m_bSure.Text.text = LocalizationFish.Get("_Confirm");
	}

    public void show(int type,int num)
    {
        // Type 1 shows the gold sprite and name, and type 2 shows the iconCash sprite with the
        // jewel name. Any other type leaves the sprite and name from the previous call, or Awake's
        // jewel name on first use.
        if (type.Equals(1))
        {
            m_itemSprite.spriteName = "iconGold";
            m_lName.text = LocalizationFish.Get("Ie_gold_01");
        }
        else if (type.Equals(2))
        {
            m_itemSprite.spriteName = "iconCash";
            m_lName.text = LocalizationFish.Get("Ie_jewel_01");
        }

        m_lNum.text = "X" + num.ToString();
        In();
    }

    public override void OnTinyEscape()
	{
		Out ();
	}

	public override void In ()
	{
		base.In ();
	}

	public override void Out ()
	{
		base.Out ();
	}
}
