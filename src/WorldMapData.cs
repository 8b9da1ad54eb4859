/*
 * The world map's selection: the page (map family, 0-based) chosen for fishing, and the names of
 * the map bundle and of the house model it holds.
 */
public class WorldMapData
{
    public static int nSelMapPage = 0;

    public static string GetMapFileName()
    {
        return MapInfo.currentMap.m_strFileName;
    }

    public static string GetMapHouseName()
    {
        return string.Format("House_{0:000}", nSelMapPage + 1);
    }
}
