/*
 * A string kept masked in memory: once crypt is on, each character is stored XORed with a key of
 * its own. val always reads and writes the real text (null stays null).
 */
public class BCryptString
{
    string m_strVal;
    char m_cKey;

    public BCryptString()
    {
    }

    public BCryptString(bool bCrypt)
    {
        if (bCrypt)
        {
            SetCrypt();
        }
    }

    public string val
    {
        get { return Mask(m_strVal); }
        set { m_strVal = Mask(value); }
    }

    /// <summary>
    /// Turns crypt on with a new key; the text stays the same.
    /// </summary>
    public void SetCrypt()
    {
        string strVal = val;
        m_cKey = (char)System.Random.Shared.Next(1, char.MaxValue);
        val = strVal;
    }

    string Mask(string str)
    {
        if (str == null || m_cKey == 0)
        {
            return str;
        }
        char[] arr = str.ToCharArray();
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] ^= m_cKey;
        }
        return new string(arr);
    }
}
