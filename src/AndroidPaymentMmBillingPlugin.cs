/*
 * China Mobile MM billing: pay sends the pay index to the MM Java invoker, and its answer comes
 * back through AndroidPluginSdk.onResponse to the caller's callback as (state, message), where
 * state 0 means paid.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// android支付插件(移动MM)
/// </summary>
public class AndroidPaymentMmBillingPlugin : IAndroidPluginLifeCircle
{
    /// <summary>
    /// The Java invoker that takes the pay.
    /// </summary>
    protected virtual string pkgName { get { return "com.ty.fishing.android.allv3.invoke.MethodInvokerMmPayment"; } }
    string Pay { get { return pkgName + ".pay"; } }

    protected AndroidPluginSdk androidPluginSdk;

    /// <summary>
    /// (int state,string message)  | state:0-支付成功；-1-支付失败；-2-取消支付
    /// </summary>
    protected System.Action<int, string> actionPay;

    public void initialize(AndroidPluginSdk pluginSdk)
    {
        androidPluginSdk = pluginSdk;

        // pay callback
        androidPluginSdk.asyncHook(Pay, (state, message) =>
        {
            Debug.Log("Callback->" + Pay + "(state=" + state + ",message" + message);
            if (actionPay != null)
            {
                actionPay(state, message);
            }
        });

        Debug.Log(GetType().Name + " loaded!");
    }

    /// <summary>
    /// 移动MM支付
    /// </summary>
    /// <param name="index">计费点</param>
    /// <param name="callback">回调函数</param>
    public void pay(int index, System.Action<int, string> callback)
    {
        actionPay = callback;
        JSONObject jsonObject = new JSONObject();
        jsonObject.Add(JSONObject.MakeValue(index));
        androidPluginSdk.invokeAsync(Pay, jsonObject.ToString());
    }
}
