/*
 * Keeps one JSON document for custom events in a file under the app's persistent data folder.
 * LoadInfoFromLocal reads the file, or starts a new document when the file is empty, and exposes
 * its "DECustomEvent" field as rootJsonObj. CustomSave writes loadJsonObj back through the shared
 * Instance, so a load must come first: while loadJsonObj is still null, SaveInfoToLocal throws.
 */
using UnityEngine;
using System.IO;
using System.Text;

class DECustomEvent
{
    /// <summary>
    /// Built when the type is first used, so CustomSave always has an instance to save.
    /// </summary>
    public static DECustomEvent Instance = new DECustomEvent();

    public static void CustomSave()
    {
        if (Instance != null)
        {
            Instance.SaveInfoToLocal("DECustomEvent.json");
        }
    }

    public JSONObject loadJsonObj;                              //全部数据
    public JSONObject rootJsonObj;

	/// 读取文件目录
    public string GetDataPath(string p_filename)
    {
        // Every branch below builds the same path, e.g. "DECustomEvent.json" becomes
        // persistentDataPath + "/DECustomEvent.json".
        string _filePath = Application.persistentDataPath + "/" + p_filename;
        if (Application.platform == RuntimePlatform.Android)
        {
            _filePath = Application.persistentDataPath + "/" + p_filename;
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            _filePath = Application.persistentDataPath + "/" + p_filename;
        }

        return _filePath;
    }

    public void LoadInfoFromLocal(string p_filename)
    {
        try
        {
            string _filePath = GetDataPath(p_filename);

            // OpenOrCreate makes an empty file when none exists, so a first run takes the
            // zero-length branch.
            FileStream _fs = new FileStream(_filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            if (_fs.Length != 0)
            {
                StreamReader _sr = new StreamReader(_fs, Encoding.Default);
                _sr.BaseStream.Seek(0, SeekOrigin.Begin);
                loadJsonObj = new JSONObject(_sr.ReadToEnd());

                // A document whose text is empty still gets the "DECustomEvent" field, so the
                // GetField call below has something to find.
                if (string.IsNullOrEmpty(loadJsonObj.ToString()))
                {
                    loadJsonObj.AddField("DECustomEvent", JSONObject.MakeString(""));
                }

                rootJsonObj = loadJsonObj.GetField("DECustomEvent");
                _sr.Close();
            }
            else
            {
                loadJsonObj = new JSONObject();
                loadJsonObj.AddField("DECustomEvent", JSONObject.MakeString(""));
                rootJsonObj = loadJsonObj.GetField("DECustomEvent");
            }

            _fs.Close();
        }
        catch (System.Exception ex)
        {
            // Errors are only logged, so loadJsonObj and rootJsonObj can stay null or keep their
            // earlier values.
            Debug.Log(ex.Message);
        }
    }

    public void SaveInfoToLocal(string p_filename)
    {
        string _jsonStr = loadJsonObj.ToString();
        File.WriteAllText(GetDataPath(p_filename), _jsonStr, Encoding.UTF8);
    }
}
