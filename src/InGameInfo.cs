/*
 * What the current fishing trip is: whether the hooked fish is stunned now (stun damage that
 * arrives meanwhile waits, see FightingMessage) and whether it is a battle.
 */
public class InGameInfo
{
    public static bool m_bStunDamaged = false;

    public static bool IsBattleMode { get; set; }
}
