/*
 * Checks network reachability by requesting a small text address with WWW inside a coroutine
 * started through PreStart. It waits up to about ten seconds and then hands the result to an
 * optional callback. Instance is set in Awake, so it exists only after the component has woken in
 * a scene.
 */
using System;

using System.Collections;
using UnityEngine;

//连接检查 => 服务器版本Version version = GameConst.ServerVersion;
public class CheckWebConnection : MonoBehaviour
{
    bool _bNetOn;

    //网络资源路径
    [HideInInspector]
    public string CurrNetCheckAddress = "http://cdn.example/res/Net.txt";

    public static CheckWebConnection Instance
    {
        get
        {
            return _instance;
        }
    }

    static CheckWebConnection _instance;
    void Awake()
    {
        _instance = this;
    }


    public void DoActionByNet(Action<bool> act = null)
    {
        if (DebugSwitch.UpLog)
            Debug.Log("Do Ping Auto ...");

        // The two overloads differ only in whether the address is CurrNetCheckAddress or one the
        // caller supplies.
        PreStart.GoCoroutine(PingIt(CurrNetCheckAddress, act));
    }

    public void DoActionByNet(string strAddress, Action<bool> act = null)
    {
        if (DebugSwitch.UpLog)
            Debug.Log("Do Ping Custom...");

        PreStart.GoCoroutine(PingIt(strAddress, act));
    }

    //　ping开始　
    private IEnumerator PingIt(string address, Action<bool> act = null)
    {
        WWW www = new WWW(address);
        // Waits one frame before the first isDone check.
        yield return null;
        
        float timeOut = 0.0f;

        bool bTimeOut = false;
        while (!www.isDone)
        {
            // Frame times are summed, so the limit is about ten seconds. Once it is exceeded the
            // loop stops and the result is false.
            timeOut += Time.deltaTime;
            if (timeOut > 10f)
            {
                if (DebugSwitch.UpLog)
                    Debug.Log("读取数据超时." + timeOut + "/:" + address);
                
                bTimeOut = true;
                _bNetOn = false;
                break;
            }
            yield return null;
        }
        if (!bTimeOut)
        {
            if (!string.IsNullOrEmpty(www.error))
            {
                if (DebugSwitch.UpLog)
                    Debug.Log("Error:" + www.error + "用时:" + timeOut + "s");  //有报错，情况很多

                _bNetOn = false;
            }
            else//开服务器
            {
                // A request without an error counts as online only when its response text is not
                // empty.
                _bNetOn = !string.IsNullOrEmpty(www.text);
            }
        }

        if (DebugSwitch.UpLog && _bNetOn)
            Debug.Log("读取数据用时:" + timeOut);

        // act may be null. The outcome is kept in _bNetOn either way.
        if (act != null)
            act.Invoke(_bNetOn);
    }
    //　ping结束　
}
