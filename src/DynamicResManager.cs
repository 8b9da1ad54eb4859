/*
 * Drives resource download and reading. InitResDown asks CheckVersion for the file version and
 * ends at once for a local version. Otherwise it builds a download list, hands it to
 * DownMutilFiles and, when all files finish, saves version data locally before calling the end
 * callback. ReadSingleFile loads one bundle from local storage through the WWWDownFile component
 * that Init attaches, so Init must run before any read.
 */
using UnityEngine;
using System;

public class DynamicResManager
{
    UI_ResDownloading m_UIResDown;

    /// <summary>
    /// The added component's Awake sets WWWDownFile.Instance, which ReadSingleFile depends on.
    /// </summary>
    public void Init(GameObject obj)
    {
        obj.AddComponent<WWWDownFile>();
    }

    void OnEnd(Action EndCallBack)
    {
        if (null != EndCallBack)
            EndCallBack();
    }

    // 初始化完毕，（也是从一端流程下的文件读取 错误恢复 的 入口）
    // UpdateCallBack 接受 下载读取数字
    public void InitResDown(bool bAutoCheckVersion, Action<int> UpdateCallBack, Action EndCallBack)
    {
        Singleton<CheckVersion>.Instance.Init(bAutoCheckVersion, () => 
        {
            EFileVersion fileVersion = Singleton<CheckVersion>.Instance.FileVersion;

            if (fileVersion == EFileVersion.Local)
            {
                OnEnd(EndCallBack);
                return;
            }

            string strServerFile = string.Empty;
            string strServerFileData = string.Empty;
            string strLocalFileData = string.Empty;
            Singleton<CheckVersion>.Instance.GetRetListContent(out strServerFile, out strServerFileData, out strLocalFileData);
            // The Packet version diffs the packed list against the local one; other versions build
            // the list from the web file, passing the auto-check flag along.
            var listDownFile = (fileVersion == EFileVersion.Packet) ? CheckListFiles.CreateDownFileList_FromPacket(strServerFileData, strLocalFileData) : CheckListFiles.CreateDownFileList_FromWeb(bAutoCheckVersion, strServerFile, strServerFileData, strLocalFileData);
            Singleton<DownMutilFiles>.Instance.SetCallBack((int nPercent) =>
                {
                    if (null != UpdateCallBack)
                        UpdateCallBack(nPercent);
                },
                () =>
                {
                    // 整体下载完毕
                    Singleton<CheckVersion>.Instance.SaveFileToLocal();

                    // Only a manual check closes the download UI and marks files finished; an auto
                    // check goes straight to the end callback.
                    if (!bAutoCheckVersion)
                    {                        
                        m_UIResDown.Out();

                        // 地图的md不会下载时检查（agent程序写到文件里了），需要在此处设置下文件下载完毕
                        Singleton<DownAllWebRes>.Instance.SetFileDownFinishFlag();
                    }                    

                    OnEnd(EndCallBack);
                });
            Singleton<DownMutilFiles>.Instance.BeginDownLoad(listDownFile);
        });
    }

    // 读取单个bundle文件
    public void ReadSingleFile(FileType emType, string strUnity3dPatch, Action<WWW> CallBack)
    {
        // unity的bunlde文件后缀名
        string strBundleFileName = strUnity3dPatch + AssetBundleConfig.StrBundleSuffix;
        string strReadPath = FilePath.GetFileURL(EFileVersion.Local, emType, strBundleFileName);
        if (DebugSwitch.UpLog)
            Debug.Log("读取单文件bundle" + strReadPath);
        WWWDownFile.Instance.DownLoadFile(strReadPath, CallBack);
    }

    // 判断是下载有效，错误恢复后会有问题
    public bool IsFileDownFinish()
    {
        return Singleton<DownAllWebRes>.Instance.GetFileDownFinishFlag();
    }
}
