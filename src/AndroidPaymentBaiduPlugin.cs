/*
 * Baidu channel: BdExit asks the Baidu Java invoker for its exit dialog, and the player's choice
 * comes back through AndroidPluginSdk.onResponse to the callback as a BaiduExitStates. The Baidu
 * side ends the app itself when the exit is confirmed.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// android插件(百度)
/// </summary>
public class AndroidPaymentBaiduPlugin : IAndroidPluginLifeCircle
{
    const string pkgName = "com.ty.fishing.android.allv3.invoke.MethodInvokerBaidu";
    const string Exit = pkgName + ".BdExit";

    protected AndroidPluginSdk androidPluginSdk;

    /// <summary>
    /// 退出游戏回调(BaiduExitStates state, string message) | state:0-退出游戏；1-取消
    /// </summary>
    protected System.Action<BaiduExitStates, string> actionExit;

    public void initialize(AndroidPluginSdk pluginSdk)
    {
        androidPluginSdk = pluginSdk;

        //退出回调
        androidPluginSdk.asyncHook(Exit, (state, message) =>
        {
            Debug.Log("Callback->" + Exit + "(state=" + state + ",message" + message);
            if (actionExit != null)
            {
                actionExit((BaiduExitStates)state, message);
            }
        });

        Debug.Log("AndroidPaymentBaiduPlugin loaded!");
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void BdExit(System.Action<BaiduExitStates, string> callback)
    {
        actionExit = callback;
        androidPluginSdk.invokeAsync(Exit, "[]");
    }
}
