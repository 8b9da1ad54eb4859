/*
 * Bridges the game to Java-side login, account-switch, payment and quit methods reached through
 * AndroidPluginSdk. initialize stores the SDK and registers one async hook per method name. Each
 * hook logs the reply and forwards its integer state and message to the callback that the matching
 * do* method stored last. The SDK has to be set, by initialize or the AndriodPPluginSdk setter,
 * before any do* call. A new do* call replaces the earlier callback for that method, so
 * overlapping requests of one kind all answer to the newest callback.
 */
using UnityEngine;
using AssemblyCSharp;

public class AndroidPaymentQiHooPlugin : MonoBehaviour, IAndroidPluginLifeCircle
{
	/// <summary>
	/// The eight flags below are distinct powers of two, so they can be combined with | into one
	/// showOptions int; for example Landscape | CloseButton | Welcome gives 1 + 2 + 16 = 19.
	/// </summary>
	public const int Landscape = 1; // 显示方向，默认是横版，传1横屏传0竖屏
	public const int CloseButton = 2; // 是否显示登录框上的关闭按钮，1:显示,0:不显示
    public const int Offline = 4; // 登录对话框中，是否显示“离线登录”按钮，1:显示,0:不显示
	public const int SwitchAccount = 8; // 登录对话框中，是否显示“切换账号”按钮，1:显示,0:不显示
	public const int Welcome = 16; // 登录成功后，是否显示欢迎框，1:显示 0:不显示
	public const int AutoLoginHide = 32; // 自动登录过程中，是否显示菊花，1:不显示 0:显示
	public const int OnFailedAutoLogin = 64; // 自动登录失败时，是否弹出登录框，1:不弹出 0:弹出
	public const int AssertPicture = 128; // 显示底图还是显示静态图0：显示底图1：显示静态图

	private const string pkgName = "com.ty.fishing.android.allv3.invoke.MethodInvokerQiHoo";
	/// <summary>
	/// Each full name is used both as the asyncHook key in registerAsyncMethod and as the
	/// invokeAsync target in the matching do* method, so both uses must stay identical.
	/// </summary>
	private const string DoSdkLogin = pkgName + ".doSdkLogin";
	private const string DoSdkSwitch = pkgName + ".doSdkSwitch";
	private const string DoSdkPay = pkgName + ".doSdkPay";
	private const string DoSdkQuit = pkgName + ".doSdkQuit";
    public static string Qihoo_PayToken;

    protected AndroidPluginSdk androidPluginSdk;

	/// <summary>
	/// Each field holds one pending callback: the matching do* method overwrites it and the hook
	/// registered in registerAsyncMethod reads it.
	/// </summary>
	protected System.Action<QiHooExitStates ,string> actionDoSdkQuit;
	protected System.Action<int, string> actionDoSdkLogin;
	protected System.Action<int, string> actionDoSdkSwitch;
	protected System.Action<int, string> actionDoSdkPay;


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
	/// Log helper that prefixes each message with the class name and the given method label.
	/// </summary>
	private void l(string m, string msg) {
		Debug.Log("AndroidPaymentQiHooPlugin." + m + " - " + msg);
	}

    public void initialize(AndroidPluginSdk pluginSdk)
    {
		try
		{
			androidPluginSdk = pluginSdk;

			// If a registration throws part-way, the catch below logs it without rethrowing, and
			// hooks after the failing one stay unregistered.
			registerAsyncMethod();

		}catch(System.Exception ex)
		{
			l("initialize -ex ", ex.Message);
		}
    }

