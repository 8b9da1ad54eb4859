/*
 * A reward row of a battle (BattleData.m_listReward). BattleData's table carries no reward
 * columns, so the row has no fields yet.
 */
namespace Daybreak_Excel.Battle
{
    public class BattleRewardData
    {
    }
}
