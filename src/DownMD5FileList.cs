/*
 * Fetches the MD5 list and then the file list for one version source, and hands both texts to a
 * single callback. The second request starts only from inside the first request's callback, so the
 * two reads never overlap on the shared reader.
 */
using System;

public class DownMD5FileList
{
    WWWReadFile m_objReadFile;

    EFileVersion m_eFileVersion;
    public DownMD5FileList(EFileVersion eFileVersion)
    {
        m_eFileVersion = eFileVersion ;
        m_objReadFile = new WWWReadFile();
    }

    public void StartDown(Action<string, string> CallBack)
    {
        //加载MD5
        string strName = AssetBundleConfig.GetFileName(FileType.FileListMD5) + AssetBundleConfig.StrBundleSuffix;
        // Remote names use the bundle suffix, while the local copies written by CheckVersion use
        // the .txt suffix.
        string strResPath = FilePath.GetFileURL( m_eFileVersion , FileType.FileListMD5, strName, false );

        m_objReadFile.DownLoadFile(strResPath ,
            delegate (string strTextMD5)   //这一块输出才是文件内容
            {
                // strName and strResPath are reused here for the file list, after the MD5 request
                // has already used them.
                strName = AssetBundleConfig.GetFileName(FileType.FileList) + AssetBundleConfig.StrBundleSuffix;
                strResPath = FilePath.GetFileURL(m_eFileVersion, FileType.FileList, strName, false);

                //加载FileList
                if (DebugSwitch.UpLog)
                {
                    UnityEngine.Debug.Log("资源读取:" + m_eFileVersion + "...");
                    UnityEngine.Debug.Log("...文件名:" + strName + "...");
                    UnityEngine.Debug.Log("...路径:" + strResPath +  "...");
                }

                m_objReadFile.DownLoadFile(strResPath ,
                    delegate (string strTextFileList)
                    {
                        // strTextMD5 is captured from the outer callback, so both texts arrive
                        // together. A null CallBack just ends the chain.
                        if (CallBack != null)
                            CallBack(strTextMD5, strTextFileList);
                    }
                );
            }
        );
    }
}
