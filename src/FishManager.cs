/*
 * Fish lookups for loading and the developer fish list: GetStrModel gives the name of a fish's
 * model bundle (FishPatches/<name>.unity3d), GetFishList the fish of the game's maps, each once,
 * map by map.
 */
using System.Collections.Generic;

public class FishManager
{
    public string GetStrModel(string strFishID)
    {
        return GameData.GetFish(strFishID).m_strModel;
    }

    public List<string> GetFishList()
    {
        List<string> listFish = new List<string>();

        foreach (MapData map in GameData.GetMapList())
        {
            foreach (MapFishData mapFish in map.m_fishes)
            {
                if (!listFish.Contains(mapFish.m_strFishID))
                {
                    listFish.Add(mapFish.m_strFishID);
                }
            }
        }

        return listFish;
    }
}
