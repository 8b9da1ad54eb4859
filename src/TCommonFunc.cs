/*
 * Small helpers shared by the views and the resource code: finding children, setting label
 * text, folders and file names.
 */
using System.IO;
using UnityEngine;

public class TCommonFunc
{
    /// <summary>
    /// The first object below root (at any depth, inactive ones too) with the given name.
    /// </summary>
    public static GameObject FindChildInObject(GameObject root, string strName)
    {
        foreach (Transform tm in root.GetComponentsInChildren<Transform>(true))
        {
            if (tm.gameObject != root && tm.name == strName)
            {
                return tm.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// With bPath, strName is a path of child names such as "bg/Texture".
    /// </summary>
    public static GameObject FindChildInObject(GameObject root, string strName, bool bPath)
    {
        Transform tm = root.transform.FindChild(strName);
        return tm != null ? tm.gameObject : null;
    }

    /// <summary>
    /// The first component of type T below root; bIncludeSelf also looks at root itself.
    /// </summary>
    public static T FindChildInObject<T>(GameObject root, bool bIncludeSelf) where T : Component
    {
        foreach (T comp in root.GetComponentsInChildren<T>(true))
        {
            if (bIncludeSelf || comp.gameObject != root)
            {
                return comp;
            }
        }
        return null;
    }

    public static void SetLabelText(GameObject root, string strName, string strText, bool bLocalize = true)
    {
        GameObject obj = FindChildInObject(root, strName);
        if (obj == null)
        {
            Debug.LogError("SetLabelText: no child " + strName);
            return;
        }
        obj.GetComponent<UILabel>().SetText(strText, bLocalize);
    }

    public static void CheckFolderExist(string strDir)
    {
        if (!Directory.Exists(strDir))
        {
            Directory.CreateDirectory(strDir);
        }
    }

    /// <summary>
    /// Makes sure the folder of a file about to be written exists.
    /// </summary>
    public static void CheckFileExist(string strFilePath)
    {
        CheckFolderExist(Path.GetDirectoryName(strFilePath));
    }

    /// <summary>
    /// The APK file name of a channel's version, as the web side stores it under APK/channel/.
    /// </summary>
    public static string GetPacketName(string strChannel, string strVersion)
    {
        return "Fishing_" + strChannel + "_" + strVersion + ".apk";
    }

    /// <summary>
    /// An MD5 list file holds "time|md5".
    /// </summary>
    public static void SplitMD5FileContent(string strText, out string strTime, out string strMD5)
    {
        string[] parts = (strText ?? string.Empty).Trim().Split('|');
        strTime = parts[0];
        strMD5 = parts.Length > 1 ? parts[1] : string.Empty;
    }
}
