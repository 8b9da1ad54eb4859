/*
 * The running fight's counters: line break escape, over-tension count, the reeling combo values
 * the combo messages show and how often the fish's HP was turned over. Reset clears them for a
 * new fight.
 */
public class FightingInfo
{
    public static bool m_bEscapeLineBreak = false;
    public static int m_iOverTensionCnt = 0;
    public static int m_iFishHPTimes = 0;

    public static float m_fReelingCombo01 = 0f;
    public static float m_fReelingCombo02 = 0f;
    public static float m_fReelingCombo03 = 0f;
    public static float m_fReelingCombo04 = 0f;
    public static float m_fReelingCombo05 = 0f;

    public static void Reset()
    {
        m_bEscapeLineBreak = false;
        m_iOverTensionCnt = 0;
        m_iFishHPTimes = 0;

        m_fReelingCombo01 = 0f;
        m_fReelingCombo02 = 0f;
        m_fReelingCombo03 = 0f;
        m_fReelingCombo04 = 0f;
        m_fReelingCombo05 = 0f;
    }
}
