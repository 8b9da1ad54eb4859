/*
 * Bridges the game to the OPPO Java invoker for pay, pay checks, init, login, the account float
 * window and extended info. initialize sets the plugin SDK and registers one hook per Java method,
 * so it must run before any other call. Each public call stores the caller's callback in a field
 * and then invokes the Java method; the hook later hands the answer to whatever callback that
 * field holds. A second call of the same method before the first answer replaces the earlier
 * callback.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

/// <summary>
/// OPPO 支付插件
/// </summary>
public class AndroidPaymentOppoPlugin : MonoBehaviour, IAndroidPluginLifeCircle
{
    const string pkgName = "com.ty.fishing.android.allv3.invoke.MethodInvokerOppoPayment";
    const string InitPay = pkgName + ".initPay";
    const string Pay = pkgName + ".pay";
    const string Exit = pkgName + ".exit";
    const string CheckPlugin = pkgName + ".checkPlugin";

    //SDK_doLogin
    const string m_SDK_doLogin = pkgName + ".SDK_doLogin";
    //SDK_doDissmissSprite
    const string m_SDK_doDissmissSprite = pkgName + ".SDK_doDissmissSprite";
    //SDK_doShowSprite
    const string m_SDK_doShowSprite = pkgName + ".SDK_doShowSprite";
    //SDK_doExtendInfoSubmit
    const string m_SDK_doExtendInfoSubmit = pkgName + ".SDK_doExtendInfoSubmit";

    const int GLOBAL_CODE_OK = 1001;// 登录验证执行成功
    const int GLOBAL_CODE_NOT_LOGIN = 1002;// 未登录
    const int GLOBAL_CODE_NET_ERROR = 1003; // 网络错误
    const int GLOBAL_CODE_SYSTEM_ERROR = 1004; // 系统错误	系统发生异常
    const int GLOBAL_CODE_TOKEN_TIMEOUT = 1005; // token超时
    const int GLOBAL_CODE_REQUEST_ERROR = 1006; // 请求错误	请求参数不全或错误
    const int GLOBAL_CODE_SYSTEM_UNKNOW = 1007; // 未知错误	系统发生未知错误
    const int GLOBAL_CODE_USER_CANCEL = 1008; // 用户取消登录
    const int GLOBAL_CODE_NOT_JSON = 1009; // 返回的数据不是JSON格式

    protected AndroidPluginSdk androidPluginSdk;

    /// <summary>
    /// Each field holds the callback of the latest call of its method, and each hook reads it when
    /// the answer arrives.
    /// </summary>
    private Action<string, string> actiondodoExtendInfoSubmit;//SDK_doExtendInfoSubmit
    private Action<string, string> actiondoShowSprite;//SDK_doShowSprite
    private Action<string, string> actiondoDissmissSprite;//SDK_doDissmissSprite
    private Action<int, string> actionSDK_doLogin;//SDK_doLogin

    private Action<string, string> actionInit;
    /// <summary>
    /// (int state,string message)  | state:0-成功；-1-无支付执行插件；-3-异常；-2-用户取消
    /// </summary>
    protected Action<int,string> actionPay;
    /// <summary>
    /// 成功回调(int state, string message) | state:1-已安装插件；0-未安装插件；-1-异常
    /// </summary>
    protected Action<int,string> actionCheckPlugin;

    /// <summary>
    /// Only reads or swaps the SDK reference; setting it registers no hooks, so the hooks stay on
    /// the SDK given to initialize.
    /// </summary>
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
    /// <summary>
    /// 单机登录回调
    /// </summary>
    /// <param name="code"></param>
    /// <param name="act"></param>
    public void OnLoginResult(int code, Action<bool> act)
    {
        // Turns a login answer into a bool for act. Codes that no case names do not call act at
        // all, so the caller gets no answer for them.
        try
        {
            var result = (OppoApiResultState)code;
            switch (result)
            {
                case OppoApiResultState.GLOBAL_CODE_OK:
                    act(true);
                    break;
                case OppoApiResultState.GLOBAL_CODE_NOT_LOGIN:
                case OppoApiResultState.GLOBAL_CODE_NET_ERROR:
                case OppoApiResultState.GLOBAL_CODE_SYSTEM_ERROR:
                case OppoApiResultState.GLOBAL_CODE_TOKEN_TIMEOUT:
                case OppoApiResultState.GLOBAL_CODE_REQUEST_ERROR:
                case OppoApiResultState.GLOBAL_CODE_SYSTEM_UNKNOW:
                    //给与登录失败返回值
                    act(false);
                    break;
                // A user cancel counts as a failure and starts a new login. For example, cancel
                // then success gives act(false) and then act(true), so act can run more than once
                // for one login.
                case OppoApiResultState.GLOBAL_CODE_USER_CANCEL:
                    //执行重登
                    act(false);
                    // The new login's callback feeds its code back into OnLoginResult with the
                    // same act, so each further cancel repeats the login again.
                    SDK_doLogin((a,b) => OnLoginResult(a, act));
                    break;
                default:
                    break;

            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// 初始化android插件运行实例
    /// </summary>
    /// <param name="pluginSdk"></param>
    public void initialize(AndroidPluginSdk pluginSdk)
    {
        androidPluginSdk = pluginSdk;

        registerAndroidMethod();

        Debug.Log("AndroidPaymentTelcomPlugin loaded!");
    }
    /// <summary>
    /// 绑定插件回调
    /// </summary>
    private void registerAndroidMethod()
    {
        // pay callback
        androidPluginSdk.asyncHook(Pay, (state, message) =>
       {
           Debug.Log("com.ty.fishing.android.allv3.invoke.MethodInvokerOppoPayment.pay(state=" + state + ",message" + message);
           if (actionPay != null)
           {
               // The Java state is mapped to TelecomPaymentResultStates, and actionPay gets that
               // enum's int, not the raw state. Callers must compare against the enum: Java -2
               // arrives as (int)TelecomPaymentResultStates.Cancel, and any state other than 0, -2
               // or -3 arrives as Failed.
               TelecomPaymentResultStates resultState = TelecomPaymentResultStates.Failed;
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
               actionPay((int)resultState, message);
           }
       });

        androidPluginSdk.asyncHook(CheckPlugin, (state, message) =>
       {
           if (actionCheckPlugin != null)
           {
               // The plugin check passes the Java state and message on unchanged.
               actionCheckPlugin(state, message);
           }
       });

        androidPluginSdk.asyncHook(InitPay, (state, message) =>
        {
            if (actionInit != null)
            {
                // The init answer's message is read as a JSON object, and its "code" and "result"
                // strings go to the callback; the int state is dropped.
                var jsonMessage = new JSONObject(message);
                
                var code = jsonMessage["code"].asString();
                var result = jsonMessage["result"].asString();
                actionInit(code, result);

            }
        });

        androidPluginSdk.asyncHook(m_SDK_doDissmissSprite, (state, message) =>
        {
            if (actiondoDissmissSprite != null)
            {
                var jsonMessage = new JSONObject(message);

                var code = jsonMessage["code"].asString();
                var result = jsonMessage["result"].asString();
                actiondoDissmissSprite(code, result);
            }
        });

        androidPluginSdk.asyncHook(m_SDK_doLogin, (state, message) =>
        {
            if (actionSDK_doLogin != null)
            {

                // The raw int state goes on unchanged, and OnLoginResult reads it as the OPPO
                // result code.
                actionSDK_doLogin(state, message);
            }
        });

        androidPluginSdk.asyncHook(m_SDK_doShowSprite, (state, message) =>
       {
           // An exception while reading the JSON or inside the callback is logged and goes no
           // further, so the callback may simply never run.
           try
           {
               if (actiondoShowSprite != null)
               {
                   var jsonMessage = new JSONObject(message);

                   var code = jsonMessage["code"].asString();
                   var result = jsonMessage["result"].asString();
                   actiondoShowSprite(code, result);

               }
           }
           catch (Exception ex)
           {

               Debug.Log("com.ty.fishing.android.allv3.invoke.MethodInvokerOppoPayment.initPay( ex " + ex.Message + ")");
           }
       });
        androidPluginSdk.asyncHook(m_SDK_doExtendInfoSubmit, (state, message) =>
        {
            try
            {
                if (actiondodoExtendInfoSubmit != null)
                {
                    var jsonMessage = new JSONObject(message);

                    var code = jsonMessage["code"].asString();
                    var result = jsonMessage["result"].asString();
                    actiondodoExtendInfoSubmit(code, result);

                }
            }
            catch (Exception ex)
            {

                Debug.Log("com.ty.fishing.android.allv3.invoke.MethodInvokerOppoPayment.initPay( ex " + ex.Message + ")");
            }
        });
    }
    /// <summary>
    /// 上传扩展数据，开启账号管理功能
    /// </summary>
    public void SDK_doExtendInfoSubmit(Action<string, string> callback)
    {
        try
        {
            // The callback is stored before the invoke, so an answer that arrives during the call
            // still finds it.
            actiondodoExtendInfoSubmit = callback;
            androidPluginSdk.invoke(m_SDK_doExtendInfoSubmit, "[]");
        }
        catch (Exception ex)
        {

            Debug.Log("actiondoDissmissSprite" + ex.Message);
        }
    }
    /// <summary>
    /// 开启账号悬浮窗功能
    /// </summary>
    public void SDK_doShowSprite(Action<string, string> callback)
    {
        actiondoShowSprite = callback;
        androidPluginSdk.invoke(m_SDK_doShowSprite, "[]");
    }
    /// <summary>
    /// 关闭账号悬浮窗功能
    /// </summary>
    public void SDK_doDissmissSprite(Action<string, string> callback)
    {
        actiondoDissmissSprite = callback;
        androidPluginSdk.invoke(m_SDK_doDissmissSprite, "[]");
    }
    /// <summary>
    /// 登录并获取账号id
    /// </summary>
    public void SDK_doLogin(Action<int, string> callback)
    {
        actionSDK_doLogin = callback;
        androidPluginSdk.invoke(m_SDK_doLogin, "[]");
    }

    /// <summary>
    /// 初始化OPPO支付
    /// </summary>
    /// <param name="callback">param string IsSucceed ,Result"</param>
    public void initPay(Action<string, string> callback)
    {
        actionInit = callback;
        androidPluginSdk.invoke(InitPay, "[]");
    }


    /// <summary>
    /// OPPO支付
    /// </summary>
    /// <param name="index">计费点</param>
    /// <param name="desc">计费点名称</param>
    /// <param name="callback">回掉函数</param>
    public void pay(int index, string desc, Action<int, string> callback)
    {
        try
        {
            // The Java side gets a JSON array in the order [index, desc].
            JSONObject jsonObject = new JSONObject();
            jsonObject.Add(JSONObject.MakeValue(index));
            jsonObject.Add(JSONObject.MakeString(desc));
            string jsonData = jsonObject.ToString();
            // A null callback keeps the earlier actionPay, so this pay's result goes to the
            // previous pay's callback, or to none if no pay has set one yet.
            if (callback != null)
            {
                actionPay = callback;
            }
            androidPluginSdk.invokeAsync(Pay, jsonData);
        }
        catch (Exception ex)
        {
            // Errors while building or sending the request are logged and not passed on, so the
            // caller then gets no callback for this pay.
            Debug.Log("pay ex -" + ex.Message);
        }
    }


    /// <summary>
    /// 支付检测
    /// </summary>
    /// <param name="s">计费点名称</param>
    /// <param name="i">总额（分为单位）</param>
    /// <param name="l">单位时间内次数</param>
    /// <param name="callback">回调<param>
    public void checkPlugin(string s, int i, long l, Action<int, string> callback)
    {
        try
        {
            // The callback is stored before the request is built, so it stays set even if the
            // invoke throws.
            actionCheckPlugin = callback;

            // The order of the array is [s, i, l], matching the three parameters.
            JSONObject jsonObject = new JSONObject();
            jsonObject.Add(JSONObject.MakeString(s));
            jsonObject.Add(JSONObject.MakeValue(i));
            jsonObject.Add(JSONObject.MakeValue(l));
            androidPluginSdk.invokeAsync(CheckPlugin, jsonObject.ToString());
        }
        catch (Exception ex)
        {
            Debug.Log("AndroidPaymentTelcomPlugin.checkPlugin " + ex.Message);
        }

    }
}
