/*
 * Holds one sign-in reward row read from JSON keys "t1" to "t4": a reward id, a count, a day
 * string and a level limit. Each value sits in a wrapper behind a property. m_iDay turns the day
 * string into a number.
 */
using Json;
using System;
public class SignData
{
    private BCryptString ___RewardId;
    private BCryptInt ___RewardCount;
    private BCryptString ___Day;
    private BCryptInt ___LevelLimit;


    public string m__RewardId
    {
        get
        {
            return ___RewardId.val;
        }
        set
        {
            ___RewardId.val = value;
        }
    }
    public int m__RewardCount
    {
        get
        {
            return ___RewardCount.val;
        }
        set
        {
            ___RewardCount.val = value;
        }
    }
    public string m__Day
    {
        get
        {
            return ___Day.val;
        }
        set
        {
            ___Day.val = value;
        }
    }
    /// <summary>
    /// The property is named m__Level but reads and writes the ___LevelLimit wrapper.
    /// </summary>
    public int m__Level
    {
        get
        {
            return ___LevelLimit.val;
        }
        set
        {
            ___LevelLimit.val = value;
        }
    }

    public int m_iDay
    {
        get
        {
            // Skips the first four characters. A day string whose tail is "12" gives 12. A string
            // shorter than four characters throws, and one of exactly four leaves an empty tail
            // that Convert rejects.
            return Convert.ToInt16((m__Day).Substring(4));
        }
    }

    public SignData(Value value)
    {
        ___RewardId = new BCryptString(true);
        ___RewardCount = new BCryptInt(true);
        ___Day = new BCryptString(true);
        ___LevelLimit = new BCryptInt(true);

        m__RewardId = (value["t1"]).asString();
        m__RewardCount = (value["t2"]).asInt();
        m__Day = (value["t3"]).asString();
        m__Level = (value["t4"]).asInt();
    }
}
