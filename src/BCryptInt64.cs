/*
 * A long kept masked in memory: once crypt is on, it is stored XORed with a key of its own.
 * val always reads and writes the real value.
 */
public class BCryptInt64
{
    long m_nVal;
    long m_nKey;

    public BCryptInt64()
    {
    }

    public BCryptInt64(bool bCrypt)
    {
        if (bCrypt)
        {
            SetCrypt();
        }
    }

    public long val
    {
        get { return m_nVal ^ m_nKey; }
        set { m_nVal = value ^ m_nKey; }
    }

    /// <summary>
    /// Turns crypt on with a new key; the value stays the same.
    /// </summary>
    public void SetCrypt()
    {
        long nVal = val;
        m_nKey = System.Random.Shared.NextInt64(1, long.MaxValue);
        val = nVal;
    }
}
