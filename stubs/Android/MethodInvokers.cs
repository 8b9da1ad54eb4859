// Stand-in for the Java side of the channel SDK plugins: the method invokers
// "com.ty.fishing.android.allv3.invoke.MethodInvoker<X>", whose "<class>.<method>" the game's
// Android*Plugin classes call through the activity. Each method takes the call's JSON array and
// an answer (state, message), which reaches the game if it registered the method. Billing is a
// service this phone lacks: every pay shows the SDK's "支付失败" toast and answers failed (-1).
// The channels' accounts are missing too, so logins answer not logged in, and billing inits never
// report ready. Exit dialogs are confirmed. A test may put its own invoker (a subclass) in Java.Classes.
using System;
using UnityEngine;

namespace Android
{
    public class MethodInvoker
    {
        protected const int Failed = -1;
        protected const string NoBilling = "no billing service on this phone";

        /// <summary>The billing SDK tells the player on the phone, then answers the game.</summary>
        protected static void Unpaid(Action<int, string> answer)
        {
            Java.Activity.Toast("支付失败");
            answer(Failed, NoBilling);
        }
    }

    /// <summary>Toasts, the clipboard and APK installs.</summary>
    public class MethodInvokerCommon : MethodInvoker
    {
        public virtual void showToast(JSONObject args, Action<int, string> answer) { Java.Activity.Toast("未检测到SIM卡，无法支付"); }
        public virtual void showCopiedToast(JSONObject args, Action<int, string> answer) { Java.Activity.Toast("已复制到剪贴板"); }
        public virtual void copy(JSONObject args, Action<int, string> answer) { TextEditor.clipboard = args[0].asString(); }
        public virtual void openAPK(JSONObject args, Action<int, string> answer) { Java.Activity.OpenedApks.Add(args[0].asString()); }
    }

    /// <summary>China Mobile MM billing.</summary>
    public class MethodInvokerMmPayment : MethodInvoker
    {
        public virtual void pay(JSONObject args, Action<int, string> answer) { Unpaid(answer); }
    }

    /// <summary>China Mobile game billing, with its music switch (on, as the phone ships).</summary>
    public class MethodInvokerCmPayment : MethodInvoker
    {
        public virtual void initPay(JSONObject args, Action<int, string> answer) { }
        public virtual void pay(JSONObject args, Action<int, string> answer) { Unpaid(answer); }
        public virtual void isMusicEnabled(JSONObject args, Action<int, string> answer) { answer(0, "music on"); }
    }

    /// <summary>China Unicom billing.</summary>
    public class MethodInvokerUnionPayment : MethodInvoker
    {
        public virtual void pay(JSONObject args, Action<int, string> answer) { Unpaid(answer); }
    }

    /// <summary>China Telecom billing; its game wall (moreGame) is not on this phone.</summary>
    public class MethodInvokerTelecomPayment : MethodInvoker
    {
        public virtual void initPay(JSONObject args, Action<int, string> answer) { }
        public virtual void pay(JSONObject args, Action<int, string> answer) { Unpaid(answer); }
        public virtual void moreGame(JSONObject args, Action<int, string> answer) { }
    }

    /// <summary>360 (QiHoo): login, pay, quit (2 = confirmed).</summary>
    public class MethodInvokerQiHoo : MethodInvoker
    {
        public virtual void doSdkLogin(JSONObject args, Action<int, string> answer) { answer(Failed, "no 360 account on this phone"); }
        public virtual void doSdkPay(JSONObject args, Action<int, string> answer) { Unpaid(answer); }
        public virtual void doSdkQuit(JSONObject args, Action<int, string> answer) { answer(2, "quit"); }
    }

    /// <summary>OPPO: login (1002 = not logged in) and pay.</summary>
    public class MethodInvokerOppoPayment : MethodInvoker
    {
        public virtual void initPay(JSONObject args, Action<int, string> answer) { }
        public virtual void pay(JSONObject args, Action<int, string> answer) { Unpaid(answer); }
        public virtual void SDK_doLogin(JSONObject args, Action<int, string> answer) { answer(1002, "not logged in"); }
    }

    /// <summary>Baidu: its exit dialog is confirmed (0) and the SDK ends the app.</summary>
    public class MethodInvokerBaidu : MethodInvoker
    {
        public virtual void BdExit(JSONObject args, Action<int, string> answer)
        {
            answer(0, "exit");
            Application.Quit();
        }
    }

    /// <summary>Xiaomi billing.</summary>
    public class MethodInvokerMi : MethodInvoker
    {
        public virtual void pay(JSONObject args, Action<int, string> answer) { Unpaid(answer); }
    }
}
