/*
 * Downloads a URL through WWWDownFile and, on success, writes the bytes to the folder path plus
 * file name. Progress goes to the delegate set by SetUpdate.
 */
using UnityEngine;
using System;
using System.IO;

// 下载资源到本地文件
public class WWWWriteFile
{
    Action m_CallBack;
    Action<float> m_UpdateBack;
    /// <summary>
    /// The delegate is read on every progress tick, so it can be set before or during a download.
    /// </summary>
    public void SetUpdate( Action<float> UpdateBack )
    {
        m_UpdateBack = UpdateBack;
    }

    public void DownLoadFile( string strLocalFilePath, string strFileName, string strResPath, Action CallBack )
    {
        WWWDownFile.Instance.DownLoadFile( strResPath, ( WWW www ) =>
        {
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError(www.error);
                Debug.LogError(www.url);
            }

            if ( null != www && string.IsNullOrEmpty( www.error ) && null != www.bytes )
            {
                if ( File.Exists( strLocalFilePath ) )
                    File.Delete( strLocalFilePath );
                TCommonFunc.CheckFolderExist( strLocalFilePath );
                File.WriteAllBytes( strLocalFilePath + strFileName, www.bytes );
            }

            // Runs whether or not the write happened, so the callback alone cannot tell failure
            // from success.
            if ( null != CallBack )
                CallBack();
        }, ( float fProgress ) =>
        {
            if ( null != m_UpdateBack )
                m_UpdateBack( fProgress );
        } );
    }
}
