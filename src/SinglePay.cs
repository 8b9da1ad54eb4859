/*
 * The shops' and gift packs' way to take real money. Pay (carrier SMS billing, by pay index) and
 * PayWithOnline (the online channel, by item) hand the request to SingleAndroidPluginSdk, which
 * calls the build's channel plugin and reports the PayRetType back. It also tells the shops which
 * pay pages the build offers, and has the phone install a downloaded APK. SinglePay.Instance and
 * Singleton<SinglePay>.Instance are the same object.
 */
using System;

public class SinglePay : Singleton<SinglePay>
{
    public PayType_Online OnlinePayType
    {
        get { return Singleton<SingleAndroidPluginSdk>.Instance.EPayTypeOnline; }
    }

    /// <summary>
    /// Only carrier (SMS) payment: the build has no online channel that pays (nil, or baidu, for
    /// which PayWithOnline does nothing).
    /// </summary>
    public bool IsOnlySanWang()
    {
        return OnlinePayType == PayType_Online.nil || OnlinePayType == PayType_Online.baidu;
    }

    /// <summary>
    /// The carrier sells the one-cent pay point. Telecom does not: its shop page and first chest
    /// go without it.
    /// </summary>
    public bool IsOneCent()
    {
        return Singleton<SingleAndroidPluginSdk>.Instance.EPayTypeSanWang != PayType_SanWang.telcom;
    }

    public void Pay(int idx, Action<PayRetType, int, string> CallBack)
    {
        Singleton<SingleAndroidPluginSdk>.Instance.Pay(idx, CallBack);
    }

    public void PayWithOnline(PayItemType_Online eType, Action<PayRetType, int, string> CallBack)
    {
        Singleton<SingleAndroidPluginSdk>.Instance.PayWithOnline(eType, CallBack);
    }

    //下载好的apk交给手机安装.
    public void OpenAPK(string path)
    {
        Singleton<SingleAndroidPluginSdk>.Instance.AndriodPluginSdk.AndroidCommonPlugin.openAPK(path);
    }
}
