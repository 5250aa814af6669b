// Stand-in for the Unity engine's Java bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaException,
// AndroidJavaRunnable). A Java class name resolves to the C# class of the same full name (the device
// stand-ins in stubs/Device); Call and Call<T> dispatch by method name and argument count, preferring the
// method whose argument and return types fit (as a Java signature does), and an unknown class or method
// throws AndroidJavaException as the real bridge does. Not Unity's code.
using System;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    /// <summary>
    /// Names the Java method a stand-in method answers when its C# name can't be the Java name: the
    /// form of a Java method that another version of the app asks with another return type (C# has
    /// no overloads on the return type). The C# name starts with the Java name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavaMethod : Attribute
    {
        public readonly string name;
        public JavaMethod(string name) { this.name = name; }
    }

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

        public void Call(string methodName, params object[] args) { Invoke(methodName, args, null); }
        public T Call<T>(string methodName, params object[] args) { return Convert<T>(Invoke(methodName, args, typeof(T))); }
        public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args, null); }
        public T CallStatic<T>(string methodName, params object[] args) { return Convert<T>(Invoke(methodName, args, typeof(T))); }
        public T Get<T>(string fieldName) { return Convert<T>(Field(fieldName)); }
        public T GetStatic<T>(string fieldName) { return Convert<T>(Field(fieldName)); }
        public void Dispose() { }

        object Invoke(string methodName, object[] args, Type returns)
        {
            if (args == null) args = new object[0];
            MethodInfo found = null;
            int best = 0;
            foreach (MethodInfo m in type.GetMethods(Members))
            {
                if (!m.Name.StartsWith(methodName, StringComparison.Ordinal) || m.GetParameters().Length != args.Length) continue;
                if (m.Name != methodName && (!m.IsDefined(typeof(JavaMethod)) || m.GetCustomAttribute<JavaMethod>().name != methodName)) continue;
                int score = (Fits(m, args) ? 2 : 0) + (returns == null || returns.IsAssignableFrom(m.ReturnType) ? 1 : 0);
                if (found == null || score >= best) { found = m; best = score; }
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
