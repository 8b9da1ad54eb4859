/*
 * Keeps the build's chosen carrier and online pay types, and turns game purchase and exit requests
 * into calls on the matching AndroidPluginSdk plugin. Call order matters: initialize adds the
 * AndroidPluginSdk component to PreStart's object and runs PreInit. InitPayType then stores both
 * pay types and runs the component's initialize, which reads them back through the singleton. Pay
 * routes by carrier type and PayWithOnline by online type. Both map each plugin's result to
 * PayRetType and always pass 0 and an empty string as the other callback values. Exit saves game
 * data and then runs the channel's own quit flow or a confirmation dialog.
 */
using UnityEngine;
using System;


public class SingleAndroidPluginSdk : Singleton<SingleAndroidPluginSdk> {
    protected AndroidPluginSdk androidPluginSdk;

    private PayType_Online _ePayTypeOnline;
    private PayType_SanWang _ePayTypeSanWang;

    //  Qihoo
    public static string Qihoo_PayToken = null;


    public AndroidPluginSdk AndriodPluginSdk
    {
        get
        {
            if (DebugSwitch.bOn) Debug.Log("get android plugin sdk:" + androidPluginSdk);
            return androidPluginSdk;
        }
        set { this.androidPluginSdk = value; }
    }

    public PayType_Online EPayTypeOnline
    {
        get { return _ePayTypeOnline; }
        // The private setters mean only InitPayType can change the pay types. It sets them before
        // the plugins are built.
        private set { _ePayTypeOnline = value; }
    }
    public PayType_SanWang EPayTypeSanWang
    {
        get { return _ePayTypeSanWang; }
        private set { _ePayTypeSanWang = value; }
    }
	
	//构建androidPLuginSdk.
    public void initialize()
    {
        // The component lives on PreStart's game object, so its name is the object that Java
        // callbacks are sent to.
        androidPluginSdk = PreStart.Instance.gameObject.AddComponent<AndroidPluginSdk>();
		if( DebugSwitch.bOn ) Debug.Log("GameObject:" + PreStart.Instance.gameObject.name);
        androidPluginSdk.PreInit();
    }
	
	//3网用.
	public void InitPayType(PayType_SanWang eTypeSanWang, PayType_Online eTypeOnline)
	{
		this.EPayTypeSanWang = eTypeSanWang;
		this.EPayTypeOnline = eTypeOnline;
		// Must follow initialize, because it uses the component created there and the plugin setup
		// reads the two values just stored.
		androidPluginSdk.initialize();
	}

    #region 计费操作,
    // ---------- pay ----------
    public void Pay(int payIdx, Action<PayRetType, int, string> CallBack = null)
    {
		// Only the plugin for the stored carrier type is used. Any other value matches no case,
		// and CallBack is never called.
		switch (this.EPayTypeSanWang)
		{
        case PayType_SanWang.nil:
		{
			// With no carrier, input is locked for 0.2 seconds, a toast is shown, and failure is
			// reported at once without contacting Java.
			ViewMask.Instance.LockSecond(0.2f);
			AndriodPluginSdk.AndroidCommonPlugin.showToast();
			if (CallBack != null) CallBack.Invoke(PayRetType.PayRetFail, 0, string.Empty);
		}
		break;
		case PayType_SanWang.mm:
		{
			AndriodPluginSdk.AndroidPaymentMmBillingPlugin.pay(
                payIdx,
                (int state, string message) =>
    	        {
        	    	PayRetType eRet = PayRetType.PayRetFail;
            		// Only state 0 counts as success. Any other state, such as 1 or -1, is
            		// reported as PayRetFail.
            		if (0 == state)
            		{
                		eRet = PayRetType.PayRetSuc;
            		}
            		if (CallBack != null) CallBack.Invoke(eRet, 0, string.Empty);
        		}
			);
		}
		break;
		case PayType_SanWang.cm:
		{
			AndriodPluginSdk.AndroidPaymentCmBillingPlugin.pay
			(
                payIdx,
                string.Empty,
                (retType, message) =>
                {
                	// The CM plugin already returns a PayRetType, so its value is passed through
                	// unchanged.
                	if (CallBack != null) CallBack.Invoke(retType, 0, string.Empty);
            	}
			);
		}
		break;
		case PayType_SanWang.union:
		{
			AndriodPluginSdk.AndroidPaymentUnionPlugin.pay(
                payIdx,
                string.Empty,
                (state, message) =>
                {
                    PayRetType eRet = PayRetType.PayRetFail;
                    if (0 == state)
                    {
                        eRet = PayRetType.PayRetSuc;
                    }
                    if (CallBack != null) CallBack.Invoke(eRet, 0, string.Empty);
                });
		}
		break;
		case PayType_SanWang.telcom:
		{
			AndriodPluginSdk.AndroidPaymentTelecomPlugin.pay(
                payIdx,
                string.Empty,
                (state, message) =>
                {
                    PayRetType eRet = PayRetType.PayRetFail;
                    if (0 == state)
                    {
                        eRet = PayRetType.PayRetSuc;
                    }
                    if (CallBack != null) CallBack.Invoke(eRet, 0, string.Empty);
                });

		}
		break;
		default:
		break;
		}
    }

