/*
 * Gives a fish model its animations: the clips that FishAni.strAni names, loaded for the fish's
 * model from "FishAni/<model>/<clip name>", are added under those names to the Animation of the
 * model.
 */
using UnityEngine;

public class FishAnimation
{
    public void AddFishAnimation(string strFishID, GameObject objFish)
    {
        string strModel = Singleton<FishManager>.Instance.GetStrModel(strFishID);
        Animation aniFish = objFish.GetComponentInChildren<Animation>();

        foreach (string strAni in FishAni.strAni)
        {
            AnimationClip clip = Resources.Load("FishAni/" + strModel + "/" + strAni, typeof(AnimationClip)) as AnimationClip;
            aniFish.AddClip(clip, strAni);
        }
    }
}
