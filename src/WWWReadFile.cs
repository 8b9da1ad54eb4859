/*
 * Reads a bundle through WWWDownFile and hands the callback the string form of its main asset. It
 * passes null when the bundle or asset is missing, and unloads the bundle afterwards.
 */
using UnityEngine;
using System;

public class WWWReadFile
{
    public void DownLoadFile( string strResPath, Action<string> CallBack )
    {
        WWWDownFile.Instance.DownLoadFile( strResPath, ( WWW www ) =>
        {
            string strContent = null;
            if ( null != www && null != www.assetBundle )
            {
                if ( null != www.assetBundle.mainAsset )
                    strContent = www.assetBundle.mainAsset.ToString();

                www.assetBundle.Unload( false );
            }

            if ( null != CallBack )
                CallBack( strContent );
        } );
    }
}
