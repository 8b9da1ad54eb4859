/*
 * Converts a file list between a dictionary keyed by relative path and a flat text format, and
 * computes file MD5 hashes. Each record starts with '&' and holds space-separated fields.
 * StringToDictionary reverses DictionaryToBytes, and the file and byte readers just feed text into
 * it. Keys must contain neither spaces nor '&', or parsing would split them.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

public class FileOperation
{
    public string m_strFileName;
    public FileOperation( string strName )
    {
        this.m_strFileName = strName;
    }

    // 写到文件里的字符串 ：& 原始相对位置 MD5 强制下载 文件类型 是否来自本地 是否是文本 是否新增(原始相对位置再没出现在旧的配置文件中)
    public static byte[] DictionaryToBytes( Dictionary< string, stFileName > DicFile )
    {
        string strValue = string.Empty;

        foreach ( var fileName in DicFile )
        {
            string strForceUpdate = fileName.Value.bForceUpdate ? "1" : "0";
            int nType = ( int )( fileName.Value.emType );
            string strType = nType.ToString();
            string strText = fileName.Value.bText ? "1" : "0";
            string strLocal = fileName.Value.bLocal ? "1" : "0";
            string strNewAdd = fileName.Value.bNewAdd ? "1" : "0";

            // Example: key a/b, hash ABC, force on, type 2, not local, not text, new gives "&a/b
            // ABC 1 2 0 0 1".
            string str = "&" + fileName.Key + " " + fileName.Value.strFileMD5Content + " " + strForceUpdate + " " + strType + " " + strLocal + " " + strText + " " + strNewAdd;            

            strValue += str;
        }

        byte[] bytes = System.Text.Encoding.UTF8.GetBytes( strValue );
        return bytes;
    }

    // 两种文件类型下的文件查找都用到了这个函数
    public static Dictionary<string, stFileName> FileToDictionary(string strFile, bool bEncrypt = false)
    {
        // A missing file returns null, whereas empty content parses to an empty dictionary.
        if ( File.Exists( strFile ) )
        {
            string strContent = File.ReadAllText( strFile );

            if (bEncrypt)
                strContent = DataProtect.DecryptTextStr( strContent );

            return StringToDictionary( strContent );
        }
        return null;
    }

    public static Dictionary<string, stFileName> BytesToDictionary( byte[] bytes )
    {
        if ( null == bytes || bytes.Length < 1 )
            return null;

        string strContent = Encoding.UTF8.GetString( bytes );
        return StringToDictionary( strContent );
    }

    public static Dictionary<string, stFileName> StringToDictionary( string strContent )
    {
        if ( null == strContent )
            return null;

        Dictionary<string, stFileName> DicFile = new Dictionary<string, stFileName>();

        // The text before the first '&' is an empty piece, which fails the length check and is
        // skipped.
        var strLines = strContent.Split('&'); 
        for ( int i = 0; i < strLines.Length; i++ )
        {
            string[] strSplit = strLines[i].Split( ' ' );
            // At least five fields are needed; the text and new-add flags are optional and default
            // to false, so shorter records still parse. A non-numeric type makes int.Parse throw,
            // and a repeated key makes Add throw.
            if ( strSplit.Length > 4 )
            {
                stFileName stFile = new stFileName();
                stFile.strFileMD5Content = strSplit[1];
                stFile.bForceUpdate = strSplit[2] == "0" ? false : true;
                int nType = int.Parse( strSplit[3] );
                stFile.emType = ( FileType )System.Enum.ToObject( typeof( FileType ), nType );
                stFile.bLocal = strSplit[4] == "0" ? false : true;
                stFile.bText = strSplit.Length > 5 && strSplit[5] != "0";
                stFile.bNewAdd = strSplit.Length > 6 && strSplit[6] != "0";
                DicFile.Add( strSplit[0], stFile );
            }
        }

        return DicFile;
    }

    public static string GetFileMD5Content(string strFile)
    {
        byte[] retVal = File.ReadAllBytes(strFile);
        System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
        byte[] contentMd5 =  md5.ComputeHash(retVal);

        string sb = string.Empty;
        for (int i = 0; i < contentMd5.Length; i++)
        {
            // X2 gives two uppercase hex digits per byte, so the MD5 result is 32 characters long.
            sb += contentMd5[i].ToString("X2");
        }

        return sb;
    }
}
