/*
 * The reward of reaching a level, shown by the level-up popup (UserInfo.MapLevelReward).
 */
public class LevelUpRewardData
{
    public string m_strItemID;
    public int m_iCount;
}
