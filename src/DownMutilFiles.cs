/*
 * Downloads a list of files one at a time, driven by an index that advances after each file. A
 * file is skipped without a request when its name resolves outside its type's folder, or when a
 * local copy already has the expected MD5. After each file the progress callback gets a
 * percentage, and once the index reaches the count the end callback fires. SetCallBack should be
 * called before BeginDownLoad, because an empty list ends at once.
 */
using System;
using System.Collections.Generic;
using System.IO ;
using UnityEngine;

public class DownMutilFiles
{
    public int m_nDownPercent;

    private int m_nCurIndex;
    List<stDownFile> m_ListDownFiles = new List<stDownFile>();

    Action<int> m_UpdateCallBack;
    Action m_EndCallBack;

    WWWWriteFile m_objDownSingle;

    public DownMutilFiles()
    { }

    public void BeginDownLoad(List<stDownFile> ListDownFiles)
    {
        // The entries are copied, so later changes to the caller's list do not affect a run in
        // progress.
        m_ListDownFiles.Clear();
        for (int i = 0; i < ListDownFiles.Count; i++)
            m_ListDownFiles.Add(ListDownFiles[i]);

        m_nCurIndex = 0;
        
        // A fresh writer is created for each non-empty run. An empty list goes straight to the end
        // callback.
        if (m_ListDownFiles.Count > 0)
        {
            m_objDownSingle = new WWWWriteFile();
            DownLoadFile();
        }
        else
        {
            if (m_EndCallBack != null)
                m_EndCallBack();
        }
    }

    public void SetCallBack(Action<int> UpdateCallBack, Action EndCallBack)
    {
        m_UpdateCallBack = UpdateCallBack;
        m_EndCallBack = EndCallBack;
    }

    void DownLoadFile()
    {
        bool bFinish = CheckFinish();
        if (bFinish)
            return;

        stDownFile stData = m_ListDownFiles[m_nCurIndex];

        //这里文件不用下载的情况
        {
            bool bDown = true;
            //文件存在
            string strPath = AssetBundleConfig.GetLocalFilePath(stData.emType, false);
            string strFilePath = strPath + stData.strFileName;
            // Example: folder "/data/Bundle/" with name "../x.txt" resolves to "/data/x.txt". That
            // fails the check, so the entry is logged and skipped, but it still counts toward
            // progress.
            if (!IsInsideFolder(strPath, strFilePath))
            {
                Debug.LogError("DownLoadFile Error, invalid file name: " + stData.strFileName);
                OnDownMultiFile();
                return;
            }
            if (File.Exists(strFilePath))
            {
                //MD5确认一致
                string strMD5 = FileOperation.GetFileMD5Content(strFilePath);
                // A match means the file is left as it is and no request is made.
                if (strMD5 == stData.strFileMD5Content)
                    bDown = false;
            }

            if (!bDown)
                OnDownMultiFile();
            else
            {
                m_objDownSingle.DownLoadFile(strPath, stData.strFileName, stData.strDownURL, delegate ()
                {
                    OnDownMultiFile();
                });
            }
        }
    }

    void OnDownMultiFile()
    {
        m_nCurIndex++;
        //进度
        if (m_UpdateCallBack != null)
        {
            // With 3 files the progress reads 33, 66 and 100, because the cast truncates 33.33 and
            // 66.67.
            int nPercent = (int)((m_nCurIndex * 100.0f) / m_ListDownFiles.Count);
            m_UpdateCallBack(nPercent);
        }
        //再校验
        bool bFinish = CheckFinish();
        if (!bFinish)
        {
            // DownLoadFile checks again before indexing, so the end callback fires only once: from
            // here when the last file completes.
            DownLoadFile();
        }
    }

    static bool IsInsideFolder(string strFolder, string strFilePath)
    {
        try
        {
            // The trailing separator stops "/data/Bundle" from matching a path such as
            // "/data/BundleX/a". Any exception from GetFullPath counts as outside the folder.
            string strBase = Path.GetFullPath(strFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string strFull = Path.GetFullPath(strFilePath);
            return strFull.StartsWith(strBase, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    bool CheckFinish()
    {
        bool bFinish = m_nCurIndex == m_ListDownFiles.Count;
        if (bFinish)
        {
            if (m_EndCallBack != null)
                m_EndCallBack();
        }
        return bFinish;
    }

}
