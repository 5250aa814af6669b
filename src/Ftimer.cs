using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named one-shot timers on the frame clock: AddEvent runs its action once, time seconds later, and
/// then forgets the name; Reset starts a timer's wait over; Remove drops it. A hidden object made on
/// first use drives them from its Update.
/// </summary>
public class Ftimer : MonoBehaviour
{
    private class TimerEvent
    {
        public float time;
        public float elapsed;
        public Action action;
    }

    private static Dictionary<string, TimerEvent> timers = new Dictionary<string, TimerEvent>();
    private static Ftimer driver;

    public static bool HasTimer(string name)
    {
        return timers.ContainsKey(name);
    }

    /// <summary>
    /// Runs action once after time seconds; a timer of the same name is replaced.
    /// </summary>
    public static void AddEvent(string name, float time, Action action)
    {
        TimerEvent timer = new TimerEvent();
        timer.time = time;
        timer.action = action;
        timers[name] = timer;
        if (driver == null)
        {
            GameObject go = new GameObject("Ftimer");
            go.hideFlags = HideFlags.HideAndDontSave;
            DontDestroyOnLoad(go);
            driver = go.AddComponent<Ftimer>();
        }
    }

    /// <summary>
    /// The timer waits its whole time again from now.
    /// </summary>
    public static void Reset(string name)
    {
        TimerEvent timer;
        if (timers.TryGetValue(name, out timer))
        {
            timer.elapsed = 0f;
        }
    }

    public static void Remove(string name)
    {
        timers.Remove(name);
    }

    void Update()
    {
        List<string> due = new List<string>();
        foreach (KeyValuePair<string, TimerEvent> pair in timers)
        {
            pair.Value.elapsed += Time.deltaTime;
            if (pair.Value.elapsed >= pair.Value.time)
            {
                due.Add(pair.Key);
            }
        }
        foreach (string name in due)
        {
            // An earlier action may have removed it, or reset it by adding it again.
            TimerEvent timer;
            if (!timers.TryGetValue(name, out timer) || timer.elapsed < timer.time)
            {
                continue;
            }
            timers.Remove(name);
            timer.action();
        }
    }

    /// <summary>
    /// The timers go with their driver.
    /// </summary>
    void OnDestroy()
    {
        if (driver == this)
        {
            driver = null;
            timers.Clear();
        }
    }
}
