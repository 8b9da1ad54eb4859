/*
 * Builds one achievement record from a JSON object by reading keys t1 to t10 in the constructor
 * into ten properties. Each property keeps its value in a BCryptString or BCryptInt field and
 * passes every get and set through that wrapper's val member. As a result, the class holds no
 * plain string or int field of its own.
 */
using Json;


public class AchievementData
{
    /// <summary>
    /// Field initializers run before this constructor body, so every wrapper declared below already
    /// exists when these setters run. Keys t4, t8 and t10 are read with asInt and the other seven
    /// with asString.
    /// </summary>
    public AchievementData(Value value)
    {
        m_strID = value["t1"].asString();
        m_strID01 = value["t2"].asString();
        m_strID02 = value["t3"].asString();
        m_iPoint = value["t4"].asInt();
        m_strCategory = value["t5"].asString();
        m_strCondition = value["t6"].asString();
        m_strTarget = value["t7"].asString();
        m_iTargetParam = value["t8"].asInt();
        m_strRewardItemID = value["t9"].asString();
        m_iRewardItemCnt = value["t10"].asInt();
    }

    //id
    BCryptString __strID = new BCryptString(true);
    /// <summary>
    /// Each property from here down follows this pattern. Adding a value means adding both a
    /// wrapper field and its own key read in the constructor.
    /// </summary>
    public string m_strID
    {
        get { return __strID.val; }
        set { __strID.val = value; }
    }

    //持续性1
    BCryptString __strID01 = new BCryptString(true);
    public string m_strID01
    {
        get { return __strID01.val; }
        set { __strID01.val = value; }
    }

    //持续性2
    BCryptString __strID02 = new BCryptString(true);
    public string m_strID02
    {
        get { return __strID02.val; }
        set { __strID02.val = value; }
    }

    //勋章点数
    BCryptInt __iPoint = new BCryptInt(true);
    public int m_iPoint
    {
        get { return __iPoint.val; }
        set { __iPoint.val = value; }
    }

    //类别
    BCryptString __strCategory = new BCryptString(true);
    public string m_strCategory
    {
        get { return __strCategory.val; }
        set { __strCategory.val = value; }
    }

    //条件
    BCryptString __strCondition = new BCryptString(true);
    public string m_strCondition
    {
        get { return __strCondition.val; }
        set { __strCondition.val = value; }
    }

    //目标
    BCryptString __strTarget = new BCryptString(true);
    public string m_strTarget
    {
        get { return __strTarget.val; }
        set { __strTarget.val = value; }
    }

    //目标参数
    BCryptInt __iTargetParam = new BCryptInt(true);
    public int m_iTargetParam
    {
        get { return __iTargetParam.val; }
        set { __iTargetParam.val = value; }
    }

    //领取物品ID
    BCryptString __strRewardItemID = new BCryptString(true);
    public string m_strRewardItemID
    {
        get { return __strRewardItemID.val; }
        set { __strRewardItemID.val = value; }
    }

    //领取物品数量
    BCryptInt __iRewardItemCnt = new BCryptInt(true);
    public int m_iRewardItemCnt
    {
        get { return __iRewardItemCnt.val; }
        set { __iRewardItemCnt.val = value; }
    }
}
