/*
 * Decides which copy of the file list and its MD5 companion is current: the one persisted locally,
 * the one shipped in the packet, or the one from the web. Init reads the local files at once, then
 * a chain of steps downloads the packet copies and ends in Step4, which compares the timestamps
 * stored in the MD5 texts, records the winner and runs the caller's callback. After that callback,
 * SaveFileToLocal and GetRetListContent both read the recorded choice. The chosen version is held
 * in a static field, so every instance shares it.
 */
using System;
using System.IO;

public class CheckVersion
{
    //文件的版本号, 是从Packet下的，还是从本地下载的，还是从服务器下载的。
    static EFileVersion m_eFileVersion;
    /// <summary>
    /// This reads the static field, so it reports the choice made by the latest Step4 of any
    /// instance.
    /// </summary>
    public EFileVersion FileVersion { get { return m_eFileVersion; } }

    bool m_bAutoCheck;
    System.Action m_CallBack;

    CompareContent m_stLocalContent = new CompareContent();
    CompareContent m_stWebContent = new CompareContent();
    CompareContent m_stPacketContent = new CompareContent();

    /// <summary>
    /// Step1 runs synchronously. Step2 only leads into the packet download, and m_CallBack is run
    /// from Step4 once that download answers.
    /// </summary>
    public void Init(bool bAutoCheck, System.Action CallBack)
    {
        m_bAutoCheck = bAutoCheck;

        this.Step1_GetLocal();
        this.Step2_DownWeb();

        this.m_CallBack = CallBack;
    }

    /// <summary>
    /// Both paths use the Local version and the .txt suffix, so Step1 reads the same two files that
    /// SaveFileToLocal later writes.
    /// </summary>
    CompareContent GetLocalFilePath()
    {
        CompareContent objFilePath = new CompareContent();
        string strTemp = AssetBundleConfig.GetFileName(FileType.FileListMD5) + AssetBundleConfig.StrFileSuffix;
        objFilePath.m_strMD5 = FilePath.GetFileURL(EFileVersion.Local, FileType.FileListMD5, strTemp, true);

        strTemp = AssetBundleConfig.GetFileName(FileType.FileList) + AssetBundleConfig.StrFileSuffix;
        objFilePath.m_strFileList = FilePath.GetFileURL(EFileVersion.Local, FileType.FileList, strTemp, true);

        return objFilePath;
    }


    /*加载顺序: a:本地，b:Web，c:Pack   */

    void Step1_GetLocal()
    {
        //先加载本地的=======================
        CompareContent objFilePath = GetLocalFilePath();
        // A missing file is skipped and its field is left unfilled. The later null checks then
        // treat the local copy as absent.
        if (File.Exists(objFilePath.m_strMD5))
            m_stLocalContent.m_strMD5 = File.ReadAllText(objFilePath.m_strMD5);

        if (File.Exists(objFilePath.m_strFileList))
            m_stLocalContent.m_strFileList = File.ReadAllText(objFilePath.m_strFileList);
        //==========End

    }
    void Step2_DownWeb()
    {
        Step3_DownPacek();
    }
    void Step3_DownPacek()
    {
        //再获取Packet的内容
        DownMD5FileList objPacketContent = new DownMD5FileList(EFileVersion.Packet);
        // The packet MD5 and the packet file list arrive together in one callback, and Step4
        // starts only after both are stored.
        objPacketContent.StartDown(
            delegate (string strTextMD5, string strTextFileList)
            {
                m_stPacketContent.m_strMD5 = strTextMD5;
                m_stPacketContent.m_strFileList = strTextFileList;

                Step4_GetNewestVersion();
            })
            ;
    }

