// Stand-in for the Android host activity reached through AndroidJavaClass/AndroidJavaObject: each call on
// currentActivity is printed and kept as "method(args)". It shows no ad and takes no money: pay answers
// unpaid, so nothing comes back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Console.WriteLine("host: " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            return new T();
        }
    }
}
