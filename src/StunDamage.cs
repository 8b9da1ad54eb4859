/*
 * Stun gauge damage of each fight message, in percent of the gauge, indexed by (int)FIGHTING_MSG.
 * Messages that are no feat of the player (a grab, a near miss) add nothing.
 */
public class StunDamage
{
    public static readonly float[] fValue = new float[(int)FIGHTING_MSG.MSG_MAX]
    {
        10f,    // OverTensionGage
        5f,     // Jerking
        5f,     // ReelingCombo01
        10f,    // ReelingCombo02
        15f,    // ReelingCombo03
        20f,    // ReelingCombo04
        30f,    // ReelingCombo05
        5f,     // LongRun
        10f,    // LongRun2
        15f,    // LongRun3
        20f,    // LongRun4
        0f,     // GrabOK
        0f,     // JustMissedOne
        20f,    // Groggy
        15f,    // RotatationCombo
        30f,    // TurnOverHPPotion
    };
}