    private void registerAsyncMethod()
    {
		//退出或者注销Sdk回调
        androidPluginSdk.asyncHook(DoSdkQuit, (state, message) =>
		                           {
			l("Callback-->com.ty.fishing.android.allv3.invoke.MethodInvokerQiHoo.doSdkQuit", "state=" +state+",message" + message);
			if(actionDoSdkQuit != null)
				{
					// The raw int is cast straight to QiHooExitStates with no check, so a value
					// with no named member still arrives as that enum type.
					actionDoSdkQuit((QiHooExitStates)state,message);
				}
		});

		//登录Sdk回调
		androidPluginSdk.asyncHook(DoSdkLogin, (state, message) =>
		                           {
			l("Callback-->com.ty.fishing.android.allv3.invoke.MethodInvokerQiHoo.doSdkLogin", "state=" + state + ",message" + message);
			if(actionDoSdkLogin != null)
			{
				actionDoSdkLogin(state,message);
			}
		});

		//切换账户Sdk回调
		androidPluginSdk.asyncHook(DoSdkSwitch, (state, message) =>
		{
			l("Callback-->com.ty.fishing.android.allv3.invoke.MethodInvokerQiHoo.doSdkSwitch", "state=" + state + ",message" + message);
			if(actionDoSdkSwitch != null)
			{
				actionDoSdkSwitch(state,message);
			}
		});


		//支付Sdk回调
		androidPluginSdk.asyncHook(DoSdkPay, (state, message) =>
		                           {
			l("Callback-->com.ty.fishing.android.allv3.invoke.MethodInvokerQiHoo.doSdkPay", "state=" +state+ ",message" + message);
			if(actionDoSdkPay != null)
			{
				actionDoSdkPay(state,message);
			}
		});
        
		l("initialize  ", "- AndroidPaymentQihoo initialized!");
	}

    /// <summary>
    /// 退出/注销360SDK,返回值 -1 && 0 不关心，1则为切换账号
    /// </summary>
    public void doSdkQuit(System.Action<QiHooExitStates,string> callback)
    {
		try
		{
			// The callback is stored before invoking, so a reply that arrives right after
			// invokeAsync already finds it.
			actionDoSdkQuit = callback;
				androidPluginSdk.invokeAsync(DoSdkQuit,"[]");
		}catch(System.Exception ex)
		{
			l(DoSdkQuit, ex.Message);
		}
    }
    /// <summary>
    /// 登录360平台
    /// </summary>
    public void doSdkLogin(int showOptions, System.Action<int, string> callback)
    {
		try{
			actionDoSdkLogin = callback;
				
			JSONObject data = new JSONObject();
				// showOptions is sent unchanged, so combined flags such as 19 travel as a single
				// number.
				data.Add(JSONObject.MakeValue(showOptions));
				
				androidPluginSdk.invokeAsync(DoSdkLogin, data.ToString());
				
		}
		catch(System.Exception ex)
		{
			l(DoSdkLogin, ex.Message);
		}
    }
    /// <summary>
    /// 切换账户
    /// </summary>
    /// <param name="showOptions"></param>
    public void doSdkSwitch(int showOptions, System.Action<int, string> callback)
    {

		try{
			actionDoSdkSwitch = callback;

			JSONObject data = new JSONObject();
			data.Add(JSONObject.MakeValue(showOptions));

			androidPluginSdk.invokeAsync(DoSdkSwitch, data.ToString());

		}
		catch(System.Exception ex)
		{
			l(DoSdkSwitch, ex.Message);
		}
        
    }
    /// <summary>
    /// 进行360支付操作
    /// </summary>
    /// <param name="accessToken">用户认证令牌</param>
    /// <param name="index">计费点索引</param>
    /// <param name="callback">回调函数</param>
    public void doSdkPay(string accessToken, int index, System.Action<int, string> callback)
    {
		try{
			actionDoSdkPay = callback;
				
			JSONObject data = new JSONObject();
				// Arguments are added in order, token first and index second; swapping the Add
				// calls swaps what each position holds.
				data.Add(JSONObject.MakeString(accessToken));
				data.Add(JSONObject.MakeValue(index));
				
				androidPluginSdk.invokeAsync(DoSdkPay, data.ToString());
				
		}
		catch(System.Exception ex)
		{
			l(DoSdkPay, ex.Message);
		}
    }
}
