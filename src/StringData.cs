/*
 * Holds one localized text row: a key and its Simplified Chinese text. Both are stored in wrappers
 * built with false, which the comments mark as unencrypted. Values come from JSON keys "t1" and
 * "t2", or are copied from another instance.
 */
using Json;
public class StringData
{
    private BCryptString __strKey;
    private BCryptString __strZhHans;

    public string m_strKey
    {
        get
        {
            return __strKey.val;
        }
        set
        {
            __strKey.val = value;
        }
    }
    public string m_strZhHans
    {
        get
        {
            return __strZhHans.val;
        }
        set
        {
            __strZhHans.val = value;
        }
    }

    public StringData(Value value)
    {
        __strKey = new BCryptString(false);//not endcryption
        __strZhHans = new BCryptString(false);//not endcryption

        m_strKey = (value["t1"]).asString();
        m_strZhHans = (value["t2"]).asString();
    }

    /// <summary>
    /// Fresh wrappers are created and the two strings are copied by value, so the copy shares no
    /// wrapper with data.
    /// </summary>
    public StringData(StringData data)
    {
        __strKey = new BCryptString(false);//not endcryption
        __strZhHans = new BCryptString(false);//not endcryption

        m_strKey = data.m_strKey;
        m_strZhHans = data.m_strZhHans;
    }
}
