// Stand-in for the game's Android activity (UnityPlayer.currentActivity). It runs the channel
// plugins' method invokers: invoke/invokeAsync("<Java class>.<method>", JSON array) call that
// method of the invoker in Java.Classes, and the invoker's answer to a method the game registered
// (registerAsync) goes back as {"method","state","message"} through UnitySendMessage. It also
// tells the build's channel and the device, vibrates, and sends the game's crash reports to the
// host the game registered.
// What the phone was told is kept below for tests and the screen; the clipboard is
// TextEditor.clipboard, the one clipboard of this machine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Android
{
    public class UnityPlayerActivity
    {
        /// <summary>Each invoker call, as "method params".</summary>
        public List<string> Calls = new List<string>();
        public List<string> Toasts = new List<string>();
        public List<string> BugReports = new List<string>();
        public List<string> Vibrations = new List<string>();
        public List<string> OpenedApks = new List<string>();
        public string CrashHost;

        /// <summary>The device and the build's channel, as the APK carries them (tests may set them).</summary>
        public string PhoneModel = "Android stand-in";
        public bool IncludeOnline;
        public string OnlineChannel = "";
        public string TelecomChannel = "";
        public string PhoneNumber = "13800138000";
        public string PacketSig = "3082025f30820148a0030201020204";

        readonly Dictionary<string, string[]> m_Registered = new Dictionary<string, string[]>();

        public string invoke(string method, string parameters)
        {
            Calls.Add(method + " " + parameters);
            int dot = method.LastIndexOf('.');
            object invoker = null;
            MethodInfo m = null;
            if (dot > 0 && Java.Classes.TryGetValue(method.Substring(0, dot), out invoker)) m = invoker.GetType().GetMethod(method.Substring(dot + 1));
            if (m == null)
            {
                Debug.LogError("Java: no method " + method);
                return null;
            }
            Action<int, string> answer = (state, message) => Answer(method, state, message);
            return m.Invoke(invoker, new object[] { new JSONObject(parameters), answer }) as string;
        }

        public void invokeAsync(string method, string parameters) { invoke(method, parameters); }

        public void registerAsync(string method, string unityObject, string unityMethod) { m_Registered[method] = new[] { unityObject, unityMethod }; }

        /// <summary>The methods the invokers offer, as "class.method, ...".</summary>
        public string getMethodSignatureOfMethodInvokerPlugin()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in Java.Classes)
                if (kv.Value is MethodInvoker)
                    foreach (MethodInfo m in kv.Value.GetType().GetMethods())
                        if (m.DeclaringType != typeof(object)) lines.Add(kv.Key + "." + m.Name);
            return string.Join(", ", lines);
        }

        void Answer(string method, int state, string message)
        {
            string[] target;
            if (!m_Registered.TryGetValue(method, out target)) return;
            var json = new JSONObject();
            json.AddField("method", JSONObject.MakeString(method));
            json.AddField("state", JSONObject.MakeValue(state));
            json.AddField("message", JSONObject.MakeString(message));
            UnityPlayer.UnitySendMessage(target[0], target[1], json.ToString());
        }

        public string GetPhoneModel() { return PhoneModel; }
        public bool IsIncludeOnline() { return IncludeOnline; }
        public string OnlineChannelId() { return OnlineChannel; }
        public string GetTelecomChannelId() { return TelecomChannel; }
        public string GetPhoneNumber() { return PhoneNumber; }
        public string GetPacketSig() { return PacketSig; }
        public string getDeviceInfo() { return "model: " + PhoneModel + "\n"; }

        public void registerException(string host) { CrashHost = host; }

        /// <summary>A toast on the phone's screen: kept, and shown on standard output.</summary>
        public void Toast(string text)
        {
            Toasts.Add(text);
            Console.WriteLine("Phone: toast " + text);
        }

        /// <summary>A crash report: kept, shown, and posted to the registered crash host (through the
        /// hosts setting, so to this machine only).</summary>
        public void unityBugAlert(string report)
        {
            BugReports.Add(report);
            Console.WriteLine("Phone: bug report " + report);
            new WWW(CrashHost, Encoding.UTF8.GetBytes(report), new Hashtable { { "Content-Type", "application/json" } });
        }

        public void Vibrate(long milliseconds) { Vibrations.Add("vibrate " + milliseconds); }
        public void VibratePattern(long[] pattern, int repeat) { Vibrations.Add("pattern " + string.Join(",", pattern) + " repeat " + repeat); }
        public void Cancel() { Vibrations.Add("cancel"); }
    }
}
