// Stand-in for the Unity engine's Java bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaException,
// AndroidJavaRunnable). A Java class name resolves to the C# class of the same full name (the device
// stand-ins in stubs/Device); Call and Call<T> dispatch by method name and argument count, and an unknown
// class or method throws AndroidJavaException as the real bridge does. Not Unity's code.
using System;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        internal object target;
        internal Type type;

        public AndroidJavaObject(string className, params object[] args)
        {
            type = JavaClass(className);
            target = Activator.CreateInstance(type, args);
        }
        internal AndroidJavaObject(object target)
        {
            this.target = target;
            type = target.GetType();
        }
        protected AndroidJavaObject() { }

        internal static Type JavaClass(string className)
        {
            Type t = typeof(AndroidJavaObject).Assembly.GetType(className.Replace('$', '+'));
            if (t == null) throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
            return t;
        }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Convert<T>(Invoke(methodName, args)); }
        public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Convert<T>(Invoke(methodName, args)); }
        public T Get<T>(string fieldName) { return Convert<T>(Field(fieldName)); }
        public T GetStatic<T>(string fieldName) { return Convert<T>(Field(fieldName)); }
        public void Dispose() { }

        object Invoke(string methodName, object[] args)
        {
            if (args == null) args = new object[0];
            MethodInfo found = null;
            foreach (MethodInfo m in type.GetMethods(Members))
            {
                if (m.Name != methodName || m.GetParameters().Length != args.Length) continue;
                if (found == null || Fits(m, args)) found = m;
            }
            if (found == null)
                throw new AndroidJavaException("java.lang.NoSuchMethodError: no method with name='" + methodName + "' in class " + type.FullName);
            ParameterInfo[] ps = found.GetParameters();
            object[] actual = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
                actual[i] = args[i] == null || ps[i].ParameterType.IsInstanceOfType(args[i]) ? args[i]
                    : System.Convert.ChangeType(args[i], ps[i].ParameterType);
            try { return found.Invoke(found.IsStatic ? null : target, actual); }
            catch (TargetInvocationException e) { throw new AndroidJavaException(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
        }

        static bool Fits(MethodInfo m, object[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            for (int i = 0; i < args.Length; i++)
                if (args[i] != null && !ps[i].ParameterType.IsInstanceOfType(args[i])) return false;
            return true;
        }

        object Field(string name)
        {
            FieldInfo f = type.GetField(name, Members);
            if (f != null) return f.GetValue(f.IsStatic ? null : target);
            PropertyInfo p = type.GetProperty(name, Members);
            if (p != null) return p.GetValue(p.GetGetMethod().IsStatic ? null : target);
            throw new AndroidJavaException("java.lang.NoSuchFieldError: no field with name='" + name + "' in class " + type.FullName);
        }

        static T Convert<T>(object value)
        {
            if (value == null) return default(T);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)(value as AndroidJavaObject ?? new AndroidJavaObject(value));
            if (value is T) return (T)value;
            return (T)System.Convert.ChangeType(value, typeof(T));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            type = JavaClass(className);
        }
    }
}
