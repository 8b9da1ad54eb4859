/*
 * Holds the user's JSON data, which is read from fishinfo.json under the persistent data folder.
 * When that file is new or empty, it builds a registration request carrying DCAgent.getUID() and
 * posts it through HttpHelper.Instance. The reply handler there fills loadJsonObj and saveJsonObj.
 * SaveInfoToLocal writes saveJsonObj only, so after a normal read from the file, with saveJsonObj
 * still null, CustomSave writes nothing.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Collections;
using UnityEngine;

public class UserData
{
    public static UserData Instance = new UserData();

    public static void CustomSave()
    {
        if (Instance != null)
        {
            Instance.SaveInfoToLocal("fishinfo.json");
        }
    }

    public JSONObject loadJsonObj;                              //全部数据
    public JSONObject saveJsonObj;                              //文件数据

    /// <summary>
    /// Evaluated once when the instance is built, so it shows reachability at that moment only.
    /// </summary>
    bool isConnectNet = !(Application.internetReachability == NetworkReachability.NotReachable);//网络是否连接

	/// 读取文件目录
    public string GetDataPath(string p_filename)
    {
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

    public void LoadInfoFromLocal(string url, string p_filename)
    {
        try
        {
            string _filePath = GetDataPath(p_filename);

            // OpenOrCreate makes an empty file on the first run, which sends control to the
            // registration branch.
            FileStream _fs = new FileStream(_filePath, FileMode.OpenOrCreate, FileAccess.Read);
            if (_fs.Length != 0)
            {
                StreamReader _sr = new StreamReader(_fs, Encoding.Default);
                _sr.BaseStream.Seek(0, SeekOrigin.Begin);
                loadJsonObj = new JSONObject(_sr.ReadToEnd());
                _sr.Close();
            }
            else
            {
                loadJsonObj = new JSONObject();
                // Starts saveJsonObj as the same empty object that the reply handler fills in
                // later.
                saveJsonObj = loadJsonObj;
                Hashtable headers = new Hashtable();
                headers.Add("Content-Type", "application/json");
                headers.Add("Accept", "application/json");
                JSONObject jsonObj = new JSONObject();
                jsonObj.AddField("code", JSONObject.MakeString("10000"));
                jsonObj.AddField("status", JSONObject.MakeString("1"));
                JSONObject content = new JSONObject();
                content.AddField("uName", JSONObject.MakeString(DCAgent.getUID()));
                // Quotes in the serialized content are replaced with backslash-quote before it is
                // stored as a string, e.g. {"uName":"abc"} becomes {\"uName\":\"abc\"}; the reply
                // handler reads "content" back as a string in the same way.
                jsonObj.AddField("content", JSONObject.MakeString(content.ToString().Replace("\"", "\\\"")));

                HttpHelper httphelper = HttpHelper.Instance;
                // Encoding.ASCII turns any non-ASCII character in the body into '?'. The call
                // throws if HttpHelper.Instance is null, and the catch below only logs it.
                httphelper.PostUserID(url, Encoding.ASCII.GetBytes(jsonObj.ToString()), headers);
            }



            _fs.Close();
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public void SaveInfoToLocal(string p_filename)
    {
        // Skips writing when there is no data or its text is empty, which keeps an empty document
        // from overwriting the file.
        if (saveJsonObj != null && !string.IsNullOrEmpty(saveJsonObj.ToString()))
        {
            string _jsonStr = saveJsonObj.ToString();
            File.WriteAllText(GetDataPath(p_filename), _jsonStr, Encoding.UTF8);
        }
    }
}
