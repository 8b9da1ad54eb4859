/*
 * Time strings, child lookups and the quest mark shared by the views. Dates are written as
 * "yyyyMMdd" (8 digits, as LocalizationFish.GetShortDate reads them) and times as
 * "yyyyMMddHHmmss"; SafeDateParse reads both and any ordinary date text.
 */
using System;
using System.Globalization;
using UnityEngine;

public class UnityUtil
{
    public static string GetTime8Now()
    {
        return DateTime.Now.ToString("yyyyMMddHHmmss");
    }

    public static string GetDate8Now()
    {
        return DateTime.Now.ToString("yyyyMMdd");
    }

    /// <summary>
    /// The date and time the given number of seconds from now.
    /// </summary>
    public static string GetLeftTimeDateStr(int nSeconds)
    {
        return DateTime.Now.AddSeconds(nSeconds).ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// Reads a date or time string; text that is none gives DateTime.MinValue.
    /// </summary>
    public static DateTime SafeDateParse(string strDate)
    {
        DateTime date;
        if (string.IsNullOrEmpty(strDate))
            return DateTime.MinValue;
        if (DateTime.TryParseExact(strDate.Trim(), new string[] { "yyyyMMddHHmmss", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            return date;
        if (DateTime.TryParse(strDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            return date;
        return DateTime.MinValue;
    }

    /// <summary>
    /// The descendant of root with the given name.
    /// </summary>
    public static bool GetChild(Transform root, string strName, out Transform tmChild)
    {
        GameObject obj = TCommonFunc.FindChildInObject(root.gameObject, strName);
        tmChild = obj != null ? obj.transform : null;
        return tmChild != null;
    }

    /// <summary>
    /// Puts the quest "!" mark on a button.
    /// </summary>
    public static GameObject LoadQuestMark(Transform parent, Vector3 localPos)
    {
        GameObject obj = UnityEngine.Object.Instantiate(Resources.Load("UI/Common/QuestMark")) as GameObject;
        obj.transform.parent = parent;
        obj.transform.localPosition = localPos;
        obj.transform.localScale = Vector3.one;
        return obj;
    }

    /// <summary>
    /// Puts every button of a popup back in its normal look before the popup is filled.
    /// </summary>
    public static UIButton[] SetButtonScript(IView_Tiny view)
    {
        UIButton[] buttons = view.GetComponentsInChildren<UIButton>(true);
        foreach (UIButton button in buttons)
        {
            button.isEnabled = true;
            button.ResetDefaultColor();
        }
        return buttons;
    }
}
