// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass, the bridge from C# to the phone's
// Java side. A Java class is looked up by name in Android.Java.Classes, where a C# object stands
// in for it (stubs/Android); a call runs that object's member of the same name. The phone's
// static and instance members are both members of that object.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal object m_Java;

        internal AndroidJavaObject(object java) { m_Java = java; }

        public void Call(string methodName, params object[] args) { Run(methodName, args); }

        public T Call<T>(string methodName, params object[] args) { return As<T>(Run(methodName, args)); }

        public void CallStatic(string methodName, params object[] args) { Run(methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { return As<T>(Run(methodName, args)); }

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo f = m_Java.GetType().GetField(fieldName);
            if (f == null) throw new Exception("java.lang.NoSuchFieldError: " + fieldName);
            return As<T>(f.GetValue(m_Java));
        }

        object Run(string methodName, object[] args)
        {
            MethodInfo m = Engine.FindMethod(m_Java.GetType(), methodName, args.Length);
            if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            return m.Invoke(m_Java, args);
        }

        static T As<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject) && value != null) return (T)(object)new AndroidJavaObject(value);
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(Android.Java.Find(className)) { }
    }
}
