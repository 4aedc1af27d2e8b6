// Stand-in for the Android device under Unity's AndroidJavaClass and AndroidJavaObject: no Java runs;
// each call that would reach the device is printed as "java <object>.<method>(<arguments>)".
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected string javaName;

        public AndroidJavaObject(string javaName)
        {
            this.javaName = javaName;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("java " + javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(javaName + "." + fieldName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Call(methodName, args);
        }
    }
}
