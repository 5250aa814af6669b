// Stand-in for part of the NGUI 3.x library (EventDelegate, UIEventListener, UICamera), written from how
// this project calls it. It is not NGUI's code: UICamera casts no rays; a test or a script raises events
// with UICamera.Notify, which sends the message to the scripts on the object as NGUI does.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A call kept in a list (onClick, onChange, onFinished). A call to a script's method also keeps the
/// script and the method name, which Instantiate copies (and points at the clone); the delegate is not.
/// </summary>
[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    [NonSerialized] Callback callback;

    public EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        callback = call;
        if (call != null && call.Target is MonoBehaviour)
        {
            target = (MonoBehaviour)call.Target;
            methodName = call.Method.Name;
        }
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    /// <summary>Calls it; false when there is nothing (left) to call.</summary>
    public bool Execute()
    {
        if (!ReferenceEquals(target, null) && target == null) return false;
        if (callback == null && target != null && !string.IsNullOrEmpty(methodName))
        {
            MethodInfo m = FindMethod(target.GetType(), methodName);
            if (m == null)
            {
                Debug.LogError("EventDelegate: " + target.GetType() + " has no method " + methodName + "()");
                return false;
            }
            callback = (Callback)Delegate.CreateDelegate(typeof(Callback), target, m);
        }
        if (callback == null) return false;
        callback();
        return true;
    }

    static MethodInfo FindMethod(Type type, string name)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = type; t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
            if (m != null && m.ReturnType == typeof(void)) return m;
        }
        return null;
    }

    /// <summary>Same receiver and same method.</summary>
    internal bool SameAs(EventDelegate other)
    {
        if (other == null) return false;
        object a = callback != null ? callback.Target : target;
        object b = other.callback != null ? other.callback.Target : other.target;
        string ma = callback != null ? callback.Method.Name : methodName;
        string mb = other.callback != null ? other.callback.Method.Name : other.methodName;
        return ReferenceEquals(a, b) && ma == mb && (a != null || ReferenceEquals(callback, other.callback));
    }

    /// <summary>Calls each in turn; the list may change while it runs.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            if (del == null) continue;
            try { del.Execute(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}

/// <summary>Turns the messages that UICamera sends to an object into delegate calls.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public VoidDelegate onDoubleClick;
    public BoolDelegate onHover;
    public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    // An object whose collider is off is not hit by the camera's ray, so it gets no events.
    bool Reachable()
    {
        Collider c = GetComponent<Collider>();
        return c == null || c.enabled;
    }

    void OnClick() { if (onClick != null && Reachable()) onClick(gameObject); }
    void OnDoubleClick() { if (onDoubleClick != null && Reachable()) onDoubleClick(gameObject); }
    void OnHover(bool isOver) { if (onHover != null && Reachable()) onHover(gameObject, isOver); }
    void OnPress(bool isPressed) { if (onPress != null && Reachable()) onPress(gameObject, isPressed); }
}

/// <summary>The event camera. Its static fields say what was last hit; Notify delivers an event.</summary>
public class UICamera : MonoBehaviour
{
    public static Vector3 lastWorldPosition;
    public static RaycastHit lastHit;
    public static GameObject hoveredObject;
    // The project's own additions to UICamera (the headset controller and whether its ray hits a collider).
    public static GameObject lark2;
    public static bool lark2OnColling;

    public LayerMask eventReceiverMask = -1;

    static UICamera()
    {
        Engine.Resetting += delegate
        {
            lastWorldPosition = Vector3.zero;
            lastHit = new RaycastHit();
            hoveredObject = null;
            lark2 = null;
            lark2OnColling = false;
        };
    }

    /// <summary>Sends the message to every script on an active object, as NGUI does for its events.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy)
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
