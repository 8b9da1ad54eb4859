/*
 * Reads and writes comma-separated text files as lists of string arrays, one array per line, using
 * the platform default encoding. Writing joins each array's fields with commas. Reading splits
 * each non-empty line on every comma, so a field must not itself contain a comma if it is to come
 * back as one field.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System;
/// <summary>
/// CSV文件操作
/// 注意文件路径要接\
/// </summary>
public class CSVOperation
{
	/// <summary>
	/// 写入CSV
	/// </summary>
	public static void WriteCSV(string filePathName,List<string[]> ls)
	{
		// Overwrites: passing false for append replaces any existing file contents.
		WriteCSV(filePathName,false,ls);
	}
    /// <summary>
    /// 写入CSV
    /// </summary>
    public static void WriteCSV( string filePathName, bool append, List<string[]> ls )
	{
		//创建StreamWrite对象
		StreamWriter sw = new StreamWriter (filePathName,append,Encoding.Default);
		//遍历list
		foreach (string[] str in ls) 
		{
			sw.WriteLine (string.Join(",",str));
		}
		sw.Flush ();
		sw.Close ();
    }
	/// <summary>
	/// 追加文件
	/// </summary>
	public static void AddCSV(string filePathName,List<string[]> ls)
	{

		//创建StreamWrite对象
		StreamWriter sw = new StreamWriter(filePathName,true,Encoding.Default);
		//遍历list
		foreach(string[] str in ls )
		{
			sw.WriteLine(string.Join(",",str));
		}
		sw.Flush();
		sw.Close();
	}
	/// <summary>
	/// 读取CSV
	/// </summary>
	public static List<string[]> ReadCSV(string filePathName)
	{
        List<string[]> lstDataCSV = new List<string[]>();
        // A missing file yields an empty list instead of an exception, so callers can read before
        // the first write.
        if( File.Exists( filePathName ) == false )
        {
            return lstDataCSV;
        }
        
		//创建StreamReader对象
		StreamReader sr = new StreamReader(filePathName, Encoding.Default);
		string strLine = string.Empty;
		while ( strLine != null ) 
		{
			strLine = sr.ReadLine();
			// Blank lines are skipped, but a line "a,,b" still splits into three fields with an
			// empty middle one.
			if( strLine != null && strLine.Length > 0 )
			{
				lstDataCSV.Add( strLine.Split(',') );
			}
		}
		sr.Close();
		return lstDataCSV ;
	}
}
