/*
 * Runs web requests as coroutines through a MonoBehaviour reached by a static Instance, using
 * Unity's WWW class. The public Post methods only start coroutines. The user ID reply is parsed
 * and written into UserData.Instance, with saveJsonObj pointed at the same object so that
 * UserData's save will write it. Both posting coroutines send the same request again when the
 * reply's nested state is 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;
using System.Text;

class HttpHelper : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance is null unless a live component exists in
    /// a scene.
    /// </summary>
    static HttpHelper _instance;
    public WWW www;

    public static HttpHelper Instance
    {
        get { return _instance; }
    }
    void Awake()
    {
        _instance = this;
    }
    void OnDestroy()
    {
        _instance = null;
    }



    public void PostUserID(string url, byte[] postData, Hashtable headers)
    {
        StartCoroutine(_PostUserID(url, postData, headers));
    }
    public void PostFishInfo(string url, byte[] postData, Hashtable headers)
    {
        StartCoroutine(_PostFishInfo(url, postData, headers));
    }
    public void PostFile(string url, string fieldname, string filename, JSONObject loadJsonObj)
    {
        StartCoroutine(Post(url, fieldname, filename, loadJsonObj));
    }




    IEnumerator _PostUserID(string url, byte[] postData, Hashtable headers)
    {
        WWW www = new WWW(url, postData, headers);
        yield return www;

        float timeOut = 0f;
        bool bTimeOut = false;
        // Adds up frame time and gives up once more than 0.2 seconds have passed, setting bTimeOut
        // so the reply is not read.
        while (!www.isDone)
        {
            timeOut += Time.deltaTime;
            if (timeOut > 0.2f)
            {
                if (DebugSwitch.UpLog)
                {
                    Debug.Log("读取数据超时." + timeOut + "/:" + url);
                }
                bTimeOut = true;
                break;
            }
            yield return null;
        }

        if (bTimeOut == false)
        {
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log("error is :" + www.error);
            }
            else
            {
                Debug.Log("request result :" + www.text);

                JSONObject json = new JSONObject(www.text);
                // The reply's "content" is a string that holds more JSON, which is parsed again
                // below.
                string strUidState = json.GetField("content").asString();
                if (!string.IsNullOrEmpty(strUidState))
                {
                    JSONObject uidValue = new JSONObject(strUidState);

                    UserData _data = UserData.Instance;
                    // Adds the device's unique identifier and the text of "uId" to UserData's
                    // loaded document.
                    _data.loadJsonObj.AddField("DeviceID", JSONObject.MakeString(SystemInfo.deviceUniqueIdentifier));
                    _data.loadJsonObj.AddField("UserID", JSONObject.MakeString(uidValue.GetField("uId").ToString()));
                    // Both fields now point to one object, so UserData.SaveInfoToLocal passes its
                    // null check and writes these IDs.
                    _data.saveJsonObj = _data.loadJsonObj;

                    // A state of 0 starts a new coroutine with the same url, data and headers; no
                    // retry count is kept.
                    if (uidValue.GetField("state").Equals(0))
                    {
                        StartCoroutine(_PostUserID(url, postData, headers));
                    }
                }
            }
        }
    }

    IEnumerator _PostFishInfo(string url, byte[] postData, Hashtable headers)
    {
        WWW www = new WWW(url, postData, headers);
        yield return www;

        float timeOut = 0f;
        bool bTimeOut = false;
        while (!www.isDone)
        {
            timeOut += Time.deltaTime;
            if (timeOut > 0.2f)
            {
                if (DebugSwitch.UpLog)
                {
                    Debug.Log("读取数据超时." + timeOut + "/:" + url);
                }
                bTimeOut = true;
                break;
            }
            yield return null;
        }

        if (bTimeOut == false)
        {
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log("error is :" + www.error);
            }
            else
            {
                JSONObject json = new JSONObject(www.text);

                string strFishState = json.GetField("content").asString();
                if (!string.IsNullOrEmpty(strFishState))
                {
                    JSONObject fishState = new JSONObject(strFishState);
                    // The same retry rule as for the user ID: a nested state of 0 posts the fish
                    // data again.
                    if (fishState.GetField("state").Equals(0))
                    {
                        StartCoroutine(_PostFishInfo(url, postData, headers));
                    }
                }
            }
        }
    }

    public IEnumerator Post(string url, string fieldname, string filename, JSONObject loadJsonObj)
    {
        // The JSON text is encoded with Encoding.Default and sent as a file upload under fieldname
        // and filename.
        byte[] bytes = System.Text.Encoding.Default.GetBytes(loadJsonObj.ToString());
        WWWForm newForm = new WWWForm();
        newForm.AddBinaryData(fieldname, bytes, filename);
        WWW www = new WWW(url, newForm);

        yield return www;

        // Only errors are reported; a successful reply is not read.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
        }
    }

    /// <summary>
    /// Logs either the error or the reply text, and stores nothing.
    /// </summary>
    public IEnumerator Get(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("error is :" + www.error);
        }
        else
        {
            Debug.Log("request result :" + www.text);
        }
    }
}
