/*
 * Works out which files in a newer file list must be fetched. It compares each entry against the
 * local list and checks that the local file is really on disk. Files that are present and
 * unchanged go to one list. Changed or missing files pass through the m_Compare filter and become
 * download entries, with a URL pointing at either the packet or the web source.
 */
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 用于检测MD5里的内容是否和下载的Bundle文件一致
/// </summary>
public class CompareListFile
{
    /// <summary>
    /// m_Compare is invoked without a null check, so it must be assigned before Compare is called.
    /// A false return drops that file from the download list.
    /// </summary>
    public delegate bool CallBack(stFileName sFileName);
    public CallBack m_Compare;

    //需要更新的文件列表
    private List<stDownFile> m_ListDownFiles = new List<stDownFile>();

    //本地已经有的文件列表
    private List<string> m_ListExistFiles = new List<string>( );

    public List<stDownFile> GetDownFileList(){      return m_ListDownFiles;}
    public List<string > GetExistFileList() {       return m_ListExistFiles; }

    //比较检查  strAll是相对新的 ; strLocal是本地的
    public void Compare(string strAll , string strLocal , bool bPacket)
    {
        //清空之前的
        m_ListDownFiles.Clear();
        // Both lists are rebuilt on every call, so lists returned earlier by the getters are
        // cleared too.
        m_ListExistFiles.Clear();

        Dictionary<string, stFileName> DicNew = FileOperation.StringToDictionary(strAll);
        Dictionary<string, stFileName> DicLocal = FileOperation.StringToDictionary(strLocal);

        foreach (KeyValuePair<string, stFileName> kv in DicNew)
        {
            bool bDown = false;
            stFileName sFileCur;
            // A null local dictionary counts as empty, which sends every new entry to download.
            // Entries that exist only in the local list are ignored.
            if(DicLocal != null && DicLocal.TryGetValue(kv.Key, out sFileCur))
            {
                string strLocalFileUrl = FilePath.GetFileURL(EFileVersion.Local, kv.Value.emType, kv.Key, true);
                // A file stays only when the local list has it, the file exists on disk and its
                // MD5 text matches the new entry.
                if (!File.Exists(strLocalFileUrl) || sFileCur.strFileMD5Content != kv.Value.strFileMD5Content)
                {
                    bDown = true;      //本地文件与对方文件不一致，说明已经有更新了。
                }
                //本地文件存在且一致，不需要更新
                else
                {
                    m_ListExistFiles.Add(kv.Key);
                }
            }
            else
            {
                bDown = true;//本地没有这个文件，需要下载。
            }

            if (bDown)
            {
                bool bret = m_Compare(kv.Value);
                if (bret)
                {
                    stDownFile objDownFile = GetDownFile(bPacket, kv.Key, kv.Value);
                    m_ListDownFiles.Add(objDownFile);
                }
            }
        }
    }

    //存储所有需要下载的文件
    stDownFile GetDownFile(bool bFromPacket, string strName, stFileName stFile)
    {
        stDownFile stDownFile = new stDownFile();
        stDownFile.strFileName = strName;
        stDownFile.emType = stFile.emType;
        stDownFile.strFileMD5Content = stFile.strFileMD5Content;
        // bPacket picks the source for every URL in this pass. The final false argument to
        // GetFileURL differs from the true used for local paths.
        EFileVersion emFileV = bFromPacket ? EFileVersion.Packet : EFileVersion.Web;
        stDownFile.strDownURL = FilePath.GetFileURL(emFileV, stDownFile.emType, stDownFile.strFileName, false);
        return stDownFile;
    }
}
