/*
 * Bridges C# to the current Android activity through AndroidJavaObject, both for direct calls and
 * for replies that Java sends back later. PreInit must run first: it captures the activity and
 * creates the callback table and the common plugin. initialize then reads the pay types chosen on
 * the SingleAndroidPluginSdk singleton and builds one online-channel plugin and one carrier
 * plugin, each bound to this component. invoke and invokeAsync pass a method name and a parameter
 * string to Java, while registerAsync stores a C# callback under a method name so that onResponse
 * can route each later JSON reply to it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 打包时,AndroidPluginSdk这个类不要公布.
/// SingleAndroidPluginSdk这个类也不要公布..
/// 此类是android侧call csharp的类,如果按匿名函数可能不需要这个类.
/// 除此之外,需要由c-sharp调用的android API,此类亦为之.
/// </summary>
public class AndroidPluginSdk : MonoBehaviour {
	/// <summary>
	/// Method using java class and object
	/// </summary>
	protected AndroidJavaClass m_jc;
	/// <summary>
	/// The current activity, which every call to Java goes through. When it is null, invoke,
	/// invokeAsync and registerAsync log or return without calling Java.
	/// </summary>
	protected AndroidJavaObject m_jo;
	
	/// <summary>
	/// dictionary is used to remember which method  
	/// 批处理回调
	/// </summary>
	protected Dictionary<string, Action<int, string>> methodDictionary;

	/// <summary>
	/// Built in PreInit regardless of channel, so toast and copy calls work whatever pay types are
	/// chosen later.
	/// </summary>
	protected AndroidCommonPlugin androidCommonPlugin;
	//这三个都是3网用
	protected AndroidPaymentTelecomPlugin androidPaymentTelcomPlugin;
	protected AndroidPaymentMmBillingPlugin mmBillingPlugin; //M9红快用
	protected AndroidPaymentCmBillingPlugin androidPaymentCmBillingPlugin;
	protected AndroidPaymentUnionPlugin androidPaymentUnionPlugin;

	protected AndroidPaymentBaiduPlugin androidPaymentBaiduPlugin;
	protected AndroidPaymentQiHooPlugin androidPaymentQiHooPlugin;
	protected AndroidPaymentMiPlugin androidPaymentMiPlugin;
	protected AndroidPaymentOppoPlugin androidPaymentOppoPlugin;
	
	
	/// <summary>
	/// Like the other plugin properties, this returns null unless initialize built this plugin for
	/// the chosen channel.
	/// </summary>
	public AndroidPaymentOppoPlugin AndroidPaymentOppoPlugin
	{
		get
		{
			if( DebugSwitch.bOn ) Debug.Log( "get android payment union plugin." + androidPaymentOppoPlugin );
			return this.androidPaymentOppoPlugin;
		}
		set
		{
			this.androidPaymentOppoPlugin = value;
		}
	}

	public AndroidPaymentBaiduPlugin AndroidPaymentBaiduPlugin
	{
		get
		{
			if( DebugSwitch.bOn ) Debug.Log( "get android payment union plugin." + androidPaymentBaiduPlugin );
			return this.androidPaymentBaiduPlugin;
		}
		set
		{
			this.androidPaymentBaiduPlugin = value;
		}
	}
	public AndroidPaymentMiPlugin AndroidPaymentMiPlugin
	{
		get
		{
			if( DebugSwitch.bOn ) Debug.Log( "get android payment union plugin." + androidPaymentMiPlugin );
			return this.androidPaymentMiPlugin;
		}
		set
		{
			this.androidPaymentMiPlugin = value;
		}
	}
	public AndroidPaymentUnionPlugin AndroidPaymentUnionPlugin
	{
		get
		{
			if( DebugSwitch.bOn ) Debug.Log( "get android payment union plugin." + androidPaymentUnionPlugin );
			return this.androidPaymentUnionPlugin;
		}
		set
		{
			this.androidPaymentUnionPlugin = value;
		}
	}
	
	public AndroidPaymentCmBillingPlugin AndroidPaymentCmBillingPlugin
	{
		get
		{
			if( DebugSwitch.bOn ) Debug.Log( "get android payment cm plugin." + androidPaymentCmBillingPlugin );
			return this.androidPaymentCmBillingPlugin;
		}
		set
		{
			this.androidPaymentCmBillingPlugin = value;
		}
	}
	
	public AndroidPaymentMmBillingPlugin AndroidPaymentMmBillingPlugin
	{
		get { Debug.Log( "get android payment mmbilling plugin." + mmBillingPlugin ); return this.mmBillingPlugin; }
		set { this.mmBillingPlugin = value; }
	}
	
	public AndroidCommonPlugin AndroidCommonPlugin
	{
		get { return this.androidCommonPlugin; }
		set { this.androidCommonPlugin = value; }
	}
	
	public AndroidPaymentTelecomPlugin AndroidPaymentTelecomPlugin
	{
		get { return this.androidPaymentTelcomPlugin; }
		set	{ this.androidPaymentTelcomPlugin = value; }
	}
	
	public AndroidPaymentQiHooPlugin AndroidPaymentQiHooPlugin 
	{
		get { return this.androidPaymentQiHooPlugin; }
		set { this.androidPaymentQiHooPlugin = value; }
	}
	
	AndroidPaymentUcPlugin androidPaymentUcPlugin;
	public AndroidPaymentUcPlugin AndroidPaymentUcPlugin 
	{
		get { return this.androidPaymentUcPlugin; }
		set { this.androidPaymentUcPlugin = value; }
	}


	private void log(string msg)
	{
		Debug.Log(msg);
	}

	public void PreInit()
	{
		if(BuildManager.IsEditor())
		{
			return;
		}
		//* 预处理
		m_jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");    			// | Get JAVA Class
        // Reads the static currentActivity field of UnityPlayer. A null result is only logged, and
        // setup continues, so the dictionary and common plugin still exist.
        m_jo = m_jc.GetStatic<AndroidJavaObject>("currentActivity"); 				//m_jo 保存当前Activity引用
	    if(null == m_jo)
	    {
			if( DebugSwitch.bOn ) Debug.Log("AndroidPluginSdk can't find the current activity");
		}
		else
		{
			if( DebugSwitch.bOn ) Debug.Log( "AndroidPluginSdk :" );
		}
		
		if( DebugSwitch.bOn ) Debug.LogError("methodDictionary.init");
		methodDictionary = new Dictionary<string, Action<int, string>>();

		androidCommonPlugin = new AndroidCommonPlugin();
		androidCommonPlugin.initialize(this);
	}
	
	public void initialize()
	{
		if(BuildManager.IsEditor())
		{
			return;
		}
	
		//network sdk init.
		PayType_Online eTypeOnline = Singleton<SingleAndroidPluginSdk>.Instance.EPayTypeOnline;
		// Exactly one online plugin is built, chosen by the singleton's EPayTypeOnline. That value
		// must already be set, which InitPayType does before calling here. The nil value and
		// unknown values build nothing.
		switch( eTypeOnline )
		{
		case PayType_Online.qihoo:
		{
			androidPaymentQiHooPlugin = new AndroidPaymentQiHooPlugin();
			androidPaymentQiHooPlugin.initialize(this);
		}
		break;
		case PayType_Online.oppo:
		{
			androidPaymentOppoPlugin = new AndroidPaymentOppoPlugin();
			androidPaymentOppoPlugin.initialize(this);
			androidPaymentOppoPlugin.initPay( (string a, string b) =>
                {

                }
			);
		}
		break;
		case PayType_Online.baidu:
		{
			androidPaymentBaiduPlugin = new AndroidPaymentBaiduPlugin();
			androidPaymentBaiduPlugin.initialize(this);
		}
		break;
		case PayType_Online.mi:
		{
			androidPaymentMiPlugin = new AndroidPaymentMiPlugin();
			androidPaymentMiPlugin.initialize(this);
		}
		break;
		default:
		break;
		}
			
	
		//sdk init.
		PayType_SanWang eTypeSanwang = Singleton<SingleAndroidPluginSdk>.Instance.EPayTypeSanWang;
		// Runs before the carrier switch. Through SwitchTelCom it shows the About and More Games
		// buttons for telecom only, so UI_Main must already exist.
		EtcInit(eTypeSanwang);
		// Exactly one carrier plugin is built. For nil only an error is logged, and no carrier
		// plugin exists afterwards.
		switch( eTypeSanwang )
		{
		case PayType_SanWang.nil:
		{
			Debug.LogError("阁下并没有安装sim卡. 不要逗我了,哦呵呵呵.");
		}
		break;
		case PayType_SanWang.telcom:
		{
			androidPaymentTelcomPlugin = new AndroidPaymentTelecomPlugin();
			androidPaymentTelcomPlugin.initialize(this);
			androidPaymentTelcomPlugin.initPay( (string a, string b) =>
                {

                }
			);
		}
		break;
		case PayType_SanWang.cm:
		{
			androidPaymentCmBillingPlugin = new AndroidPaymentCmBillingPlugin();
			androidPaymentCmBillingPlugin.initialize(this);
			// The CM plugin takes a game name, a company name, a company phone, an empty fourth
			// value and a completion callback, in the same order as CMParam.GetInitParam.
			androidPaymentCmBillingPlugin.initPay(
            "全民钓鱼",//GameName
            "pribebex",//CompanyName
            "400-000-0000",//CompanyPhone
            string.Empty,
            (int a, string b) =>
                {

                }
			
			);
		}
		break;
		case PayType_SanWang.union:
		{
			androidPaymentUnionPlugin = new AndroidPaymentUnionPlugin();
			androidPaymentUnionPlugin.initialize(this);
		}
		break;
		case PayType_SanWang.mm:
		{
			mmBillingPlugin = new AndroidPaymentMmBillingPlugin();
			mmBillingPlugin.initialize(this);
		}
		break;
		default:
		break;
		}
		
		log("\r\n\r\n");
		// Logged at error level, so the signature reported by Java shows even in filtered logs.
		Debug.LogError( this.getMethodSignatureOfMethodInvokerPlugin() );
		Debug.Log("AndroidPluginSdk: initialized");
	}
	
	
	/// <summary>
	/// Invoke the specified method and parameters.
	/// </summary>
	/// <returns>
	/// The invoke.
	/// </returns>
	/// <param name='method'>
	/// Method.
	/// </param>
	/// <param name='parameters'>
	/// Parameters.
	/// </param>
	public string invoke(string method, string parameters)
	{
		// Returns null when there is no activity, and otherwise the string that Java's invoke
		// returns, synchronously.
		string result = null;
		if(BuildManager.IsEditor())
		{
			return result;
		}
		log("AndroidPluginSDK..invoke(" + method + "," + parameters + ")");
		if(null == m_jo)
		{
			Debug.LogError("call is null");
			return null;
		}
		
		//防止java端反序列化产生nullPointerExcepiton.
		if(parameters == null)
		{
			// A null parameter string becomes "[]", so Java parses an empty array instead of
			// failing on null.
			parameters = "[]";
		}
		result = m_jo.Call<string>("invoke", method, parameters);
		return result;
	}
	
	public string getMethodSignatureOfMethodInvokerPlugin()
	{
		// The text "getSignature Faild" is returned only on the editor path. With no activity the
		// result is null.
		string result = "getSignature Faild";
		if(BuildManager.IsEditor())
		{
			return result;
		}
		log("getMethodSignatureOfMethodInvokerPlugin");
		if(null == m_jo)
		{
			return null;
		}
		result = m_jo.Call<string>("getMethodSignatureOfMethodInvokerPlugin");
		return result;
	}
	
	/// <summary>
	/// Invokes the async methodName.
	/// </summary>
	/// <param name='method'>
	/// Method.
	/// </param>
	/// <param name='parameters'>
	/// Parameters.
	/// </param>
	//U3D异步实现.
	public void invokeAsync(string method, string parameters)
	{
		if(BuildManager.IsEditor())
		{
			return;
		}
		Debug.Log("AndroidPluginSDK..invokeAsync(" + method + "," + parameters + ")");
		if(null == m_jo)
		{
			Debug.LogError("on async.call is null");
			return;
		}
		
		//防止java端反序列化产生nullPointerExcepiton .
		if(parameters == null)
		{
			parameters = "[]";
		}
		// Returns nothing. Any result comes back later through onResponse, and only for a method
		// registered with registerAsync.
		m_jo.Call("invokeAsync", method, parameters);
	}
	
	
	
	///register async.
	///将一个C#方法注册成为一个将被java调用的方法.并且绑定成为 将被调用的异步方法的.
	///注册将被调用的异步方法.	
	public void registerAsync(string method, string unityObject, Action<int, string> onReponse)
	{
		if(BuildManager.IsEditor())
		{
			return;
		}

		Debug.Log ("AndroidPluginSdk.asyncHook(async):(method=" + method + ",unityObject=" + this.gameObject.name + ")");
		
		if (null == m_jo)
		{
			return;
		}
		// The callback is stored before Java is told, so the table already holds an entry for any
		// reply to this method.
		methodDictionary[method] = onReponse;
		//调用java端的registerAsync. 异步调用java代码
		m_jo.Call("registerAsync", method, unityObject, "onResponse");
	}
	
	/// <summary>
	/// Raises the response event.
	/// 自动调用了C#自己的代码. 
	/// </summary>
	/// <param name='message'>
	/// Message.
	/// </param>
	public void onResponse(string message)
	{
		//Json unserialized.
		if(BuildManager.IsEditor())
		{
			return;
		}
		try {
			// Expects a JSON object with method, state and message fields. For example, a reply of
			// {"method":"pay","state":0,"message":"ok"} calls the callback registered under "pay"
			// with (0, "ok").
			Json.Value value = new Json.Value(message);
			
			string method = value["method"].asString();
			int state = value["state"].asInt();
			string responseMessage = value["message"].asString();
			Debug.LogError("AndroidPluginSdk.onResponse:[ method:" + method + "state:" + state + "message:" + message);
			
			//asyncComplete.
			//hook method调用了AndroidJNI的进行java端反射.hook method为asyncHook传入的callback.
			Action<int, string> responseAction;
			methodDictionary.TryGetValue(method, out responseAction);
			if (responseAction != null)
			{
				//回调的执行..委托的问题.
				responseAction(state, responseMessage);
			}
			else
			{
				Debug.LogError("回调失败,未发现已注册的方法.↑");
			}
		} catch (Exception e) {
			Debug.Log("onResponse ex -" + e.Message);
		}
	}
	
	/// <summary>
	/// 这个方法能够将一个U3D层的回调函数和java端将要调用的回调函数挂钩起来.
	/// 需要java端将java调用方式注册到一个列表当中.
	/// </summary>
	/// <param name='method'>
	/// Method.
	/// </param>
	/// <param name='callback'>
	/// Callback. 类型为Action<int, string>.
	/// </param>
	public void asyncHook(string method, Action<int, string> callback)
	{
		// Passes this component's own object name, so Java sends the replies back to onResponse on
		// this component.
		registerAsync(method, this.gameObject.name, callback);
	}
	
	
	private void EtcInit(PayType_SanWang eType)
	{
		SwitchTelCom(eType == PayType_SanWang.telcom);
	}
	
	private void SwitchTelCom(bool isTelcom)
	{
		UI_Main.Instance.m_btnAbout.gameObject.SetActive(isTelcom);
		UI_Main.Instance.m_btnMoreGame.gameObject.SetActive(isTelcom);
		
	}
	
	
	
	
	/// <summary>
	/// These four getters call the activity directly, so PreInit must have run on a device before
	/// they are used.
	/// </summary>
	public string GetPhoneModel() 
	{
		return m_jo.Call<string>("GetPhoneModel");
	}

    public bool IsIncludeOnline() 
	{
    	return m_jo.Call<bool>("IsIncludeOnline");
	}

    public string OnlineChannelId() 
	{
    	return m_jo.Call<string>("OnlineChannelId");
	}

    public string GetTelecomChannelId() 
	{
    	return m_jo.Call<string>("GetTelecomChannelId");
	}

	/// <summary>
	/// The phone's number and the signature the APK was signed with, for UpdateVerManager.SetInfor.
	/// </summary>
	public string GetPhoneNumber()
	{
		return m_jo.Call<string>("GetPhoneNumber");
	}

	public string GetPacketSig()
	{
		return m_jo.Call<string>("GetPacketSig");
	}

	
}
