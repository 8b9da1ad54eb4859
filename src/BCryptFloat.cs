/*
 * A float kept masked in memory: once crypt is on, its bits are stored XORed with a key of its
 * own. val always reads and writes the real value.
 */
using System;

public class BCryptFloat
{
    int m_iBits;
    int m_iKey;

    public BCryptFloat()
    {
    }

    public BCryptFloat(bool bCrypt)
    {
        if (bCrypt)
        {
            SetCrypt();
        }
    }

    public BCryptFloat(bool bCrypt, float fVal) : this(bCrypt)
    {
        val = fVal;
    }

    public float val
    {
        get { return BitConverter.Int32BitsToSingle(m_iBits ^ m_iKey); }
        set { m_iBits = BitConverter.SingleToInt32Bits(value) ^ m_iKey; }
    }

    /// <summary>
    /// Turns crypt on with a new key; the value stays the same.
    /// </summary>
    public void SetCrypt()
    {
        float fVal = val;
        m_iKey = Random.Shared.Next(1, int.MaxValue);
        val = fVal;
    }
}
