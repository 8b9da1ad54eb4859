/*
 * Fish display states, and a loaded asset bundle paired with its load state.
 */
using UnityEngine;

public enum AquaFishState
{
    MoveFree = 0,
    Show,
    Hide
};

public struct AssetBundleLoadResult
{
    public AssetBundle ab;
    public AssetBundleManager.LoadState state;
};
