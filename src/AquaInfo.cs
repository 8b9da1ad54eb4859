/*
 * Process-wide static state, read and written without creating any instance.
 */
using UnityEngine;

public class AquaInfo
{
    public static bool m_bSocialMode = false;
    public static long m_nFriendID = 0;

    public static bool m_bOpenAquaList = false;
}
