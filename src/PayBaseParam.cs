/*
 * Base of a carrier's billing parameters (CMParam for China Mobile): the game, company and phone
 * that the carrier's SDK shows, as AndroidPluginSdk passes them at init, and the values each
 * carrier builds from them: its init values, and per carrier item its pay values and order code.
 */
public abstract class PayBaseParam
{
    protected string m_strGameName = "全民钓鱼";
    protected string m_strCompanyName = "pribebex";
    protected string m_strCompanyPhone = "400-000-0000";

    public abstract object[] GetInitParam();

    public abstract object[] GetPayParam(PayItemType_SanWang eType);

    public abstract string GetOrderID(PayItemType_SanWang eType);
}
