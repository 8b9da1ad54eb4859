/*
 * Builds resource paths for a file version and type, taking the base directory for each case from
 * AssetBundleConfig.
 */
using UnityEngine;

public class FilePath 
{
    // 读一个资源的完整路径
    public static string GetFileURL( EFileVersion eFileVersion, FileType eType, string strName, bool bAbsolute = false )
    {
        // The name is appended directly, so any separator must come from the base path.
        return GetFileURLPath( eFileVersion, eType, bAbsolute ) + strName;
    }

    // 资源文件所在的资源的路径
    public static string GetFileURLPath( EFileVersion eFileVersion, FileType eType, bool bAbsolute = false )
    {
        string strFilePath = string.Empty;
        if ( eFileVersion == EFileVersion.Packet )
        {
            string strDefaultFilePath = AssetBundleConfig._GetDefFilePath( eType );
            strFilePath = strDefaultFilePath;
        }
        else if ( eFileVersion == EFileVersion.Local )
        {
            string strLocalFilePath = AssetBundleConfig.GetLocalFilePath( eType, false );
            if ( bAbsolute )
                strFilePath = strLocalFilePath;
            else
                strFilePath = "file:///" + strLocalFilePath;
        }        
        else if ( eFileVersion == EFileVersion.Web )
        {
            strFilePath = AssetBundleConfig.GetWebFilePath( eType );
        }

        // An unrecognised version leaves the path empty, so GetFileURL returns just the name.
        return strFilePath;
    }
}
