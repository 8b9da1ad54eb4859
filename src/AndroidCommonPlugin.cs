/*
 * Calls the phone's common Java invoker for what every channel shares: the toast shown when no
 * carrier can pay, the "copied" toast, the clipboard, and installing a downloaded APK. None of
 * these wait for an answer.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// android通用插件(提示,剪贴板,安装apk)
/// </summary>
public class AndroidCommonPlugin : IAndroidPluginLifeCircle
{
    const string pkgName = "com.ty.fishing.android.allv3.invoke.MethodInvokerCommon";
    const string ShowToast = pkgName + ".showToast";
    const string ShowCopiedToast = pkgName + ".showCopiedToast";
    const string Copy = pkgName + ".copy";
    const string OpenAPK = pkgName + ".openAPK";

    protected AndroidPluginSdk androidPluginSdk;

    public void initialize(AndroidPluginSdk pluginSdk)
    {
        androidPluginSdk = pluginSdk;

        Debug.Log("AndroidCommonPlugin loaded!");
    }

    /// <summary>
    /// 提示无法计费
    /// </summary>
    public void showToast()
    {
        androidPluginSdk.invokeAsync(ShowToast, "[]");
    }

    /// <summary>
    /// 提示已复制
    /// </summary>
    public void showCopiedToast()
    {
        androidPluginSdk.invokeAsync(ShowCopiedToast, "[]");
    }

    /// <summary>
    /// 复制到剪贴板
    /// </summary>
    public void copy(string content)
    {
        JSONObject jsonObject = new JSONObject();
        jsonObject.Add(JSONObject.MakeString(content));
        androidPluginSdk.invoke(Copy, jsonObject.ToString());
    }

    /// <summary>
    /// 安装apk
    /// </summary>
    /// <param name="path">apk文件路径</param>
    public void openAPK(string path)
    {
        JSONObject jsonObject = new JSONObject();
        jsonObject.Add(JSONObject.MakeString(path));
        androidPluginSdk.invokeAsync(OpenAPK, jsonObject.ToString());
    }
}
