/*
 * Converts patch lists to and from text with one "name hash size" line per file, and builds
 * platform file paths and names.
 */
using UnityEngine;
using System.Collections.Generic;

public class PatchInfo
{
	public string hash = string.Empty;
	public int size;
	public string name = string.Empty;
	static public string strPatchVersion = string.Empty;

	static public Dictionary<string, PatchInfo> Decode (string text)
	{
		Dictionary<string, PatchInfo> dic = new Dictionary<string, PatchInfo>();
		
		string[] lines = text.Split('\n');
		
		foreach (string line in lines)
		{
			string[] items = line.Split(' ');
			
			// Lines with fewer than three space-separated tokens, such as blank ones, are skipped.
			// A non-numeric size makes int.Parse throw, and a repeated name overwrites the earlier
			// entry.
			if (items.Length >= 3)
			{
				PatchInfo info = new PatchInfo();
				info.name	= items[0];
				info.hash	= items[1];
				info.size	= int.Parse(items[2]);
				
				dic[info.name] = info;
			}
		}
		
		return dic;
	}

	static public string Encode (Dictionary<string, PatchInfo> dic)
	{
		string temp = string.Empty;
		
		foreach (KeyValuePair<string, PatchInfo> pair in dic)
		{
			PatchInfo info = pair.Value;
			temp += string.Format("{0} {1} {2}\n", info.name, info.hash, info.size);
		}
		return temp;
	}

	static public string GetWWWFileDefaultPath()
	{
		// Gives an Android jar URL for the assets folder inside the application package.
		string strApkFile = "jar:file://" + Application.dataPath + "!/assets";
		return strApkFile;
	}

	static public string GetWaterFileName(int nID)
	{
		// The number is appended after a fixed "00", so 3 gives "tex_wave003" and 12 gives
		// "tex_wave0012".
		string strFileName = string.Format("tex_wave00{0:}", nID);
		return strFileName;
	}


}
