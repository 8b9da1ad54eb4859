//保存服务器反序列化数据类型.
public class MmbillingPayResponse
{
    public int leftDay;
    public string orderId;
    public string payCode;
    public string tradeId;
    public int orderType;

    /// <summary>
    /// Overwrites all five fields from the JSON object's keys of the same names.
    /// </summary>
    public void unmashall(string json)
    {
        JSONObject jsonObject = new JSONObject(json);
        this.leftDay = jsonObject["leftDay"].asInt();
        this.orderId = jsonObject["orderId"].asString();
        this.payCode = jsonObject["payCode"].asString();
        this.tradeId = jsonObject["tradeId"].asString();
        this.orderType = jsonObject["orderType"].asInt();
    }

}
