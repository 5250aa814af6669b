// Stand-in for the Unity engine's serialization as Instantiate uses it: the fields Unity would serialize
// (public or [SerializeField], of serializable types) are copied to the clone, and references to objects
// inside the cloned tree point at their clones. Other fields keep their initial values. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    internal static class Serialization
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (Serialized(f)) f.SetValue(to, Copy(f.GetValue(from), f.FieldType, map));
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsNotSerialized || f.IsLiteral) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) return false;
            return Serializable(f.FieldType);
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericType) return false;
            if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
            return t.IsSerializable;
        }

        static object Copy(object value, Type type, Dictionary<Object, Object> map)
        {
            // Unity's serializer has no null for plain serializable classes and creates an
            // instance for them on a clone. Here a null field stays null.
            if (value == null) return null;
            Object unityObject = value as Object;
            if (unityObject != null)
            {
                Object clone;
                return map != null && map.TryGetValue(unityObject, out clone) ? clone : value;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || t.Namespace == "UnityEngine" && t.IsValueType) return value;
            if (t.IsArray)
            {
                Array source = (Array)value;
                Array copy = Array.CreateInstance(t.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++) copy.SetValue(Copy(source.GetValue(i), t.GetElementType(), map), i);
                return copy;
            }
            if (value is IList && t.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) copy.Add(Copy(item, t.GetGenericArguments()[0], map));
                return copy;
            }
            object plain = Activator.CreateInstance(t, true);
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (FieldInfo f in bt.GetFields(Fields))
                    if (Serialized(f)) f.SetValue(plain, Copy(f.GetValue(value), f.FieldType, map));
            return plain;
        }
    }
}
