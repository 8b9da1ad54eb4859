/*
 * Keeps one shared, static list of StringData entries built from a JSON text.
 * LoadFontFromResources decides whether any work is needed, asks DynamicResManager for the "font"
 * file and hands its text to OnDownLoadData. OnDownLoadData parses the text through
 * LoadFontFromJson, marks the data loaded and reports success. Callers get the result only through
 * the bool callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalizationData
{
	public LocalizationData()
	{
	}

#region Variable

	/// <summary>
	/// Replaced in place by LoadFontFromJson. Other code keeps referring to this same list object.
	/// </summary>
	public static List<StringData> ListString = new List<StringData>();

	/// <summary>
	/// Set only by OnDownLoadData. A direct call to LoadFontFromJson fills ListString but leaves
	/// this false.
	/// </summary>
	static bool Loaded = false;

#endregion

#region Public Functions
	/// <summary>
	/// Parses the "StringData" array and removes duplicate keys, with later entries winning: keys
	/// A, B, A give two entries, and A holds the third record. It then reports slow parses by
	/// elapsed real time.
	/// </summary>
	public static void LoadFontFromJson(string text)
	{
		float t0 = Time.realtimeSinceStartup;
		JSONObject _json = new JSONObject(text);

        Dictionary<string, StringData> dic = new Dictionary<string, StringData>();
		List<Json.Value> _listString = _json.GetList("StringData");
		foreach(Json.Value _val in _listString)
        {
			StringData _split = new StringData(_val);
            if (dic.ContainsKey(_split.m_strKey))
            {
                dic[_split.m_strKey] = _split;
            }
            else
            {
                dic.Add(_split.m_strKey, _split);
            }

		}

        // The list is cleared only after the whole parse has finished, so any exception earlier in
        // the method leaves the previous contents in place.
        ListString.Clear();
        // The order of the resulting entries follows Dictionary enumeration, which .NET does not
        // guarantee to match the order of the input.
        foreach(StringData _split in dic.Values)
        {
            ListString.Add(_split);
        }

		float t1 = Time.realtimeSinceStartup - t0;
		// Under 0.5 s is silent, 0.5 to under 1.0 s logs a warning (0.7 s warns), and 1.0 s or
		// more logs an error.
		if (t1 < 0.5f)
		{
			// ok
		}
		else if (t1 < 1.0f)
		{
			Debug.LogWarning("!! LoadFontFromJson: elapse=" + t1);
		}
		else
		{
			Debug.LogError("!!!! LoadFontFromJson: elapse=" + t1);
		}
	}

	public static void LoadFontFromResources(System.Action<bool> CallBack)
	{
		if(Loaded == false)
		{
			// Covers strings loaded through a direct LoadFontFromJson call. It reports success
			// without reading the file and without setting Loaded.
			if(ListString.Count > 0)
			{
				if(DebugSwitch.bOn)
					Debug.LogWarning("GameData.Load: ListString already exists: " + ListString.Count);
				CallBack(true);
				return;
			}

			Singleton<DynamicResManager>.Instance.ReadSingleFile(FileType.FishPatches, "font", (WWW www)=>
				{
					// A missing asset bundle reports false and leaves Loaded unset, so the next
					// call tries the read again.
					if(www.assetBundle != null)
					{
						string strText = www.assetBundle.mainAsset.ToString();
						OnDownLoadData(strText, CallBack);
					}
					else
					{
						CallBack(false);
					}
				});
		}
		else
		{
			CallBack(true);
		}
	}

#endregion

#region Private Functions

	private static void OnDownLoadData(string strText, System.Action<bool> CallBack)
	{
		LocalizationData.LoadFontFromJson(strText);
		Loaded = true;
		CallBack.Invoke(true);
	}

#endregion


}
