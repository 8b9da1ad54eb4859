/*
 * A bool kept masked in memory: once crypt is on, it is stored as a number XORed with a key of
 * its own. val always reads and writes the real value.
 */
public class BCryptBool
{
    int m_iVal;
    int m_iKey;

    public BCryptBool()
    {
    }

    public BCryptBool(bool bCrypt)
    {
        if (bCrypt)
        {
            SetCrypt();
        }
    }

    public BCryptBool(bool bCrypt, bool bVal) : this(bCrypt)
    {
        val = bVal;
    }

    public bool val
    {
        get { return (m_iVal ^ m_iKey) != 0; }
        set { m_iVal = (value ? 1 : 0) ^ m_iKey; }
    }

    /// <summary>
    /// Turns crypt on with a new key; the value stays the same.
    /// </summary>
    public void SetCrypt()
    {
        bool bVal = val;
        m_iKey = System.Random.Shared.Next(1, int.MaxValue);
        val = bVal;
    }
}
