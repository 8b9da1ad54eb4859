/// <summary>
/// Holds the current level map as static state; the default map loads on first read and is replaced
/// whenever m_strMapID is assigned. The IsMapN flags test which map family the current ID contains,
/// and the sea and fresh-water flags group those families. nextOpenMap picks the last of five fixed
/// maps whose level requirement the player meets, and offers it only when no first-enter record
/// exists for it.
/// </summary>
public class MapInfo
{
    //--------ID修改时需要
    public const string Map1_1 = "Map_0001_01";
    public const string Map1_2 = "Map_0001_02";
    public const string Map1_3 = "Map_0001_03";

    public const string Map2_1 = "Map_0002_01";
    public const string Map2_2 = "Map_0002_02";
    public const string Map2_3 = "Map_0002_03";

    //每个场景钻石鱼出现点物理个数
    public const int TotalLocationCnt = 5;

    //本关是否喙手Boss
    public static bool m_bGotCurrentMapBoss = false;

    /// <summary>
    /// 存放最后离开的主场景Map,用于返回
    /// </summary>
    public static string m_strLastLeaveMapID = string.Empty;

    private static MapData m_dataMap;
    public static MapData currentMap
    {
        get
        {
            if (m_dataMap == null)
            {
                // Lazy fallback: a read before any m_strMapID assignment yields the default map.
                m_dataMap = GameData.GetMap(FishDefData.DefaultMapID);
            }

            return m_dataMap;
        }
    }

    public static MapData nextOpenMap
    {
        get
        {
            if (m_dataMap == null)
            {
                // Same lazy default as currentMap, so reading this first also sets the current
                // map.
                m_dataMap = GameData.GetMap(FishDefData.DefaultMapID);
            }

            //下一个可开放
            MapData result = null;

            int iLevel = UserInfo.Data.m_iLevel;
            
            // Candidates in ascending order; Map1_1 is never offered. Each entry is dereferenced
            // below, so each ID must resolve to a map.
            MapData[] arrMapData = 
                        {
                            GameData.GetMap(Map1_2),
                            GameData.GetMap(Map1_3),
                            GameData.GetMap(Map2_1),
                            GameData.GetMap(Map2_2), 
                            GameData.GetMap(Map2_3)
                        };

            for (int i = 0; i < arrMapData.Length; i++)
            {
                // There is no break, so a later match overwrites an earlier one. For example, with
                // requirements 5, 10, 15, 20 and 25 and level 12, Map1_2 and then Map1_3 match,
                // and Map1_3 is kept.
                if (iLevel >= arrMapData[i].m_iRequiresLevel)
                {
                    result = arrMapData[i];
                }
            }

            if (result == null)
            {
                return null;
            }

            // A record for the chosen map returns null without falling back to an earlier
            // candidate.
            if (UserInfo.GetFirstEnter(result.m_strID) != null)
            {
                return null;
            }

            return result;
        }
    }

    /// <summary>
    /// 是否淡水关卡
    /// </summary>
    public static bool IsFreshWater
    {
        get
        {
            // Map families 2 and 4 count as fresh water.
            return IsMap2 || IsMap4;
        }
    }

    /// <summary>
    /// 是否海线关卡第一个
    /// </summary>
    /// <value><c>true</c> if is map1; otherwise, <c>false</c>.</value>
    public static bool IsMapBegin
    {
        get
        {
            return IsMap1;
        }
    }

    /// <summary>
    /// 是否淡水关卡第一个
    /// </summary>
    /// <value><c>true</c> if is map2; otherwise, <c>false</c>.</value>
    public static bool IsMapEnd
    {
        get
        {
            return IsMap2;
        }
    }

    public static string m_strMapID
    {
        set
        {
            m_dataMap = GameData.GetMap(value);
        }
    }

    public static bool IsMap1
    {
        get
        {
            // Substring test, so every level of a family, from Map_0001_01 to Map_0001_03,
            // matches.
            return currentMap.m_strID.Contains("Map_0001");
        }
    }

    public static bool IsMap10
    {
        get
        {
            return currentMap.m_strID.Contains("Map_0010");
        }
    }

    public static bool IsMap2
    {
        get
        {
            return currentMap.m_strID.Contains("Map_0002");
        }
    }

    public static bool IsMap3
    {
        get
        {
            return currentMap.m_strID.Contains("Map_0003");
        }
    }

    public static bool IsMap4
    {
        get
        {
            return currentMap.m_strID.Contains("Map_0004");
        }
    }

    public static bool IsMap5
    {
        get
        {
            return currentMap.m_strID.Contains("Map_0005");
        }
    }

    public static bool IsMap6
    {
        get
        {
            return currentMap.m_strID.Contains("Map_0006");
        }
    }

    public static bool IsMap7
    {
        get
        {
            return currentMap.m_strID.Contains("Map_0007");
        }
    }

    public static bool IsMap8
    {
        get
        {
            return currentMap.m_strID.Contains("Map_0008");
        }
    }

    public static bool IsMap9
    {
        get
        {
            return currentMap.m_strID.Contains("Map_0009");
        }
    }

    public static bool IsSeaWater
    {
        get
        {
            // Families 1, 3 and 5 are sea; families 6 to 10 match neither this nor IsFreshWater.
            return IsMap1 || IsMap3 || IsMap5;
        }
    }
}
