using UnityEngine;

public class DebugSwitch
{
    public static bool bOn
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }

    public static bool CastingLog
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }
    public static bool UserLog
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }

    public static bool QuestLog
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }

    public static bool FishBookLog
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }

    public static bool DialogLog
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }

    public static bool LessonLog
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }

    public static bool LessonLogByZ
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }

    public static bool BagLog
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }

    public static bool UIParticle
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }

    public static bool MapLog
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }    

    public static bool UpLog
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }

    public static bool CatLog
    {
        get
        {
#if UNITY_EDITOR
            return false;
#else
            return false;
#endif
        }
    }
}
