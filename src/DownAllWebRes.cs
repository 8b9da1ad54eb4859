/*
 * Persists a one-character marker file in the persistent data folder that records whether the full
 * resource download has finished. Setting the marker writes "1", and reading it reports true only
 * for that exact content.
 */
using System.IO;
using UnityEngine;
using System.Security.Cryptography;

public class DownAllWebRes
{
    public DownAllWebRes()
    { }

    string GetFileDownFinish()
    {
        // For IsFileDownFinish this yields persistentDataPath +
        // "/IsFileDownFinish/IsFileDownFinish.txt".
        string strFileURL = AssetBundleConfig.GetLocalFilePath(FileType.IsFileDownFinish, false) + AssetBundleConfig.GetFileName(FileType.IsFileDownFinish);
        strFileURL += AssetBundleConfig.StrFileSuffix;
        return strFileURL;
    }

    public void SetFileDownFinishFlag()
    {
        string strFileURL = GetFileDownFinish();

        TCommonFunc.CheckFileExist(strFileURL);
        File.WriteAllText(strFileURL, "1");
    }

    public bool GetFileDownFinishFlag()
    {
        string strFileURL = GetFileDownFinish();

        if( !File.Exists(strFileURL))
            return false;

        string strText = File.ReadAllText(strFileURL);
        // Any other content, including an empty file, counts as not finished.
        if (strText == "1")
            return true;
        return false;
    }
}
