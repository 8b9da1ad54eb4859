/*
 * Connects the game to Java-side UC payment methods (init, pay and exit) through AndroidPluginSdk.
 * initialize stores the SDK and hooks the pay and exit replies. pay and exit store their callback
 * in a field before invoking, and the hook later hands the reply to it: the pay reply mapped to
 * UcPaymentResultState, the exit reply with no arguments. None of the public methods catch
 * exceptions, so anything thrown while building or invoking reaches the caller.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

public class AndroidPaymentUcPlugin : IAndroidPluginLifeCircle
{
    const string pkgName = "com.ty.fishing.android.allv3.invoke.MethodInvokerUcPayment";
    const string InitPay = pkgName + ".initPay";
    const string Pay = pkgName + ".pay";
    const string Exit = pkgName + ".exit";

    protected AndroidPluginSdk androidPluginSdk;

    //(int state, string message)
    private System.Action<int,string> actionInit;
    /// <summary>
    ///(int state, string message) state:0成功；1：失败；
    /// </summary>
    protected System.Action<UcPaymentResultState,string> actionPay;
    /// <summary>
    /// 退出游戏回调()
    /// </summary>
    protected System.Action actionExit;

    public AndroidPluginSdk AndriodPluginSdk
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

    /// <summary>
    /// Log helper that prefixes the class name and a method label to the message.
    /// </summary>
    private void l(string m, string msg)
    {
        UnityEngine.Debug.Log("AndroidPaymentUcPlugin." + m + " - " + msg);
    }

    public void initialize(AndroidPluginSdk pluginSdk)
    {
        androidPluginSdk = pluginSdk;

        registerAndroidMethod();

        Debug.Log("AndroidPaymentUcPlugin loaded");
    }
    private void registerAndroidMethod()
    {
        androidPluginSdk.asyncHook(Pay, (state, message) =>
        {
            Debug.Log("Callback->com.ty.fishing.android.allv3.invoke.MethodInvokerUcPayment.pay(state=" + state + ",message" + message);
            if (actionPay != null)
            {
                // Starts as Fail: state 0 gives Success, 1 gives Fail, and any other value, e.g.
                // 2, hits the empty default and stays Fail.
                UcPaymentResultState resultState = UcPaymentResultState.Fail;
                switch (state)
                {
                    case 0:
                        resultState = UcPaymentResultState.Success;
                        break;
                    case 1:
                        resultState = UcPaymentResultState.Fail;
                        break;
                    default:
                        break;
                }
                actionPay(resultState, message);
            }
        });

        // The exit hook ignores both reply arguments and calls actionExit with none.
        androidPluginSdk.asyncHook(Exit, (arg0, arg1) =>
        {
            Debug.Log("Callback->com.ty.fishing.android.allv3.invoke.MethodInvokerUcPayment.exit");
            if (actionExit != null)
            {
                actionExit();
            }
        });
    }

    /// <summary>
    /// 初始化UC支付
    /// </summary>
    /// <param name="callback">param int state, string message</param>
    public void init(System.Action<int, string> callback)
    {
        Debug.Log("UC sdk初始化...Init");
        actionInit = callback;
        // Sent with invoke rather than the invokeAsync that pay and exit use.
        androidPluginSdk.invoke(InitPay, "[]");
    }


    /// <summary>
    /// UC支付
    /// </summary>
    /// <param name="payIdx">计费点</param>
    /// <param name="callback">回掉函数</param>
    public void pay(int payIdx,System.Action<UcPaymentResultState,string> callback)
    {
        Debug.Log("UC.Pay--Go.");
        JSONObject jsonObject = new JSONObject();
        jsonObject.Add(JSONObject.MakeValue(payIdx));
        string jsonData = jsonObject.ToString();
        // A null callback keeps the earlier actionPay, so that callback receives the reply to this
        // payment.
        if (callback != null)
        {
            actionPay = callback;
        }
        androidPluginSdk.invokeAsync(Pay, jsonData);
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void exit(System.Action callback)
    {
        // Replaced on each call; the Exit hook reads this field when the reply arrives.
        actionExit = callback;
        androidPluginSdk.invokeAsync(Exit, "[]");
    }

}
