/*
 * Supplies China Mobile billing parameters: the init values and, for each carrier item type, an
 * order code and repeat flag.
 */
using System; //enum
using System.Collections.Generic;//List
//具体计费操作,IPay继承下来,每个计费平台有一个独立的计费参数设置.
public class CMParam : PayBaseParam
{
    //移动计费参数
    string[] m_GoodInputIDArr = new string[] { "006", "001", "002", "003", "004", "005", "007", "008", "009" };
    /// <summary>
    /// Both arrays are indexed by the item type's integer value and hold nine entries, so only
    /// values 0 to 8 are valid.
    /// </summary>
    bool[] m_bIsRepeatArr = new bool[] { false, true, true, true, true, true, true, false, false };

    public override object[] GetInitParam()
    {
        object[] payInfo;
        payInfo = new object[]{
            m_strGameName,               //游戏名字
            m_strCompanyName,         //公司名字
            m_strCompanyPhone,                 //公司电话
            string.Empty,             //回调

        };
        return payInfo;
    }

    public override object[] GetPayParam(PayItemType_SanWang eType)
    {
        var orderId = GetOrderID(eType);
        object[] payInfo;
        // For item value 1, this gives true, true, the code "001" and null. For value 0, it gives
        // true, false, the code "006" and null.
        payInfo = new object[]{
            true,            // 自动上线 ,表示购物结束后要不要返回应用
            m_bIsRepeatArr[(int)eType], // 是否允许重复购买(上线后会把订单缓存起来自动支付)
            orderId,
			null
        };
        return payInfo;
    }

    public override string GetOrderID(PayItemType_SanWang eType)
    {
        return m_GoodInputIDArr[(int)eType];
    }

}
