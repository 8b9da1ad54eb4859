/*
 * The fish books: a map's book (MapData.m_strMainFishBookID) is complete once every fish of the map
 * has been landed (UserInfo.Data.m_listRecord). A complete book counts as new until it has been
 * seen, which the book records as its id among the player's first-enter ids.
 */
public class FishBookInfo
{
    public static FishBookInfo Instance
    {
        get { return Singleton<FishBookInfo>.Instance; }
    }

    public int GetNewCompleteCount()
    {
        int iCount = 0;
        foreach (MapData map in GameData.GetMapList())
        {
            if (map.m_fishes.Count > 0 && UserInfo.GetFirstEnter(map.m_strMainFishBookID) == null
                && map.m_fishes.TrueForAll(fish => UserInfo.Data.m_listRecord.Exists(rec => rec.m_strFishID == fish.m_strFishID)))
            {
                iCount++;
            }
        }
        return iCount;
    }
}
