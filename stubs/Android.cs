// Stand-in for Unity's Android bridge (AndroidJavaClass/Object): logs each call, returns stand-in objects or defaults.
using System;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        readonly string name;

        public AndroidJavaObject(string className, params object[] args) : this(className) { Log("new", args); }
        internal AndroidJavaObject(string javaName) { name = javaName; }

        void Log(string member, object[] args)
        {
            Console.WriteLine("[Android] " + name + "." + member + "(" + string.Join(", ", args ?? new object[0]) + ")");
        }

        // Runs what the Java side would run: a runnable passed along (runOnUiThread).
        object Answer<T>(string member, object[] args)
        {
            Log(member, args);
            // Runnables run at once on the calling thread, not on Android's UI thread.
            foreach (var a in args ?? new object[0]) (a as AndroidJavaRunnable)?.Invoke();
            return typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(name + "." + member) : (object)default(T);
        }

        public void Call(string methodName, params object[] args) { Answer<object>(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return (T)Answer<T>(methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Answer<object>(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return (T)Answer<T>(methodName, args); }
        public T GetStatic<T>(string fieldName) { return (T)Answer<T>(fieldName, null); }
        /// <summary>
        /// Releases nothing in this stub; in Unity it frees the Java reference.
        /// </summary>
        public void Dispose() { }
        public override string ToString() { return name; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, new object[0]) { }
    }
}
