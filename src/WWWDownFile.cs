/*
 * Unity component that loads a URL with WWW in a coroutine. Awake publishes it as the static
 * Instance that the read and write helpers use.
 */
using UnityEngine;
using System.Collections;
using System;

public class WWWDownFile : MonoBehaviour
{
    public static WWWDownFile Instance;
    Action<WWW> m_CallBack;

    public virtual void Awake()
    {
        Instance = this;
    }

    public void DownLoadFile( string strResPath, Action<WWW> CallBack, Action<float> UpdateBack = null )
    {
        StartCoroutine( CoroutineDown( strResPath, CallBack, UpdateBack ) );
    }

    IEnumerator CoroutineDown( string strResPath, Action<WWW> CallBack, Action<float> UpdateBack = null )
    {
        // Waits one frame before starting the request.
        yield return null;

        WWW www = new WWW( strResPath );

        while ( !www.isDone )
        {
            if ( null != UpdateBack )
                UpdateBack( www.progress );
            yield return null;
        }

        // The callback receives the WWW even on error, so callers must check it themselves.
        if ( null != CallBack )
            CallBack( www );
    }
}
