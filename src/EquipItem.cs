/*
 * Sets up one equipment slot in the in-game UI. Init finds the slot's child widgets by name and
 * hooks the button click. A click passes m_evt to m_callBack and sends an analytics event. The
 * setters then change the icon, the rarity star tint, the duration and upgrade labels, and the
 * warning sprites. Init must run before the other methods, because it is what fills in the widget
 * fields.
 */
using UnityEngine;

public class EquipItem : MonoBehaviour {

    public UIButton      m_btn;
    public UISprite      m_icon;//icon 
    public UISprite      m_star;//稀有度
	public DelegateEquipEvent     m_callBack;
    public EQUIP_UI_EVENT m_evt;

    public UILabel       m_duration;//时间

    //装备是鱼竿或卷线轮时使用下列控件
    public UILabel m_upgrade;  //升级 
    public UISprite m_YellowWarning;
    public UISprite m_RedWarning;

    /// <summary>
    /// Each named child must exist under this transform, or GetComponent runs on null. The
    /// "upgrade" label is looked up only for rods or reels, so SetUpgradeText does nothing on other
    /// slots.
    /// </summary>
    public void Init(bool isRodOrReel)
    {
        var t = transform;
        m_btn  = GetComponent <UIButton>();
        m_icon = t.FindChild("icon").GetComponent<UISprite>();
        m_star = t.FindChild("equipStar").GetComponent<UISprite>();
        m_YellowWarning = t.FindChild("yellowWarning").GetComponent<UISprite>();
        m_RedWarning = t.FindChild("redWarning").GetComponent<UISprite>();
        if (isRodOrReel)
        {
            m_upgrade = t.FindChild("upgrade").GetComponent<UILabel>();
        }
        m_duration = t.FindChild("duration").GetComponent<UILabel>();
        //********按钮点击的时候的事件***********
        EventDelegate.Add(m_btn.onClick, ()=>{
            if(m_callBack != null)
            {
                m_callBack(m_evt);
            }
            else
            {
                Debug.LogError(m_evt.ToString()+"/"+m_callBack);
            }
			// The labels are picked by the integer value of m_evt, so their order must match the
			// EQUIP_UI_EVENT values. The event is sent even when no callback is set.
			var pName = new string[]{"商店","钥匙","鱼饵","鱼线","鱼竿","卷线轮","汽水1","汽水2","汽水3"};
			DataEyeSDK.Instance.OnEvent("游戏中界面" ,pName[(int)m_evt]);
        });
        // Calling SetIt with no icon only clears the duration and upgrade text. The icon and star
        // keep their prefab settings.
        SetIt();
    }
    public void SetUpgradeText(string value)
    {
        if(m_upgrade != null)
        {
            m_upgrade.text = value;
        }
    }
    public void SetDurationText(string value)
    {
        if(m_duration != null)
        {
            m_duration.text = value;
        }
    }
    public void SetWarning(bool active = false,bool isRed = false)
    {
        // Both sprites are hidden first, so at most one ever shows. SetWarning() hides both,
        // SetWarning(true) shows yellow, and SetWarning(true, true) shows red.
        m_YellowWarning.gameObject.SetActive(false);
        m_RedWarning.gameObject.SetActive(false);

        if (!active)
        {
            return;
        }

        if(isRed)
        {
            m_RedWarning.gameObject.SetActive(true);
        }
        else
        {
            m_YellowWarning.gameObject.SetActive(true);
        }
    }
    
    public void SetIt(string iconName = "",params object[] args)
    {
        // An empty name clears the text but leaves the icon sprite and star colour unchanged.
        if (iconName.Equals(string.Empty))
        {
            SetDurationText(string.Empty);
            SetUpgradeText(string.Empty);
            return;
        }

        m_icon.spriteName = iconName;
        
        if (args != null && args.Length > 0)
        {
            // The cast unboxes args[0], so it must be a Color. Any other type throws
            // InvalidCastException.
            m_star.color = (Color)args[0];
        }
        else
        {
            m_star.color = Color.gray;
        }
    }
}