    public void PayWithOnline(PayItemType_Online eType, Action<PayRetType, int, string> CallBack = null)
    {
        // Selects by the online pay type. For nil and baidu nothing is sent and CallBack is never
        // called.
        switch( this.EPayTypeOnline )
        {
        case PayType_Online.nil:
        break;
        case PayType_Online.qihoo:
        {
            string payToken = SingleAndroidPluginSdk.Qihoo_PayToken;
            // The item type's integer value is used as the item id, and the stored Qihoo token is
            // passed with it.
            AndriodPluginSdk.AndroidPaymentQiHooPlugin.doSdkPay(
                payToken,
                (int)eType,
                (int state, string message) =>
                {
                    PayRetType eRet = PayRetType.PayRetFail;
                    if (0 == state)
                    {
                        eRet = PayRetType.PayRetSuc;
                    }
                    if (CallBack != null) CallBack.Invoke(eRet, 0, string.Empty);

                });
        }
        break;
        case PayType_Online.oppo:
        {
            AndriodPluginSdk.AndroidPaymentOppoPlugin.pay(
                (int)eType,
                string.Empty,
                (state, message) =>
                {
                    PayRetType eRet = PayRetType.PayRetFail;
                    if (0 == state)
                    {
                        eRet = PayRetType.PayRetSuc;
                    }
                    if (CallBack != null) CallBack.Invoke(eRet, 0, string.Empty);
                }
                );
        }
        break;
        case PayType_Online.baidu:
		{
		
		}
        break;
        case PayType_Online.mi:
        {
            AndriodPluginSdk.AndroidPaymentMiPlugin.pay(
                (int)eType,
                (state, message) =>
                {
                    PayRetType eRet = PayRetType.PayRetFail;
                    if (0 == state)
                    {
                        eRet = PayRetType.PayRetSuc;
                    }
                    if (CallBack != null) CallBack.Invoke(eRet, 0, string.Empty);
                }
            );
        }
        break;
        default:
        break;
        }
    }
    #endregion


    public void showCopiedToast()
    {
        androidPluginSdk.AndroidCommonPlugin.showCopiedToast();
    }

    public void copy(string content)
    {
        androidPluginSdk.AndroidCommonPlugin.copy(content);
    }

    private bool IsEditor()
    {
        return false;
    }


    public void Music()
    {
        // Only the CM carrier has a music check. For every other carrier this method does nothing.
        PayType_SanWang eType = this.EPayTypeSanWang;
        switch (eType)
        {
            case PayType_SanWang.cm:
                {
                    // 移动音乐开启调用（需要营业厅开启音乐才执行此方法）     
                    // 该接口适用于客户端用户非主动拨打10086进入音悦台长音乐活动的游戏获取音乐游戏互动活动流量包，
                    // 在进入游戏5秒后自动调起获取并赠送流量包的界面，如果用户没有参与过互动活动即：【全网6000万局游戏增长活动】
                    // 的会进入进入游戏5秒后自动调起互动活动获取流量包的界面，如果用户已经参加过，但是购买的流量包使用完的话用
                    // 户就可以获取免费的流量包。 
                    AndriodPluginSdk.AndroidPaymentCmBillingPlugin.isMusicEnabled((state, s) =>
                        {
                            if (state == CmMusicStates.YES)
                            {

                            }
                        }
                        );
                }
                break;
        }


    }

    // ---------- exit ----------
    public void Exit()
    {
        // This class's IsEditor returns false, so Exit always saves data and takes the channel
        // path below.
        if (IsEditor())
        {
            ExitMessageBox();
            return;
        }
        //退出应用时进行数据保存,确保数据不会丢失.
        PreStart.Instance.SaveData();
        UserInfo.SaveNow();

        //渠道退出游戏处理,天翼有自己的退出接口,其它渠道目前统一弹出退出框.
        switch (EPayTypeOnline)
        {
            // These channels share the game's own confirmation dialog and return without reaching
            // the check at the end.
            case PayType_Online.nil:
            case PayType_Online.oppo:
            case PayType_Online.mi:
                {
                    ExitMessageBox();
                }
                return;
            case PayType_Online.qihoo:
                androidPluginSdk.AndroidPaymentQiHooPlugin.doSdkQuit((state, s) =>
                    {
						Debug.LogError("Qihoo.doSdkQuit:state:" + state.ToString() + "/ msg:" + s);
                        // The app quits only when Qihoo reports Confirm. Any other state leaves
                        // the game running.
                        if (state == QiHooExitStates.Confirm)
                        {
                            GodKill();
                        }
                    });
                break;
            case PayType_Online.baidu:
                // Baidu's exit runs with an empty callback, so nothing here quits the app on this
                // path.
                androidPluginSdk.AndroidPaymentBaiduPlugin.BdExit((a,b) =>
                   {
                     
                   });
                break;
            default:
                break;
        }

        //3网.
        if (PayType_Online.nil == EPayTypeOnline)
        {
            ExitMessageBox();
        }
    }

    private void ExitMessageBox()
    {
        var tinyrCommon = ViewTiny_Common.InstantiateIt();
        tinyrCommon.ActHide = null;
        // The dialog is hidden first, and Application.Quit runs only when the player chooses yes.
        tinyrCommon.ActJudge1 = (p, bYes) =>
        {
            p.Hide();

            if (bYes)
                GodKill();
        };
        // The two strings are keys passed to ContentText and Btn1Text, not the text shown on
        // screen.
        tinyrCommon.ContentText("_GameExit", true);
        tinyrCommon.Btn1Text("_BtnEnd", true);
        tinyrCommon.Show();
    }

    private void GodKill()
    {
        Application.Quit();
    }

    public string GetGiftName_MM_10()
    {
        string appname = string.Empty;
        // The MM carrier and the no-carrier case get the first label, and all other carriers get
        // the second.
        if (EPayTypeSanWang == PayType_SanWang.mm || PayType_SanWang.nil == EPayTypeSanWang)//如果当前是M9或为编辑器,则
        {
            appname = "尊享大礼包";
        }
        else
        {
            appname = "10元大礼包";
        }
        return appname;
    }

}
