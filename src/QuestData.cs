/*
 * Holds one quest row read from a JSON object whose values sit under the keys "t1" to "t23". Each
 * scalar field is stored in a BCryptString or BCryptInt wrapper, and a public property reads or
 * writes that wrapper's val. The constructor creates every wrapper first and then fills the
 * properties from the JSON in key order. It also splits the two reward strings into parallel
 * lists, the second parsed as integers.
 */
using Json;
public class QuestData
{
    /// <summary>
    /// Each wrapper is constructed with true. In StringData the flag false is marked as no
    /// encryption.
    /// </summary>
    private BCryptString __strID;
    private BCryptInt __iType;
    private BCryptString __strDesc;
    private BCryptInt __iRewardExp;
    private BCryptInt __iRewardGold;
    private BCryptInt __iRewardShell;
    /// <summary>
    /// These two fields keep the raw ';'-separated reward text. The constructor splits it into
    /// m_arrRewardItem and m_arrRewardItemParam.
    /// </summary>
    private BCryptString ___RewardItem;
    private BCryptString ___RewardItemParam;
    private BCryptString __strRepeat;
    private BCryptString __strCondition;
    private BCryptString __strConditionParam;
    private BCryptString __strNPC;
    private BCryptString __strMap;
    private BCryptString __strCategory;
    private BCryptString __strPerformCondition;
    private BCryptString __strPerformTarget;
    private BCryptString __strPerformParam;
    private BCryptInt __iCompleteByCash;
    private BCryptString __strPrevQuestID;
    private BCryptString __strNextQuestID;
    private BCryptInt __iMinLevel;
    private BCryptInt __iMaxLevel;
    private BCryptString __strComplete;
    private BCryptInt __iProbablity;

    /// <summary>
    /// Only the first two lists are filled by the constructor. The selection lists are left for
    /// other code to assign.
    /// </summary>
    public System.Collections.Generic.List<string> m_arrRewardItem;
    public System.Collections.Generic.List<int> m_arrRewardItemParam;
    public System.Collections.Generic.List<string> m_arrRewardSelectItem;
    public System.Collections.Generic.List<int> m_arrRewardSelectItemNumber;
    public System.Collections.Generic.List<int> m_arrRewardSelectItemParam;

    /// <summary>
    /// Every property follows this shape: get returns the wrapper's val and set stores into it. A
    /// property used before its wrapper is created would dereference null.
    /// </summary>
    public string m_strID
    {
        get
        {
            return __strID.val;
        }
        set
        {
            __strID.val = value;
        }
    }
    public int m_iType
    {
        get
        {
            return __iType.val;
        }
        set
        {
            __iType.val = value;
        }
    }
    public string m_strDesc
    {
        get
        {
            return __strDesc.val;
        }
        set
        {
            __strDesc.val = value;
        }
    }
    public int m_iRewardExp
    {
        get
        {
            return __iRewardExp.val;
        }
        set
        {
            __iRewardExp.val = value;
        }
    }
    public int m_iRewardGold
    {
        get
        {
            return __iRewardGold.val;
        }
        set
        {
            __iRewardGold.val = value;
        }
    }
    public int m_iRewardShell
    {
        get
        {
            return __iRewardShell.val;
        }
        set
        {
            __iRewardShell.val = value;
        }
    }
    public string m__RewardItem
    {
        get
        {
            return ___RewardItem.val;
        }
        set
        {
            ___RewardItem.val = value;
        }
    }
    public string m__RewardItemParam
    {
        get
        {
            return ___RewardItemParam.val;
        }
        set
        {
            ___RewardItemParam.val = value;
        }
    }
    public string m_strRepeat
    {
        get
        {
            return __strRepeat.val;
        }
        set
        {
            __strRepeat.val = value;
        }
    }
    public string m_strCondition
    {
        get
        {
            return __strCondition.val;
        }
        set
        {
            __strCondition.val = value;
        }
    }
    public string m_strNPC
    {
        get
        {
            return __strNPC.val;
        }
        set
        {
            __strNPC.val = value;
        }
    }
    public string m_strMap
    {
        get
        {
            return __strMap.val;
        }
        set
        {
            __strMap.val = value;
        }
    }
    public string m_strCategory
    {
        get
        {
            return __strCategory.val;
        }
        set
        {
            __strCategory.val = value;
        }
    }
    public string m_strPerformCondition
    {
        get
        {
            return __strPerformCondition.val;
        }
        set
        {
            __strPerformCondition.val = value;
        }
    }
    public string m_strPerformTarget
    {
        get
        {
            return __strPerformTarget.val;
        }
        set
        {
            __strPerformTarget.val = value;
        }
    }
    public string m_strPerformParam
    {
        get
        {
            return __strPerformParam.val;
        }
        set
        {
            __strPerformParam.val = value;
        }
    }
    public int m_iCompleteByCash
    {
        get
        {
            return __iCompleteByCash.val;
        }
        set
        {
            __iCompleteByCash.val = value;
        }
    }
    public string m_strPrevQuestID
    {
        get
        {
            return __strPrevQuestID.val;
        }
        set
        {
            __strPrevQuestID.val = value;
        }
    }
    public string m_strNextQuestID
    {
        get
        {
            return __strNextQuestID.val;
        }
        set
        {
            __strNextQuestID.val = value;
        }
    }
    public int m_iMinLevel
    {
        get
        {
            return __iMinLevel.val;
        }
        set
        {
            __iMinLevel.val = value;
        }
    }
    public int m_iMaxLevel
    {
        get
        {
            return __iMaxLevel.val;
        }
        set
        {
            __iMaxLevel.val = value;
        }
    }
    public string m_strComplete
    {
        get
        {
            return __strComplete.val;
        }
        set
        {
            __strComplete.val = value;
        }
    }
    public int m_iProbablity
    {
        get
        {
            return __iProbablity.val;
        }
        set
        {
            __iProbablity.val = value;
        }
    }

