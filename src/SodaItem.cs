/*
 * Drives one soda slot. Awake finds the child widgets, and a click calls the callback only when
 * one is set. SetIt treats the default sprite name as an empty slot and shows it faded.
 */
using UnityEngine;

public class SodaItem : MonoBehaviour{

    public UIButton      m_btn;
    public UISprite      m_icon;   //icon 
    public UISprite      m_star;   //稀有度
    public DelegateEquipEvent     m_callBack;
    public EQUIP_UI_EVENT m_evt;

    public UILabel       m_duration;//时间

    /// <summary>
    /// Icon alpha for an empty slot, compared with 1 for a filled one.
    /// </summary>
    float m_iconEmptyAlpha = 0.36f;
    float m_iconNormalAlpha = 1f;

    void Awake()
    {
        var t = transform;
        m_btn  = GetComponent <UIButton>();
        m_icon = t.FindChild("icon").GetComponent<UISprite>();
        m_star = t.FindChild("equipStar").GetComponent<UISprite>();
        m_duration = t.FindChild("duration").GetComponent<UILabel>();
        //********按钮点击的时候的事件***********
        EventDelegate.Add(m_btn.onClick, ()=>{
            if(m_callBack != null)
            {
                m_callBack(m_evt);
            }
        });
        SetIt();
    }
    
    public void SetIt(string iconName = "Drink_0000_01",params object[] args)
    {
        // The default name marks an empty slot. It shows at alpha 0.36 with a gray star and no
        // duration. Any other name sets the alpha back to 1.
        if (iconName.Equals("Drink_0000_01"))
        {
            m_icon.spriteName = iconName;
            m_icon.alpha = m_iconEmptyAlpha;
            m_star.color = Color.gray;
            m_duration.text = string.Empty;
            return;
        }

        m_icon.spriteName = iconName;
        m_icon.alpha = m_iconNormalAlpha;
        if (args != null && args.Length > 0)
        {
            m_star.color = (Color)args[0];
        }
        else
        {
            m_star.color = Color.gray;
        }
    }

    /// <summary>
    /// There is no null check, so this relies on Awake having set m_duration.
    /// </summary>
    public void SetDuration(string text)
    {
        m_duration.text = text;
    }
}
