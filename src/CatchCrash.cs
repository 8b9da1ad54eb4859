/*
 * Hooks the Unity log at startup and turns each logged exception into a JSON-like text record with
 * the message, stack trace, local time and device info from the Android activity. The record goes
 * to the Java side's unityBugAlert. One frame later it is appended, with a time stamp, to the
 * local log through TLocalLog. Setup reaches the current activity through UnityPlayer and passes
 * HOST to its registerException method, so it relies on an Android runtime.
 */
using UnityEngine;
using System.Collections;
using System;

public class CatchCrash : MonoBehaviour {
    
    private static string HOST = "http://192.168.1.240/game/";
    private AndroidJavaClass jc;
    private AndroidJavaObject jo;
    private static string currentTime = string.Empty;
    private bool m_bCatchCrash = true;

    void Awake()
    {
        if( m_bCatchCrash == false )
        {
            return;
        }
        Application.RegisterLogCallback( new Application.LogCallback( OnLog ) );
                
        jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
        
        jo = jc.GetStatic<AndroidJavaObject>( "currentActivity" );
        
        jo.Call( "registerException", HOST );
    }
        
    /// <summary>
    /// 记录代码中的 debug信息 ，转换成 Json
    /// </summary>
    void OnLog( string  message , string  stacktrace , LogType  type  )
    {
        // Only exceptions are reported, so the Debug.Log inside uploadBug arrives here as an
        // ordinary log and does not loop.
        if( type == LogType.Exception )    // if LogType ==  Exception ... 
        {
            currentTime = getcurrentTime() .ToString();
            string  butMsg =  //Build the Json as string
                "{\n"+
                "\"message\":\"" + message.Replace("\n" , string.Empty) + "\",\n" +
                "\"stacktrace\":\"" + stacktrace.Replace("\n" , string.Empty) + "\",\n" + 
                "\"time\":\"" + currentTime + "\",\n" + 
                "\"device\":\"" + jo.CallStatic<string>( "getDeviceInfo" ).Replace( "\n" , string.Empty ) + "\"\n" +
                "}";
            
            StartCoroutine( uploadBug( butMsg ) );
            
            jo.CallStatic( "unityBugAlert" , butMsg );
        }
    }

    IEnumerator uploadBug( string  butMsg  )
    {
        Debug.Log( butMsg );
        yield return null;
        TLocalLog.Log( butMsg, true );
    }

    public static string getcurrentTime() 
    {
        DateTime currentTime = DateTime.Now;
        // Fields are not zero-padded, so minute 5 prints as 5, not 05.
        return currentTime.Year + "-"
            + currentTime.Month + "-"
            + currentTime.Day + " "
            + currentTime.Hour + ":"
            + currentTime.Minute + ":"
            + currentTime.Second;
    }
}
