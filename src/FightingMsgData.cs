/*
 * Localization keys of the fight messages, indexed by (int)FIGHTING_MSG; the combo and HP
 * messages take the count as {0}.
 */
public class FightingMsgData
{
    public static readonly string[] m_strMsg = new string[(int)FIGHTING_MSG.MSG_MAX]
    {
        "_FightingMsg_OverTensionGage",
        "_FightingMsg_Jerking",
        "_FightingMsg_ReelingCombo01",
        "_FightingMsg_ReelingCombo02",
        "_FightingMsg_ReelingCombo03",
        "_FightingMsg_ReelingCombo04",
        "_FightingMsg_ReelingCombo05",
        "_FightingMsg_LongRun",
        "_FightingMsg_LongRun2",
        "_FightingMsg_LongRun3",
        "_FightingMsg_LongRun4",
        "_FightingMsg_GrabOK",
        "_FightingMsg_JustMissedOne",
        "_FightingMsg_Groggy",
        "_FightingMsg_RotatationCombo",
        "_FightingMsg_TurnOverHPPotion",
    };
}
