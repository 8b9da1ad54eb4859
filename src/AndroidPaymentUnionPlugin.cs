/*
 * Connects the game to Java-side Union payment methods (init, plugin check, pay and exit) through
 * AndroidPluginSdk. initialize stores the SDK and registers async hooks for all four, so each
 * reply reaches the callback the matching public method stored last. Exit and pay replies are
 * translated from raw integers into enum values, plugin-check replies pass through unchanged, and
 * the init reply is parsed as JSON into code and result strings. initialize must run first.
 * initPay and pay have no try/catch, so their exceptions reach the caller, while exit and
 * checkPlugin log theirs and return.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

/// <summary>
/// android支付插件(联通)
/// </summary>
public class AndroidPaymentUnionPlugin : MonoBehaviour, IAndroidPluginLifeCircle
{
    /// <summary>
    /// Each name serves both as the hook key in registerAndroidMethod and as the invoke target, so
    /// the two uses must match exactly.
    /// </summary>
    const string pkgName = "com.ty.fishing.android.allv3.invoke.MethodInvokerUnionPayment";
    const string InitPay = pkgName + ".initPay";
    const string CheckPlugin = pkgName + ".checkPlugin";
    const string Pay = pkgName + ".pay";
    const string Exit = pkgName + ".exit";

    protected AndroidPluginSdk androidPluginSdk;

    //(string isSuccess,string message)
    private System.Action<string,string> actionInit;
    /// <summary>
    /// (int state,string message)  | state:0-待支付；-1-支付失败；-2-取消支付；-3-支付异常
    /// </summary>
    protected System.Action<int,string> actionPay;
    /// <summary>
    /// 退出游戏回调(int state, string message) | state:1-退出游戏；
    /// </summary>
    protected System.Action<UnionExitStates,string> actionExit;
    /// <summary>
    /// 成功回调(int state, string message) | state:1-已安装插件；0-未安装插件；-1-异常
    /// </summary>
    protected System.Action<int,string> actionCheckPlugin;

    public AndroidPluginSdk AndriodPPluginSdk
    {
        get
        {
            return androidPluginSdk;
        }

        set
        {
            androidPluginSdk = value;
        }
    }

    public void initialize(AndroidPluginSdk pluginSdk)
    {
        androidPluginSdk = pluginSdk;

        registerAndroidMethod();

        Debug.Log("AndroidPayment Union Plugin loaded!");
    }


    private void registerAndroidMethod()
    {
        //退出回调
        androidPluginSdk.asyncHook(Exit, (state, message) =>
        {
            Debug.Log("Callback->com.ty.fishing.android.allv3.invoke.MethodInvokerUnionPayment.exit(state=" + state + ",message" + message);
            if (actionExit != null)
            {
                UnionExitStates resultState = UnionExitStates.Cancel;
                // Only state 1 counts as Confirm; any other value, including 0 or -1, reports
                // Cancel.
                switch (state)
                {
                    case 1:
                        resultState = UnionExitStates.Confirm;
                        break;
                    default:
                        resultState = UnionExitStates.Cancel;
                        break;
                }
                actionExit(resultState, message);
            }
        });
        // pay callback
        androidPluginSdk.asyncHook(Pay, (state, message) =>
        {
            Debug.Log("Callback->com.ty.fishing.android.allv3.invoke.MethodInvokerUnionPayment.pay(state=" + state + ",message" + message);
            if (actionPay != null)
            {
                UnionPaymentResultStates resultState = UnionPaymentResultStates.Failed;
                // Raw states 0, -1, -2 and -3 map to Succeed, Failed, Cancel and Exception;
                // anything else, such as -4, becomes Failed.
                switch (state)
                {
                    case 0:
                        resultState = UnionPaymentResultStates.Succeed;
                        break;
                    case -1:
                        resultState = UnionPaymentResultStates.Failed;
                        break;
                    case -2:
                        resultState = UnionPaymentResultStates.Cancel;
                        break;
                    case -3:
                        resultState = UnionPaymentResultStates.Exception;
                        break;
                    default:
                        resultState = UnionPaymentResultStates.Failed;
                        break;
                }
                // The callback gets the enum cast to int, not the raw state, so its numbers follow
                // the UnionPaymentResultStates declaration.
                actionPay((int)resultState, message);
            }
        });

        androidPluginSdk.asyncHook(CheckPlugin, (state, message) =>
        {
            Debug.Log("Callback->com.ty.fishing.android.allv3.invoke.MethodInvokerUnionPayment.checkPlugin(state=" + state + ",message" + message);
            if (actionCheckPlugin != null)
            {
                // Forwarded unmapped, as the raw state and message.
                actionCheckPlugin(state, message);
            }
        });

        androidPluginSdk.asyncHook(InitPay, (state, message) =>
        {
            Debug.Log("Callback->com.ty.fishing.android.allv3.invoke.MethodInvokerUnionPayment.initPay(state=" + state + ",message=" + message + ")");
            // Parsing has its own try, so a message that is not valid JSON, or whose code or
            // result cannot be read, is logged here instead of escaping the hook; actionInit is
            // then not called.
            try
            {
                if (actionInit != null)
                {
                    // The reply message is parsed as a JSON object; both code and result are read
                    // as strings and handed to actionInit in the order (code, result).
                    var jsonMessage = new JSONObject(message);
                    var code = jsonMessage["code"].asString();
                    var result = jsonMessage["result"].asString();
                    actionInit(code, result);
                    
                }
            }
            catch (Exception ex)
            {
                Debug.Log("Callback Exception->( ex " + ex.Message + ")");
            }
        });
    }

    /// <summary>
    /// 初始化联通支付
    /// </summary>
    /// <param name="callback">param string IsSucceed ,Result"</param>
    public void initPay(System.Action<string,string> callback)
    {
        Debug.Log("联通sdk初始化...InitPay");
        // Set before the call because the InitPay hook reads this field; initPay uses invoke,
        // unlike the invokeAsync calls elsewhere in this class.
        actionInit = callback;
        androidPluginSdk.invoke(InitPay, "[]");
    }


    /// <summary>
    /// 联通支付
    /// </summary>
    /// <param name="index">计费点</param>
    /// <param name="desc">计费点名称</param>
    /// <param name="callback">回掉函数</param>
    public void pay(int index, string desc, System.Action<int, string> callback)
    {
        Debug.Log("Union.Pay--Go.");
        JSONObject jsonObject = new JSONObject();
        // Payload order is index then desc, so the two Add calls must stay in this order.
        jsonObject.Add(JSONObject.MakeValue(index));
        jsonObject.Add(JSONObject.MakeString(desc));
        string jsonData = jsonObject.ToString();
        // A null callback keeps the earlier actionPay, so the reply goes to the last non-null
        // callback given to pay.
        if (callback != null)
        {
            actionPay = callback;
        }
        androidPluginSdk.invokeAsync(Pay, jsonData);
    }
    /// <summary>
    /// 退出游戏
    /// </summary>
    public void exit(System.Action<UnionExitStates,string> callback)
    {
        try
        {
            // Stored before invoking, so the Exit hook finds this callback; "[]" sends no
            // arguments.
            actionExit = callback;
            androidPluginSdk.invokeAsync(Exit, "[]");
        }
        catch (System.Exception ex)
        {
            Debug.Log("exit ex -" + ex.Message);
        }
    }

    /// <summary>
    /// 支付检测
    /// </summary>
    /// <param name="s">计费点名称</param>
    /// <param name="i">总额（分为单位）</param>
    /// <param name="l">单位时间内次数</param>
    /// <param name="callback">回调<param>
    public void checkPlugin(string s, int i, long l, System.Action<int, string> callback)
    {
        try
        {
            actionCheckPlugin = callback;

            JSONObject jsonObject = new JSONObject();
            // Arguments go in the order s, i, l; l is added as a long, so values beyond int range
            // are kept whole.
            jsonObject.Add(JSONObject.MakeString(s));
            jsonObject.Add(JSONObject.MakeValue(i));
            jsonObject.Add(JSONObject.MakeValue(l));
            // The reply comes back through the CheckPlugin hook as the raw state and message, with
            // no mapping.
            androidPluginSdk.invokeAsync(CheckPlugin, jsonObject.ToString());
        }
        catch (System.Exception ex)
        {
            Debug.Log("AndroidPaymentTelcomPlugin.checkPlugin " + ex.Message);
        }

    }
}
