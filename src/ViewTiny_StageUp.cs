/*
 * Level-up popup announcing that the next map is open. Awake starts with a single centered Go
 * button. Init decides whether to show anything, which button layout to use and what Go does. Go
 * runs ActHide and then Out, and Out also closes the in-game menu if it is running. The wait
 * button calls Out directly and skips ActHide, while the escape key acts like Go.
 */
using System;
using UnityEngine;

public class ViewTiny_StageUp : IView_Tiny
{
    public Action ActHide;

    public UILabel m_lblContent;

    public UILabel m_lblStageName;

    public UILabel m_lblOpenLevel;

    public UIButton m_btnGo;

    public UIButton m_btnWait;

    public static ViewTiny_StageUp Instance
	{
		get
		{
            return InstantiateIt ( "ViewTiny_StageUp" ) as ViewTiny_StageUp;
		}
	}

	protected override void Awake ()
	{
        base.Awake();
        this.bDestroyOnClose = true;

        EventDelegate.Add(m_btnGo.onClick, delegate ()
        {
            this._Go();
        });

        EventDelegate.Add(m_btnWait.onClick, delegate ()
        {
            this.Out();
        });
        
        m_btnWait.gameObject.SetActive(false);
        m_btnGo.transform.localPosition = Vector3.zero; 
	}

    void _Go()
    {
        if(ActHide != null)
            ActHide();
        Out();
    }

    public void Init(MapData curr, MapData next)
    {
        MapData _nextTran = next;
        MapData _currTran = curr;
        int curLevel = UserInfo.Data.m_iLevel;
        int OpenLevel = _nextTran.m_iRequiresLevel;
        // Nothing is shown when the player's level is below the next map's required level. For
        // example, level 7 against a requirement of 8 returns without calling In.
        if (curLevel >= OpenLevel)
        {
            string destStage = LocalizationFish.Get(_nextTran.m_strID + "_Name");
            // OpenLevel fills placeholder {0} and the localized name of the next map fills {1}.
            m_lblContent.text = string.Format("恭喜你升到[6fe8ff]{0}级[ffffff],可以前往[6fe8ff]{1}[ffffff]了.", OpenLevel, destStage);
            m_lblStageName.text = destStage;
            m_lblOpenLevel.text = string.Format("{0} 级", OpenLevel);
            if (UISceneManager.IsInGame)
            {
                // In game, Go switches to the world map. For required levels 6 and 16 only the
                // single Go button appears, with the same label as the two-button layout.
                // Otherwise the wait button sits at x -110 and Go at x 110.
                ActHide = () => UISceneManager.Instance.ChangeScene(SCENEType.UI_WorldMap);
                if (OpenLevel == 6 || OpenLevel == 16)
                {
                    BtnTypeTwo(false);
                    m_btnGo.Text.text = "前往";
                }
                else
                    BtnTypeTwo(true);
            }
            else
            {
                // Outside the game, Go only closes the popup because ActHide is cleared.
                BtnTypeTwo(false);
                ActHide = null;
            }
            this.In();
        }
    }

    /// <summary>
    /// 按钮类型
    /// </summary>
    private void BtnTypeTwo(bool isTwo)
    {
        if (isTwo == true)
        {
            m_btnWait.gameObject.SetActive(true);
            // Positions are local to the button parent; the two buttons sit symmetrically, 220
            // units apart.
            m_btnWait.transform.localPosition = new Vector3(-110, 0);
            m_btnGo.transform.localPosition = new Vector3(110, 0);
            m_btnGo.Text.text = "前往";
        }else
        {
            m_btnWait.gameObject.SetActive(false);
            m_btnGo.transform.localPosition = Vector3.zero;
            m_btnGo.Text.text = "确认";
        }
    }


    public override void In()
    {
        base.In();
    }

    public override void Out()
    {
        base.Out();
        // Closing this popup also slides out the in-game menu whenever that menu is running.
        var goInGame = View_MenuInGame.Instance;
        if (goInGame.Running)
            goInGame.Out();
    }

    public override void OnTinyEscape()
    {
        this._Go();
    }
}
