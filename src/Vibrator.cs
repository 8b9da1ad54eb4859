/*
 * Forwards vibration requests to the Java methods Cancel, Vibrate and VibratePattern on the
 * current Unity Android activity, which Init looks up once. Init must run first: until it
 * succeeds, activity is null. Every call catches and drops all exceptions, so callers see no
 * failure except through isInitialized.
 */
using System;
using UnityEngine;

public class Vibrator : IDisposable
{
    bool m_bInit = false;
    AndroidJavaObject activity;

    public Vibrator()
    {

    }

    public void Cancel()
    {
        try
        {
            activity.Call("Cancel");
        }
        catch (Exception e)
        {

        }
    }

    public void Dispose()
    {
        
    }

    public void Init()
    {
        if (!m_bInit)
        {
            try
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

                // Set only after both lookups succeed, so a failed attempt lets a later Init call
                // retry.
                m_bInit = true;
            }
            catch (Exception e)
            {

            }
        }
    }

    public bool isInitialized()
    {
        return m_bInit;
    }

    public void Vibrate(long milliseconds)
    {
        try
        {
            object[] parametrs = { milliseconds };
            activity.Call("Vibrate", parametrs);
        }
        catch (Exception e)
        {

        }
    }

    public void VibratePattern(long[] pattern, int repeat_index)
    {
        try
        {
            // The pattern and repeat index go to the Java method as two arguments, in this order.
            object[] parametrs = { pattern, repeat_index };
            activity.Call("VibratePattern", parametrs);
        }
        catch (Exception e)
        {

        }
    }
}