    /// <summary>
    /// Starts from Packet and replaces it depending on the mode. Every comparison below is true
    /// when the first copy's timestamp is the same as or later than the second's.
    /// </summary>
    void Step4_GetNewestVersion()
    {
        m_eFileVersion = EFileVersion.Packet;


        bool bLocalPacket = this.CompareLocal2Packet();
        bool bLocalWeb = false;
        bool bWebPacket = this.CompareWeb2Packet();

        if (DebugSwitch.UpLog)
        {
            UnityEngine.Debug.Log("bLocalPacket:" + bLocalPacket);
            UnityEngine.Debug.Log("bLocalWeb:" + bLocalWeb);
            UnityEngine.Debug.Log("bWebPacket:" + bWebPacket);
        }
        // In manual mode, an MD5 text that is present wins, with Web checked before Local. No
        // timestamps are compared here.
        if (m_bAutoCheck == false)
        {
            //非自动更新，手动模式
            if (m_stWebContent.m_strMD5 != null)
                m_eFileVersion = EFileVersion.Web;
            else if (m_stLocalContent.m_strMD5 != null)
                m_eFileVersion = EFileVersion.Local;
        }
        else
        {
            //自动更新...全依赖服务器版本了。
            if (m_stWebContent.m_strMD5 == null)
            {
                // When neither Web nor Local is present, the packet copy is used.
                if (m_stLocalContent.m_strMD5 == null) //都不存在，使用Packet的版本
                    m_eFileVersion = EFileVersion.Packet;
                else
                    m_eFileVersion = bLocalPacket ? EFileVersion.Local : EFileVersion.Packet;
            }
            else if (m_stLocalContent.m_strMD5 == null) //Web存在
            {
                // With web present and no local copy, web wins only if it is not older than the
                // packet.
                m_eFileVersion = bWebPacket ? EFileVersion.Web : EFileVersion.Packet;
            }
            //Web和Local都存在，那么使用服务器的。
            else if (bLocalPacket)  //L >= P
            {
                // bLocalWeb is fixed at false above. So when both local and web exist and local is
                // not older than packet, Web is chosen here.
                m_eFileVersion = bLocalWeb ? EFileVersion.Local : EFileVersion.Web;
            }
            else if (bLocalWeb) //L >= W
            {
                m_eFileVersion = EFileVersion.Packet;
            }
            else
            {
                // Example: local is older than packet and web is newer than packet, so bWebPacket
                // is true and Web is chosen.
                m_eFileVersion = bWebPacket ? EFileVersion.Web : EFileVersion.Packet;
            }
        }

        if (DebugSwitch.UpLog)
            UnityEngine.Debug.Log("m_eFileVersion:" + m_eFileVersion.ToString() );
        // Runs without a null check, so Init must have been given a callback.
        m_CallBack();
    }

    bool CompareLocal2Packet()
    {
        if (m_stLocalContent.m_strMD5 == null)
            return false;
        // Local is compared against the packet's MD5 text, which Step3 always sets before Step4
        // runs.
        return CompareFunc.ComparetMD5FileUpdate(m_stLocalContent.m_strMD5, m_stPacketContent.m_strMD5);
    }

    bool CompareLocal2Web()
    {
        if (m_stLocalContent.m_strMD5 == null)
            return false;
        else if (m_stWebContent.m_strMD5 == null)
            return true;
        return CompareFunc.ComparetMD5FileUpdate(m_stLocalContent.m_strMD5, m_stWebContent.m_strMD5);
    }

    bool CompareWeb2Packet()
    {
        if (m_stWebContent.m_strMD5 == null)
            return false;
        return CompareFunc.ComparetMD5FileUpdate(m_stWebContent.m_strMD5, m_stPacketContent.m_strMD5);
    }
    /// 根据不同的版本号，返回不同的Content
    CompareContent GetCompareContent()
    {
        // Any value other than Local or Packet falls through to the web content.
        if (m_eFileVersion == EFileVersion.Local)
            return m_stLocalContent;
        else if(m_eFileVersion == EFileVersion.Packet)
            return m_stPacketContent;
        else
            return m_stWebContent;

    }

    //存储最合适的FileListContent
    public void SaveFileToLocal()
    {
        //把最合适的内容写入Local添加到persistenDataPath去。
        CompareContent objFilePath = GetLocalFilePath();

        // Depends on m_eFileVersion, so this must run after Step4 has finished.
        CompareContent objCC = GetCompareContent();

        string strDir = FilePath.GetFileURLPath(EFileVersion.Local, FileType.FileListMD5, true);

        // Both target directories are checked before either write, and the MD5 text is written
        // before the file list.
        TCommonFunc.CheckFolderExist(strDir);
        string strFilePath = FilePath.GetFileURLPath(EFileVersion.Local, FileType.FileList, true);

        TCommonFunc.CheckFolderExist(strFilePath);

        File.WriteAllText(objFilePath.m_strMD5, objCC.m_strMD5);
        File.WriteAllText(objFilePath.m_strFileList, objCC.m_strFileList);
    }
    /// <summary>
    /// FileListContent:MD5文件内容
    /// </summary>
    public void GetRetListContent(out string strNew, out string strPacket, out string strLocal)
    {
        // strNew follows the chosen version. strPacket and strLocal are the raw texts held by the
        // other two contents, and strLocal stays unfilled when Step1 found no file.
        CompareContent objCC = GetCompareContent();

        strNew = objCC.m_strFileList;
        strPacket = m_stPacketContent.m_strFileList;
        strLocal = m_stLocalContent.m_strFileList;
    }

}
