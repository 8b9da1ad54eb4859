/*
 * The members the game added to NGUI's widgets: a label's text set from a localization key,
 * a button's own label and sprite, and a panel that fades itself in and out.
 */
using UnityEngine;

public static class NGUIExtend
{
    /// <summary>
    /// With bLocalize the key's text in the current language, else the text itself.
    /// </summary>
    public static void SetText(this UILabel label, string strKey, bool bLocalize = true)
    {
        label.text = bLocalize ? LocalizationFish.Get(strKey) : strKey;
    }

    /// <summary>
    /// Shows the panel, fading it in over fTime seconds (at once for 0).
    /// </summary>
    public static void BringInSelf(this UIPanel panel, float fTime = 0f)
    {
        panel.gameObject.SetActive(true);
        TweenAlpha.Begin(panel.gameObject, fTime, 1f);
    }

    /// <summary>
    /// Hides the panel, fading it out over fTime seconds (at once for 0).
    /// </summary>
    public static void DisMissSelf(this UIPanel panel, float fTime = 0f)
    {
        TweenAlpha.Begin(panel.gameObject, fTime, 0f);
    }

    extension(UIButton button)
    {
        /// <summary>The label on the button, also while the button is hidden.</summary>
        public UILabel Text
        {
            get
            {
                UILabel[] arrLabel = button.GetComponentsInChildren<UILabel>(true);
                return arrLabel.Length > 0 ? arrLabel[0] : null;
            }
        }

        /// <summary>The button's own sprite, else the first one on it.</summary>
        public UISprite Sprite
        {
            get { return button.GetComponent<UISprite>() ?? button.GetComponentInChildren<UISprite>(); }
        }
    }
}
