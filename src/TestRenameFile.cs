/*
 *名称：文件批量处理
 */
using UnityEngine;
using System .IO;//文件读写流

public class TestRenameFile : MonoBehaviour 
{
	private int m_nCount;
	
	/// <summary>
	/// Entry i names the source image copied to destination i + 1. Entry 0 is 2, so 2.png becomes
	/// 1.png. Because 8 appears twice, 8.png fills both 22.png and 23.png.
	/// </summary>
	private int[] m_nArray = { 2,4,9,13,10,7,11,14,18,21,19,15,17,24,22,25,23,20,16,12,6,8,8,5,1 };

	void Awake()
	{
		this.m_nCount = this.m_nArray.Length;
	}
	
	// Use this for initialization
	void Start () 
	{
	    this.RenameAllFile();
	}
	
	string GetSrcFilePath( int nIndex )
	{
		string strFolder = "E:/worker/job/March/4-7-4.11/Image/new/";
	    string strPath = strFolder+ nIndex.ToString() + ".png";
		return strPath;
	}
	
	string GetDestFilePath( int nIndex )
	{
		string strFolder = "E:/worker/job/March/4-7-4.11/Image/NewOK/";
	    string strPath = strFolder + nIndex.ToString() + ".png";
		return strPath;
	}
	
	
	
	void RenameAllFile()
	{
		for ( int i = 0; i < this.m_nCount; i++ )
    	{
        	string strSrcPath = this.GetSrcFilePath( this.m_nArray[ i ] );
        	string strDestPath = this.GetDestFilePath( i + 1 );
 
 			// The destination is deleted first because File.Copy without overwrite throws when the
 			// target exists. If the source is missing, that slot is left empty.
 			if ( File.Exists( strDestPath ) )
	        {
				File.Delete( strDestPath );
			}
			
        	if ( File.Exists( strSrcPath ) )
        	{
        	    File.Copy( strSrcPath, strDestPath );
        	}
    	}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
