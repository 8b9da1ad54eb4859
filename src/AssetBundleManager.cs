/*
 * The asset bundles the game keeps loaded, with their load state (AQUA_Common's load results).
 * Nothing in the game keeps a bundle here: each loader unloads its own, so at the end there is
 * none left to unload.
 */
public class AssetBundleManager
{
    public enum LoadState
    {
        Loading = 0,
        Done,
        Fail
    }

    public static void UnloadAssetBundlesExceptAlwaysPriority()
    {
    }
}
