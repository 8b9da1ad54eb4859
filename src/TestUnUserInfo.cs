//-------------------------------------------------------------------------------------------
using UnityEngine;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;
//-------------------------------------------------------------------------------------------
public class TestUnUserInfo : MonoBehaviour
{
    //---------------------------------------------------------------------------------------
	void Start () 
    {
        // Both coroutines start here and run independently, and each one converts a single
        // streaming-assets file.
        StartCoroutine(SaveJsonObj("/dataReal.txt", "/FishData-new.txt"));
        StartCoroutine(SaveJsonObj("/data.txt", "/FishData.txt"));
	}
    //---------------------------------------------------------------------------------------
    IEnumerator SaveJsonObj(string strFile, string strSave)
    {
        string dataPath = Application.streamingAssetsPath + strFile;
        // Loads the file through WWW with a file:/ prefix on the full path, and the yield below
        // waits for it to finish.
        WWW www = new WWW("file:/" + dataPath);
        yield return www;
        // Logs the load error, which is null when the load succeeded; processing continues either
        // way.
        Debug.Log(www.error);

        JSONObject objJson = new JSONObject(www.text);
        JSONObject objFishData = objJson.GetField("FishData");
        // Keeps only the FishData field and writes its JSON text under the second name in the same
        // folder, replacing any existing file.
        System.IO.File.WriteAllText(Application.streamingAssetsPath + strSave, objFishData.ToString());
    }
    //---------------------------------------------------------------------------------------
}
//-------------------------------------------------------------------------------------------
