/*
 * Holds the asset bundles the game keeps loaded, by name, each with its load state and whether
 * it stays for the whole run. When the game ends, every bundle but those marked always is
 * unloaded and dropped.
 */
using System.Collections.Generic;

public class AssetBundleManager
{
    public enum LoadState
    {
        Loading = 0,
        Done,
        Fail
    }

    static Dictionary<string, AssetBundleLoadResult> m_dicBundle = new Dictionary<string, AssetBundleLoadResult>();
    static List<string> m_listAlwaysPriority = new List<string>();

    public static void UnloadAssetBundlesExceptAlwaysPriority()
    {
        foreach (string strName in new List<string>(m_dicBundle.Keys))
        {
            if (m_listAlwaysPriority.Contains(strName))
            {
                continue;
            }
            if (m_dicBundle[strName].ab != null)
            {
                m_dicBundle[strName].ab.Unload(false);
            }
            m_dicBundle.Remove(strName);
        }
    }
}
