// Stand-in for the phone's Java class loader: the Java classes the game reaches, by name, each
// a C# object in stubs/Android. Tests may put their own object under a name (say, an invoker
// whose pay answers paid); Reset brings back the phone as it ships, with nothing recorded.
using System;
using System.Collections.Generic;

namespace Android
{
    public static class Java
    {
        public const string Invokers = "com.ty.fishing.android.allv3.invoke.";

        public static Dictionary<string, object> Classes;

        static Java() { Reset(); }

        /// <summary>The game's activity (UnityPlayer.currentActivity): what the phone was told.</summary>
        public static UnityPlayerActivity Activity { get { return ((UnityPlayer)Classes[UnityPlayer.ClassName]).currentActivity; } }

        public static void Reset()
        {
            Classes = new Dictionary<string, object>();
            Classes[UnityPlayer.ClassName] = new UnityPlayer();
            foreach (MethodInvoker invoker in new MethodInvoker[] {
                new MethodInvokerCommon(), new MethodInvokerMmPayment(), new MethodInvokerCmPayment(),
                new MethodInvokerUnionPayment(), new MethodInvokerTelecomPayment(), new MethodInvokerQiHoo(),
                new MethodInvokerOppoPayment(), new MethodInvokerBaidu(), new MethodInvokerMi() })
                Classes[Invokers + invoker.GetType().Name] = invoker;
            UnityEngine.TextEditor.clipboard = "";
        }

        internal static object Find(string className)
        {
            object java;
            if (!Classes.TryGetValue(className, out java)) throw new Exception("java.lang.ClassNotFoundException: " + className);
            return java;
        }
    }
}
