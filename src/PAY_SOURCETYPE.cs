/*
 * Where a carrier payment comes from, as the pay index a TPayMsg carries. MsgManager.BuyCash reads
 * that index as a PayItemType_SanWang, so the 10-yuan time chest pays the 10-yuan gift point.
 */
public static class PAY_SOURCETYPE
{
    public const int PAY_SRC_TIMECHEST = (int)PayItemType_SanWang.PAY_GIFT_TEN;
}
