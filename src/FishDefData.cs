/*
 * Fishing defaults: the map a game starts on.
 */
public class FishDefData
{
    public const string DefaultMapID = MapInfo.Map1_1;
}
