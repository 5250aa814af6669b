// Stand-in for part of the NGUI 3.x library (UITweener and the position, alpha, rotation, scale and colour
// tweens), written from how this project calls it. It is not NGUI's code: a tween plays once, linearly,
// with Time.deltaTime, then disables itself and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    /// <summary>The tween whose onFinished is running.</summary>
    public static UITweener current;

    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float factor;
    int sign = 1;
    bool started;
    float startTime;

    static UITweener()
    {
        Engine.Resetting += delegate { current = null; };
    }

    /// <summary>Applies the value at this point of the tween (0 = from, 1 = to).</summary>
    protected abstract void OnUpdate(float factor);

    /// <summary>The tween of type T on go (added when missing), restarted from its beginning.</summary>
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>();
        if (tween == null) tween = go.AddComponent<T>();
        tween.started = false;
        tween.factor = 0f;
        tween.sign = 1;
        tween.duration = duration;
        tween.enabled = true;
        return tween;
    }

    // A tween of no length ends at once, without onFinished.
    protected void EndNow()
    {
        if (duration > 0f) return;
        factor = 1f;
        OnUpdate(1f);
        enabled = false;
    }

    /// <summary>Forward while the tween plays towards its end, Reverse while it plays back.</summary>
    public AnimationOrTween.Direction direction { get { return (AnimationOrTween.Direction)sign; } }

    public void PlayForward() { Play(1); }
    public void PlayReverse() { Play(-1); }

    void Play(int dir)
    {
        sign = dir;
        if (!enabled)
        {
            started = false;
            enabled = true;
        }
    }

    void OnDisable()
    {
        started = false;
    }

    void Update()
    {
        if (!started)
        {
            started = true;
            startTime = Time.time + delay;
        }
        if (Time.time < startTime - 0.0001f) return;

        factor += duration > 0f ? sign * Time.deltaTime / duration : sign;
        bool finished = sign > 0 ? factor >= 0.9999f : factor <= 0.0001f;
        if (!finished)
        {
            OnUpdate(factor);
            return;
        }

        factor = sign > 0 ? 1f : 0f;
        OnUpdate(factor);
        enabled = false;
        UITweener before = current;
        current = this;
        EventDelegate.Execute(onFinished);
        current = before;
        // A callback added again by a callback is kept once.
        for (int i = onFinished.Count - 1; i > 0; i--)
            for (int j = 0; j < i; j++)
                if (onFinished[j] != null && onFinished[j].SameAs(onFinished[i]))
                {
                    onFinished.RemoveAt(i);
                    break;
                }
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = from + (to - from) * factor;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.from = tween.value;
        tween.to = pos;
        tween.EndNow();
        return tween;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Quaternion value
    {
        get { return transform.localRotation; }
        set { transform.localRotation = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = Quaternion.Euler(from + (to - from) * factor);
    }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation tween = Begin<TweenRotation>(go, duration);
        tween.from = tween.value.eulerAngles;
        tween.to = rot.eulerAngles;
        tween.EndNow();
        return tween;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = from + (to - from) * factor;
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.from = tween.value;
        tween.to = scale;
        tween.EndNow();
        return tween;
    }
}

/// <summary>Tweens the alpha of the widget or panel on its object (or else the first one below it).</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    float ownAlpha = 1f;

    UIRect Target()
    {
        UIRect rect = GetComponent<UIRect>();
        return rect != null ? rect : GetComponentInChildren<UIRect>();
    }

    public float value
    {
        get { UIRect rect = Target(); return rect != null ? rect.alpha : ownAlpha; }
        set { UIRect rect = Target(); if (rect != null) rect.alpha = value; else ownAlpha = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        tween.from = tween.value;
        tween.to = alpha;
        tween.EndNow();
        return tween;
    }
}

/// <summary>Tweens the colour of the widget on its object.</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;
    Color ownColor = Color.white;

    public Color value
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : ownColor; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; else ownColor = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = Color.Lerp(from, to, factor);
    }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor tween = Begin<TweenColor>(go, duration);
        tween.from = tween.value;
        tween.to = color;
        tween.EndNow();
        return tween;
    }
}
