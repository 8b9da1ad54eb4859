/// <summary>
/// Holds display data for one item upgrade: plain string fields for the names, icon, ID and rod
/// option, plus seven numeric values kept inside BCryptInt or BCryptFloat wrappers. Each numeric
/// property reads and writes only its wrapper's val. Callers therefore work with ordinary int and
/// float members.
/// </summary>
public class ViewDataUpgrade
{
    public string IconName;
    public string ItemDiffName;
    public string ItemID;
    public string ItemNameAfter;
    public string ItemNameBefore;
    public string RodOption;
    /// <summary>
    /// The wrapped fields are reached only through the matching public properties below.
    /// </summary>
    private BCryptInt __CashPrice;
    private BCryptFloat __DCRate;
    private BCryptInt __GoldPrice;
    private BCryptInt __ItemDiffNewVal;
    private BCryptInt __ItemDiffOldVal;
    private BCryptInt __ItemGrade;
    private BCryptInt __ItemUpgradeCount;
    public int m_iMaker;
    
    /// <summary>
    /// Every wrapper is created here, so the numeric properties can be used right after
    /// construction. A new instance also starts with m_iMaker at 1.
    /// </summary>
    public ViewDataUpgrade()
    {
        this.m_iMaker = 1;
        this.__CashPrice = new BCryptInt(true);
        this.__DCRate = new BCryptFloat(true);
        this.__GoldPrice = new BCryptInt(true);
        this.__ItemDiffNewVal = new BCryptInt(true);
        this.__ItemDiffOldVal = new BCryptInt(true);
        this.__ItemGrade = new BCryptInt(true);
        this.__ItemUpgradeCount = new BCryptInt(true);
    }
    
    public int CashPrice
    {
        get { return this.__CashPrice.val; }
        set { this.__CashPrice.val = value; }
    }
    public float DCRate
    {
        get { return this.__DCRate.val; }
        set { this.__DCRate.val = value; }
    }
    public int GoldPrice
    {
        get { return this.__GoldPrice.val; }
        set { this.__GoldPrice.val = value; }
    }
    public int ItemDiffNewVal
    {
        get { return this.__ItemDiffNewVal.val; }
        set { this.__ItemDiffNewVal.val = value; }
    }
    public int ItemDiffOldVal
    {
        get { return this.__ItemDiffOldVal.val; }
        set { this.__ItemDiffOldVal.val = value; }
    }
    public int ItemGrade
    {
        get { return this.__ItemGrade.val; }
        set { this.__ItemGrade.val = value; }
    }
    public int ItemUpgradeCount
    {
        get { return this.__ItemUpgradeCount.val; }
        set { this.__ItemUpgradeCount.val = value; }
    }
}
