/*
 * The fishing scene's top bar with the player's level and exp bar (a child of UI_InGame, its
 * m_TopBarCtrl). It hands itself to ExpAutoCheck, which fills the bar, plays the exp particle
 * and raises the level as exp comes in (ExpAutoCheck is added to PreStart here if the game has
 * none yet). PosIn slides the bar into place, PosOut above the screen.
 */
using UnityEngine;

public class View_BarTop : IViewInner
{
    static readonly Vector3 m_v3PosOut = new Vector3(0f, 200f, 0f);

    public ParticleSystem m_particleExpGet;

    public UILabel m_lblLevel;

    public UILabel m_lblLevelPercent;

    public UISprite m_sprLevelPercent;

    void Start()
    {
        if (ExpAutoCheck.Instance == null)
        {
            PreStart.Instance.gameObject.AddComponent<ExpAutoCheck>();
        }
        ExpAutoCheck.Instance.InitExpBar(this);

        float fPercent = GameData.GetExpPercent(UserInfo.Data.m_iLevel, UserInfo.Data.m_iExp);
        m_lblLevel.text = UserInfo.Data.m_iLevel.ToString();
        m_lblLevelPercent.text = string.Format("{0}%", (int)(fPercent * 100));
        m_sprLevelPercent.fillAmount = fPercent;
    }

    public void PosIn()
    {
        TweenPosition.Begin(mGo, 0.3f, Vector3.zero);
    }

    public void PosOut()
    {
        TweenPosition.Begin(mGo, 0.3f, m_v3PosOut);
    }
}
