/*
 * Builds the folder, file-name and URL strings used for bundle resources. Each FileType maps to a
 * folder named after its enum value, and that folder is placed under the persistent data path, the
 * streaming assets path or the web base URL. Callers add a file name and one of the two suffixes
 * to the result.
 */
using UnityEngine;

public class AssetBundleConfig
{
    public static string StrWebUrl = "http://cdn.example/res/";

    public static string StrBundleSuffix = ".unity3d";
    public static string StrFileSuffix = ".txt";

    #region 本地AndroidPath

    /// <summary>
    /// =>persistentDataPath; 持久(大小无限制)\\\\\\\\\\SD卡
    /// </summary>
    /// <returns>The local file path.</returns>
    /// <param name="emType">文件类型</param>
    /// <param name="bTemp">true代表取Temp缓存的目录; false代表取持久目录</param>
    public static string GetLocalFilePath(FileType emType , bool bTemp)
    {
        // For FileType.FileList, bTemp false gives persistentDataPath + "/FileList/" and bTemp
        // true gives persistentDataPath + "/Temp/FileList/".
        string strLocalFilePath = Application.persistentDataPath;
        if (bTemp)
            strLocalFilePath += "/Temp/";
        else
            strLocalFilePath += "/";

        strLocalFilePath += GetFilePath(emType);
        return strLocalFilePath;
    }
   
    /// <returns>The default file path.</returns>
    public static string _GetDefFilePath(FileType emType)
    {
        string strLocalFilePath = Application.streamingAssetsPath + "/";
        string strLocalFileDir = GetFilePath(emType);

        // The value of TSinglePath.PathURL goes in front of the streaming assets path, so the
        // result is PathURL + streamingAssetsPath + "/" + "<Type>/".
        return TSinglePath.PathURL + strLocalFilePath + strLocalFileDir;

    }
    #endregion

    #region 取得Web路径  StreamingAssetsPath
    //获取服务器File路径
    public static string GetWebFilePath(FileType emType)
    {
        // The web base URL already ends in a slash, so the folder name is appended directly.
        string strFilePath = StrWebUrl + GetFilePath(emType);
        return strFilePath;
    }
    #endregion


    #region 取得文件名

    /// <summary>
    /// 00参数
    /// </summary>
    /// <returns>The file name.</returns>
    public static string GetFileName(FileType emType)
    {
        string strFileDir = emType.ToString();

        return strFileDir;

    }
    #endregion

    #region 取得路径名(相应的目录)
    /// <summary>
    /// 02参数
    /// </summary>
    /// <returns>The file path.</returns>
    public static string GetFilePath(FileType emType)   //注:本地已经确保斜杠"/"的存在
    {
        // The trailing slash lets every caller append a bare file name without adding a separator.
        string strFileDir = emType.ToString() + "/";

        return strFileDir;
    }

    #endregion


}