    /// <summary>
    /// Reads "t1" to "t23" as strings or ints, depending on each field's type.
    /// </summary>
    public QuestData(Value value)
    {
        // All wrappers are created before any property is set, because each setter writes through
        // its wrapper.
        __strID = new BCryptString(true);
        __iType = new BCryptInt(true);
        __strDesc = new BCryptString(true);
        __iRewardExp = new BCryptInt(true);
        __iRewardGold = new BCryptInt(true);
        __iRewardShell = new BCryptInt(true);
        ___RewardItem = new BCryptString(true);
        ___RewardItemParam = new BCryptString(true);
        __strRepeat = new BCryptString(true);
        __strCondition = new BCryptString(true);
        // __strConditionParam gets a wrapper but no value from the JSON.
        __strConditionParam = new BCryptString(true);
        __strNPC = new BCryptString(true);
        __strMap = new BCryptString(true);
        __strCategory = new BCryptString(true);
        __strPerformCondition = new BCryptString(true);
        __strPerformTarget = new BCryptString(true);
        __strPerformParam = new BCryptString(true);
        __iCompleteByCash = new BCryptInt(true);
        __strPrevQuestID = new BCryptString(true);
        __strNextQuestID = new BCryptString(true);
        __iMinLevel = new BCryptInt(true);
        __iMaxLevel = new BCryptInt(true);
        __strComplete = new BCryptString(true);
        __iProbablity = new BCryptInt(true);

        m_strID = (value["t1"]).asString();
        m_iType = (value["t2"]).asInt();
        m_strDesc = (value["t3"]).asString();
        m_iRewardExp = (value["t4"]).asInt();
        m_iRewardGold = (value["t5"]).asInt();
        m_iRewardShell = (value["t6"]).asInt();
        m__RewardItem = (value["t7"]).asString();
        m__RewardItemParam = (value["t8"]).asString();
        // Empty pieces are dropped. For example, "a;;b;" becomes ["a", "b"] and an empty string
        // becomes an empty list.
        m_arrRewardItem = new System.Collections.Generic.List<string>(m__RewardItem.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries));
        // Each piece goes through int.Parse, so "1;2" gives [1, 2] and a non-numeric piece throws
        // a FormatException. The two lists are built separately, so their lengths differ when the
        // texts hold different numbers of entries.
        m_arrRewardItemParam = new System.Collections.Generic.List<string>(m__RewardItemParam.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries)).ConvertAll(int.Parse);
        // Reading resumes at "t9" because "t7" and "t8" were consumed by the reward strings above.
        m_strRepeat = (value["t9"]).asString();
        m_strCondition = (value["t10"]).asString();
        m_strNPC = (value["t11"]).asString();
        m_strMap = (value["t12"]).asString();
        m_strCategory = (value["t13"]).asString();
        m_strPerformCondition = (value["t14"]).asString();
        m_strPerformTarget = (value["t15"]).asString();
        m_strPerformParam = (value["t16"]).asString();
        // "t17" is read as an int.
        m_iCompleteByCash = (value["t17"]).asInt();
        m_strPrevQuestID = (value["t18"]).asString();
        m_strNextQuestID = (value["t19"]).asString();
        m_iMinLevel = (value["t20"]).asInt();
        m_iMaxLevel = (value["t21"]).asInt();
        m_strComplete = (value["t22"]).asString();
        // "t23" is the last key read.
        m_iProbablity = (value["t23"]).asInt();
    }
}
