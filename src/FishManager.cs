/*
 * Fish lookups for loading and the developer fish list: GetStrModel gives the name of a fish's
 * model bundle (FishPatches/<name>.unity3d), GetFishList the fish of the game's maps, each once,
 * map by map.
 */
using System.Collections.Generic;

public class FishManager
{
    static readonly string[] m_strMapID = new string[] {
        MapInfo.Map1_1, MapInfo.Map1_2, MapInfo.Map1_3,
        MapInfo.Map2_1, MapInfo.Map2_2, MapInfo.Map2_3
    };

    public string GetStrModel(string strFishID)
    {
        return GameData.GetFish(strFishID).m_strModel;
    }

    public List<string> GetFishList()
    {
        List<string> listFish = new List<string>();

        foreach (string strMapID in m_strMapID)
        {
            MapData map = GameData.GetMap(strMapID);

            if (map == null)
            {
                continue;
            }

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
