/*
 * Appends text lines to Log.txt in the directory from UserInfo.MakeSaveDir. On first use it
 * creates the folder and a file seeded with the text from UnityUtil.GetDate8Now.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// 文件收集
/// </summary>
public class TLocalLog
{
    private static string m_strTextPath = null;
    
    private static void Init()
    {
        // The path is computed once per run, and later calls reuse it without rechecking the file.
        if (null == m_strTextPath)
        {
            string strFilePath = UserInfo.MakeSaveDir() + "/";
            m_strTextPath = strFilePath + "Log.txt";
            if( !File.Exists( m_strTextPath ) )
            {
                TCommonFunc.CheckFolderExist( strFilePath );
                File.WriteAllText( m_strTextPath, UnityUtil.GetDate8Now() );
            }
        }
    }
 
    public static void Log( string strText, bool bAddTime = false )
    {
        Init();
        FileStream fs = new FileStream( m_strTextPath, FileMode.OpenOrCreate, FileAccess.ReadWrite );
        StreamWriter sr = new StreamWriter( fs, System.Text.Encoding.Default );
        sr.BaseStream.Seek( 0, SeekOrigin.End );
        // The text from GetTime8Now is appended directly after the message, with no separator.
        if( bAddTime )
        {
            string strCurTime = UnityUtil.GetTime8Now();
            strText += strCurTime;
        }
        sr.WriteLine( strText );
        sr.Close();
    }
}
