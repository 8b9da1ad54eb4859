/*
 * Watches the user's experience each frame once user data exists, and animates the top bar's level
 * fill and percent label toward the new value. Start waits for UserInfo.Data and snapshots the
 * experience and percent. From then on, Update calls SelfCheck_Exp, which on any change sets
 * m_bPercentRun and starts the SetExpAfter coroutine. The flag blocks further checks until that
 * coroutine ends, or until a level-up popup's close callback clears it. Labels and fill are
 * touched only while a bar registered through InitExpBar reports Running.
 */
using UnityEngine;
using System.Collections;

public class ExpAutoCheck : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the most recently awakened component is the one Instance returns.
    /// </summary>
    static ExpAutoCheck _instance;

    View_BarTop _viewBarTop;

    public int m_iLastLevel;
    /// <summary>
    /// Stays -1 until Start copies the real experience, and SelfCheck_Exp does not run before then.
    /// </summary>
    public int m_CurrExp = -1;
    public float m_fCurrExpPercent;
    /// <summary>
    /// True while an animation or level-up popup is pending; SelfCheck_Exp returns early until it
    /// is cleared.
    /// </summary>
    bool m_bPercentRun;
    /// <summary>
    /// Set only after Start has read UserInfo.Data, so Update never touches data that is still
    /// null.
    /// </summary>
    bool bDataReady = false;

    public static ExpAutoCheck Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    }

    public void InitExpBar(View_BarTop v)
    {
        _viewBarTop = v;
    }

    IEnumerator Start()
    {
        // Waits one frame first, then polls every frame until UserInfo.Data is available.
        yield return null;

        while (UserInfo.Data == null)
        {
            yield return null;
        }
        m_CurrExp = UserInfo.Data.m_iExp;
        m_fCurrExpPercent = GameData.GetExpPercent(UserInfo.Data.m_iLevel, m_CurrExp);
        bDataReady = true;
    }

    void Update()
    {
        if (bDataReady)
        {
            SelfCheck_Exp();
        }
    }

    /// <summary>
    /// False when no bar has been registered through InitExpBar; otherwise the bar's own Running
    /// decides.
    /// </summary>
    bool IsExpBarEnable()
    {
        if (_viewBarTop == null)
        {
            return false;
        }
        return _viewBarTop.Running;
    }

    void SelfCheck_Exp()
    {
        if (m_bPercentRun)
        {
            return;
        }

        // Only a mismatch with the value stored in the last pass triggers work, so an unchanged
        // experience costs one comparison per frame.
        if (m_CurrExp != UserInfo.Data.m_iExp)
        {
            m_bPercentRun = true;
            if (IsExpBarEnable())
            {
                _viewBarTop.m_particleExpGet.Stop();
                _viewBarTop.m_particleExpGet.gameObject.SetActive(true);
                _viewBarTop.m_particleExpGet.Play();
            }
            m_CurrExp = UserInfo.Data.m_iExp;
            float nextPercent = GameData.GetExpPercent(UserInfo.Data.m_iLevel, UserInfo.Data.m_iExp);

            bool levelup = false;
           
            int max_exp = GameData.GetMaxExp(UserInfo.Data.m_iLevel);
            // Experience at or above the current level's maximum means a level-up. m_CurrExp is
            // clamped to that maximum, so any overshoot leaves it unequal to UserInfo's value, and
            // another pass runs once the flag clears.
            if (UserInfo.Data.m_iExp >= max_exp)
            {
                levelup = true;
                m_CurrExp = max_exp;
            }
            StartCoroutine(SetExpAfter(nextPercent, levelup));
        }
    }

    #region unit
    /// <summary>
    /// The setters below do nothing while the bar is not running, so callers need no checks of
    /// their own.
    /// </summary>
    string LevelTextLabel
    {
        set
        {
			if(IsExpBarEnable())
			{
				_viewBarTop.m_lblLevel.text = value;
			}
        }
    }

    string LevelPercentLabel
    {
        set
        {
			if(IsExpBarEnable())
			{
				_viewBarTop.m_lblLevelPercent.text = value;
			}
        }
    }

    float LevelPercentFillAmount
    {
        get
        {
            // The getter is not guarded; it is read only inside the IsExpBarEnable branch of
            // SetExpAfter.
            return _viewBarTop.m_sprLevelPercent.fillAmount;
        }
        set
        {
            if (IsExpBarEnable())
            {
                _viewBarTop.m_sprLevelPercent.fillAmount = value;
            }
        }
    }

    #endregion

    IEnumerator SetExpAfter(float nextPercent, bool levelup)
    {
        if (IsExpBarEnable() && levelup)
        {
            // Locks input through ViewMask for 0.15 s when a level-up is about to be shown on a
            // visible bar.
            ViewMask.Instance.LockSecond(0.15f);
        }

        yield return null;

        LevelUpRewardData rewardData = null;
        ViewTiny_LevelUpMain viewLevelUp = null;

        LevelTextLabel = UserInfo.Data.m_iLevel.ToString();

		int realLevel = 0;
		int now_Level = 0;
		int old_Level = 0;
		if (IsExpBarEnable())
		{
			// Starts from the fill amount actually on screen, not from the cached percent.
			m_fCurrExpPercent = LevelPercentFillAmount;
			
			// The fill grows by ratio per second, so any gap takes about one second: from 0.2 to
			// 0.7, ratio 0.5, at 60 fps each frame adds about 0.0083, and the fill reaches 0.7
			// after roughly 60 frames. Clamping to 0 means a lower target is never animated
			// downward; the check below snaps to it on the first frame.
			float ratio = nextPercent - m_fCurrExpPercent;
			ratio = Mathf.Max(ratio, 0f);
			ratio = Mathf.Min(ratio, 1.0f);

			while (true)
			{
				m_fCurrExpPercent += ratio * Time.deltaTime;
				LevelPercentFillAmount = m_fCurrExpPercent;
				LevelPercentLabel = string.Format("{0}%", (int)(m_fCurrExpPercent * 100));
				if (m_fCurrExpPercent >= nextPercent)
				{
					m_fCurrExpPercent = nextPercent;
					LevelPercentFillAmount = m_fCurrExpPercent;
					LevelPercentLabel = string.Format("{0}%", (int)(m_fCurrExpPercent * 100));
					break;
				}
				yield return null;
			}
		}
		else
		{
			// Without a visible bar only the cached percent is refreshed, because the fill setter
			// is a no-op.
			m_fCurrExpPercent = GameData.GetExpPercent(UserInfo.Data.m_iLevel, m_CurrExp);
			LevelPercentFillAmount = m_fCurrExpPercent;
		}

		if (levelup)
		{
			old_Level = UserInfo.Data.m_iLevel;
			// Moves up one level, but never past the level the experience supports. For example,
			// with level 5 and GetLevelByExp returning 5, now_Level becomes 5 and an error is
			// logged.
			now_Level = UserInfo.Data.m_iLevel + 1;
			realLevel = GameData.GetLevelByExp(UserInfo.Data.m_iExp);
			if (now_Level > realLevel)
			{
				Debug.LogError("incorrect now_level : " + now_Level + " -> correct level : " + realLevel);
				now_Level = realLevel;
			}
			Singleton<MsgManager>.Instance.SetLevel(now_Level);
			LevelTextLabel = now_Level.ToString();
			LevelPercentLabel = "0%";
			LevelPercentFillAmount = 0;
           
            // m_iLastLevel ensures each level's popup and rewards are given only once, even if
            // this branch runs again for the same level.
            if (m_iLastLevel < now_Level)
            {
                m_iLastLevel = now_Level;

				if (UI_Bag.Instance != null)
				{
						UI_Bag.Instance.UpdateLevelBonusInfo();
				}

                rewardData = null;
                // Rewards are optional; a level without an entry passes null to Init.
                if (UserInfo.MapLevelReward.ContainsKey(now_Level))
                {
                    rewardData = UserInfo.MapLevelReward[now_Level];
                }
                viewLevelUp = ViewTiny_LevelUpMain.InstantiateIt();
                viewLevelUp.Init(rewardData);
                viewLevelUp.UserLevel = now_Level;
            
				// The flag is cleared only when the popup closes, so no new experience check runs
				// while it is open.
				viewLevelUp.m_delegateClose = () =>
                {
                    m_bPercentRun = false;
					Singleton<MsgManager>.Instance.SetLevel(now_Level);
                };
                viewLevelUp.Show();
					// Tops energy up to 30, so energy 12 gains 18; the cash grant of 2 is given on
					// every new level regardless.
					if(UserInfo.Data.m_iEnergy<30)
					{
						Singleton<MsgManager>.Instance.AddEnergy("升级",30-UserInfo.Data.m_iEnergy);
					}
					Singleton<MsgManager>.Instance.AddCash("升级",2);
            }
            else
            {
                // Levels already rewarded clear the flag at once, with no popup.
                m_bPercentRun = false;
            }
        }
        else
        {
            m_bPercentRun = false;
        }


    }
}
