/*
 * Builds the list of files to fetch after the version check, with CompareListFile: every file of
 * the chosen list that the local copy lacks or holds with another MD5.
 */
using System.Collections.Generic;

public class CheckListFiles
{
    /// <summary>
    /// The packet's own files (marked local in its list) are copied from the packet.
    /// </summary>
    public static List<stDownFile> CreateDownFileList_FromPacket(string strPacketList, string strLocalList)
    {
        CompareListFile compare = new CompareListFile();
        compare.m_Compare = (stFileName stFile) => stFile.bLocal;
        compare.Compare(strPacketList, strLocalList, true);
        return compare.GetDownFileList();
    }

    /// <summary>
    /// Files come from the web; the automatic check fetches only those marked for a forced update.
    /// </summary>
    public static List<stDownFile> CreateDownFileList_FromWeb(bool bAutoCheckVersion, string strNewList, string strPacketList, string strLocalList)
    {
        CompareListFile compare = new CompareListFile();
        compare.m_Compare = (stFileName stFile) => !bAutoCheckVersion || stFile.bForceUpdate;
        compare.Compare(strNewList, strLocalList, false);
        return compare.GetDownFileList();
    }
}
