/*
 * Wraps Java-side telecom payment calls (init, pay, exit, plugin check and a more-games wall)
 * behind AndroidPluginSdk. initialize stores the SDK and registers async hooks for exit, pay and
 * checkPlugin, which turn raw integer replies into enum results where needed. Each public method
 * stores its callback in a field, builds a JSON argument list and invokes the Java method; the
 * matching hook later reads that field. initialize must run before the public methods.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// android支付插件(电信)
/// </summary>
public class AndroidPaymentTelecomPlugin : IAndroidPluginLifeCircle
{
    /// <summary>
    /// Each name serves both as a hook key in registerAndroidMethod and as an invoke target, so a
    /// hooked method's two uses must match exactly.
    /// </summary>
    const string pkgName = "com.ty.fishing.android.allv3.invoke.MethodInvokerTelecomPayment";
    const string InitPay = pkgName + ".initPay";
    const string Pay = pkgName + ".pay";
    const string Exit = pkgName + ".exit";
    const string CheckPlugin = pkgName + ".checkPlugin";
    const string MoreGame = pkgName + ".moreGame";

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
    protected System.Action<TelecomExitStates,string> actionExit;
    /// <summary>
    /// 成功回调(int state, string message) | state:1-已安装插件；0-未安装插件；-1-异常
    /// </summary>
    protected System.Action<int,string> actionCheckPlugin;

	protected System.Action<string,string> actionMoreGame;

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

        Debug.Log("AndroidPaymentTelcomPlugin loaded!");
    }


    private void registerAndroidMethod()
    {
        //退出回调
        androidPluginSdk.asyncHook(Exit, (state, message) =>
        {
            Debug.Log("com.ty.fishing.android.allv3.invoke.MethodInvokerTelecomPayment.exit(state=" + state + ",message" + message);
            if (actionExit != null)
            {
                TelecomExitStates resultState = TelecomExitStates.Cancel;
                // Only state 1 maps to Confirm; 0, -1 or any unexpected value such as 5 reports
                // Cancel.
                switch (state)
                {
                    case 1:
                        resultState = TelecomExitStates.Confirm;
                        break;
                    default:
                        resultState = TelecomExitStates.Cancel;
                        break;
                }
                actionExit(resultState, message);
            }
        });
        // pay callback
        androidPluginSdk.asyncHook(Pay, (state, message) =>
        {
            Debug.Log("com.ty.fishing.android.allv3.invoke.MethodInvokerTelecomPayment.pay(state=" + state + ",message" + message);
            if (actionPay != null)
            {
                TelecomPaymentResultStates resultState = TelecomPaymentResultStates.Failed;
                // Raw states 0, -1, -2 and -3 map to Succeed, Failed, Cancel and Exception, and
                // any other value falls to Failed; e.g. a raw -2 becomes Cancel.
                switch (state)
                {
                    case 0:
                        resultState = TelecomPaymentResultStates.Succeed;
                        break;
                    case -1:
                        resultState = TelecomPaymentResultStates.Failed;
                        break;
                    case -2:
                        resultState = TelecomPaymentResultStates.Cancel;
                        break;
                    case -3:
                        resultState = TelecomPaymentResultStates.Exception;
                        break;
                    default:
                        resultState = TelecomPaymentResultStates.Failed;
                        break;
                }
                // The callback receives the enum cast back to int, not the raw state, so the
                // numbers it sees follow the TelecomPaymentResultStates declaration.
                actionPay((int)resultState, message);
            }
        });

        androidPluginSdk.asyncHook(CheckPlugin, (state, message) =>
        {
            Debug.Log("com.ty.fishing.android.allv3.invoke.MethodInvokerTelecomPayment.checkPlugin(state=" + state + ",message" + message);
            if (actionCheckPlugin != null)
            {
                // Plugin-check replies pass through unmapped, as the raw state and message.
                actionCheckPlugin(state, message);
            }
        });
    }

    /// <summary>
    /// 初始化电信支付
    /// </summary>
    /// <param name="callback">param string IsSucceed ,Result"</param>
    public void initPay(System.Action<string,string> callback)
    {
        try
        {
            actionInit = callback;
            // Sent with invoke, while the other calls here use invokeAsync; "[]" is an empty
            // argument list.
            androidPluginSdk.invoke(InitPay, "[]");
        }
        catch (System.Exception)
        {

        }
    }


    /// <summary>
    /// 电信支付
    /// </summary>
    /// <param name="index">计费点</param>
    /// <param name="desc">计费点名称</param>
    /// <param name="callback">回掉函数</param>
    public void pay(int index, string desc, System.Action<int, string> callback)
    {
        try
        {
            JSONObject jsonObject = new JSONObject();
            // Payload order is index then desc, so the two Add calls must stay in this order.
            jsonObject.Add(JSONObject.MakeValue(index));
            jsonObject.Add(JSONObject.MakeString(desc));
            string jsonData = jsonObject.ToString();
            // A null callback leaves the earlier actionPay in place, so the reply goes to the last
            // non-null callback given to pay.
            if (callback != null)
            {
                actionPay = callback;
            }
            androidPluginSdk.invokeAsync(Pay, jsonData);
        }
        catch (System.Exception)
        {

        }
    }
    /// <summary>
    /// 退出游戏
    /// </summary>
    public void exit(System.Action<TelecomExitStates,string> callback)
    {
        try
        {
            // Stored before invoking, so the Exit hook finds this callback when the reply comes
            // back.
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
            androidPluginSdk.invokeAsync(CheckPlugin, jsonObject.ToString());
        }
        catch (System.Exception ex)
        {
            Debug.Log("AndroidPaymentTelcomPlugin.checkPlugin " + ex.Message);
        }

    }

	/// <summary>
	/// 调用电信墙
	/// </summary>
	/// <param name="callback">回调</param>
	public void moreGame( System.Action<string,string> callback)
	{
		try
		{
			// The callback is stored first and an empty argument list is sent to the MoreGame
			// method.
			actionMoreGame = callback;
			
			androidPluginSdk.invokeAsync(MoreGame, "[]");
		}
		catch (System.Exception ex)
		{
			Debug.Log("exit ex -" + ex.Message);
		}		
	}

}
