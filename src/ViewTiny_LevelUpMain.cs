/*
 * The level-up popup (ExpAutoCheck): the new level (UserLevel) and the level's own reward when
 * it has one (Init). Show queues it behind the other popups of the main screen (elsewhere it
 * comes up at once); closing runs m_delegateClose and then offers the map that the new level
 * opens (ViewTiny_StageUp).
 */
using UnityEngine;

public class ViewTiny_LevelUpMain : IView_Tiny
{
    public delegate void DelegateClose();

    public DelegateClose m_delegateClose = delegate { };

    public UILabel m_lblLevel;

    public GameObject m_goReward;

    public UIButton m_btnClose;

    public static ViewTiny_LevelUpMain InstantiateIt()
    {
        return IView_Tiny.InstantiateIt("ViewTiny_LevelUpMain", true) as ViewTiny_LevelUpMain;
    }

    protected override void Awake()
    {
        base.Awake();
        bDestroyOnClose = true;

        EventDelegate.Add(m_btnClose.onClick, delegate()
        {
            OnTinyEscape();
        });
    }

    public int UserLevel
    {
        set
        {
            m_lblLevel.text = value.ToString();
        }
    }

    public void Init(LevelUpRewardData data)
    {
        m_goReward.SetActive(data != null);
        if (data != null)
        {
            m_goReward.transform.FindChild("sprIcon").GetComponent<UISprite>().spriteName = data.m_strItemID;
            m_goReward.transform.FindChild("lblCount").GetComponent<UILabel>().text = "x" + data.m_iCount;
        }
    }

    public void Show()
    {
        if (UISceneManager.IsInMain)
        {
            PopupPriorityManager.ShowRequest(this);
        }
        else
        {
            ShowNow();
        }
    }

    public void ShowNow()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.LevelUp);
        In();
    }

    public override void OnTinyEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnConfirm);
        Out();
        if (m_delegateClose != null)
        {
            m_delegateClose();
        }

        MapData mapNext = MapInfo.nextOpenMap;
        if (mapNext != null)
        {
            ViewTiny_StageUp.Instance.Init(MapInfo.currentMap, mapNext);
        }
    }
}
