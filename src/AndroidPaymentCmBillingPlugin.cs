/*
 * China Mobile game billing: initPay hands the game, company and phone to the CM Java invoker,
 * pay sends a pay index and maps the answer (CmPaymentResultStates) to a PayRetType, and
 * isMusicEnabled asks for the player's CM music switch. Answers come back through
 * AndroidPluginSdk.onResponse to the callbacks stored here.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// android支付插件(移动基地)
/// </summary>
public class AndroidPaymentCmBillingPlugin : IAndroidPluginLifeCircle
{
    const string pkgName = "com.ty.fishing.android.allv3.invoke.MethodInvokerCmPayment";
    const string InitPay = pkgName + ".initPay";
    const string Pay = pkgName + ".pay";
    const string IsMusicEnabled = pkgName + ".isMusicEnabled";

    protected AndroidPluginSdk androidPluginSdk;

    //(int state,string message)
    private System.Action<int, string> actionInit;
    /// <summary>
    /// (PayRetType ret,string message)  | java state:0-支付成功；-1-支付失败；-2-取消支付；-3-支付异常
    /// </summary>
    protected System.Action<PayRetType, string> actionPay;
    /// <summary>
    /// 音乐开关回调(CmMusicStates state, string message) | state:0-开启；-1-关闭
    /// </summary>
    protected System.Action<CmMusicStates, string> actionMusic;

    public void initialize(AndroidPluginSdk pluginSdk)
    {
        androidPluginSdk = pluginSdk;

        registerAndroidMethod();

        Debug.Log("AndroidPaymentCmBillingPlugin loaded!");
    }

    private void registerAndroidMethod()
    {
        androidPluginSdk.asyncHook(InitPay, (state, message) =>
        {
            Debug.Log("Callback->" + InitPay + "(state=" + state + ",message" + message);
            if (actionInit != null)
            {
                actionInit(state, message);
            }
        });
        // pay callback
        androidPluginSdk.asyncHook(Pay, (state, message) =>
        {
            Debug.Log("Callback->" + Pay + "(state=" + state + ",message" + message);
            if (actionPay != null)
            {
                PayRetType retType = PayRetType.PayRetFail;
                switch ((CmPaymentResultStates)state)
                {
                    case CmPaymentResultStates.Succeed:
                        retType = PayRetType.PayRetSuc;
                        break;
                    case CmPaymentResultStates.Cancel:
                        retType = PayRetType.PayRetCancel;
                        break;
                    default:
                        retType = PayRetType.PayRetFail;
                        break;
                }
                actionPay(retType, message);
            }
        });

        androidPluginSdk.asyncHook(IsMusicEnabled, (state, message) =>
        {
            Debug.Log("Callback->" + IsMusicEnabled + "(state=" + state + ",message" + message);
            if (actionMusic != null)
            {
                actionMusic((CmMusicStates)state, message);
            }
        });
    }

    /// <summary>
    /// 初始化移动支付
    /// </summary>
    /// <param name="strGameName">游戏名字</param>
    /// <param name="strCompanyName">公司名字</param>
    /// <param name="strCompanyPhone">公司电话</param>
    /// <param name="strCallback">回调</param>
    /// <param name="callback">param int state, string message</param>
    public void initPay(string strGameName, string strCompanyName, string strCompanyPhone, string strCallback, System.Action<int, string> callback)
    {
        actionInit = callback;
        JSONObject jsonObject = new JSONObject();
        jsonObject.Add(JSONObject.MakeString(strGameName));
        jsonObject.Add(JSONObject.MakeString(strCompanyName));
        jsonObject.Add(JSONObject.MakeString(strCompanyPhone));
        jsonObject.Add(JSONObject.MakeString(strCallback));
        androidPluginSdk.invoke(InitPay, jsonObject.ToString());
    }

    /// <summary>
    /// 移动支付
    /// </summary>
    /// <param name="index">计费点</param>
    /// <param name="desc">计费点名称</param>
    /// <param name="callback">回调函数</param>
    public void pay(int index, string desc, System.Action<PayRetType, string> callback)
    {
        actionPay = callback;
        JSONObject jsonObject = new JSONObject();
        jsonObject.Add(JSONObject.MakeValue(index));
        jsonObject.Add(JSONObject.MakeString(desc));
        androidPluginSdk.invokeAsync(Pay, jsonObject.ToString());
    }

    /// <summary>
    /// 移动音乐开关
    /// </summary>
    public void isMusicEnabled(System.Action<CmMusicStates, string> callback)
    {
        actionMusic = callback;
        androidPluginSdk.invokeAsync(IsMusicEnabled, "[]");
    }
}
