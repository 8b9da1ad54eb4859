/*
 * An int kept masked in memory: once crypt is on, it is stored XORed with a key of its own, so a
 * memory scanner does not find the plain number. val always reads and writes the real value.
 */
public class BCryptInt
{
    int m_iVal;
    int m_iKey;

    public BCryptInt()
    {
    }

    public BCryptInt(bool bCrypt)
    {
        if (bCrypt)
        {
            SetCrypt();
        }
    }

    public int val
    {
        get { return m_iVal ^ m_iKey; }
        set { m_iVal = value ^ m_iKey; }
    }

    /// <summary>
    /// Turns crypt on with a new key; the value stays the same.
    /// </summary>
    public void SetCrypt()
    {
        int iVal = val;
        m_iKey = System.Random.Shared.Next(1, int.MaxValue);
        val = iVal;
    }
}
