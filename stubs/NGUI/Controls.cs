// Stand-in for part of the NGUI 3.x library (buttons, toggles, sliders and scroll bars), written from how
// this project calls it. It is not NGUI's code: controls hold their state, react to the OnHover, OnPress
// and OnClick messages, and run their onClick/onChange lists; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Colours its target widget (tweenTarget, by default its own object) by state.</summary>
public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public GameObject tweenTarget;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;

    protected State state = State.Normal;
    protected bool hovered;
    bool initDone;
    Color normalColor = Color.white;

    // Takes the target's colour as the normal colour, the first time it is needed.
    protected virtual void Init()
    {
        if (initDone) return;
        initDone = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        UIWidget w = tweenTarget.GetComponent<UIWidget>();
        if (w != null) normalColor = w.color;
    }

    public Color defaultColor
    {
        get { Init(); return normalColor; }
        set { Init(); normalColor = value; }
    }

    public virtual bool isEnabled
    {
        get { return enabled; }
        set { enabled = value; }
    }

    public virtual void SetState(State newState, bool instant)
    {
        Init();
        if (state == newState) return;
        state = newState;
        UpdateColor(instant);
    }

    /// <summary>Gives the target widget the colour of the current state (always at once here).</summary>
    public void UpdateColor(bool instant)
    {
        Init();
        UIWidget w = tweenTarget != null ? tweenTarget.GetComponent<UIWidget>() : null;
        if (w == null) return;
        if (state == State.Hover) w.color = hover;
        else if (state == State.Pressed) w.color = pressed;
        else if (state == State.Disabled) w.color = disabledColor;
        else w.color = normalColor;
    }

    protected virtual void OnHover(bool isOver)
    {
        hovered = isOver;
        if (isEnabled) SetState(isOver ? State.Hover : State.Normal, false);
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (isEnabled) SetState(isPressed ? State.Pressed : (hovered ? State.Hover : State.Normal), false);
    }
}

/// <summary>A button: also swaps the target sprite by state, and runs onClick when enabled.</summary>
public class UIButton : UIButtonColor
{
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    string normal;
    bool spriteKnown;

    // The target sprite's name is the normal sprite, as the prefab shows it.
    protected override void Init()
    {
        base.Init();
        if (spriteKnown) return;
        spriteKnown = true;
        UISprite s = Sprite();
        if (s != null) normal = s.spriteName;
    }

    UISprite Sprite()
    {
        return tweenTarget != null ? tweenTarget.GetComponent<UISprite>() : null;
    }

    void SetSprite(string name)
    {
        UISprite s = Sprite();
        if (s != null && !string.IsNullOrEmpty(name)) s.spriteName = name;
    }

    public string normalSprite
    {
        get { Init(); return normal; }
        set
        {
            Init();
            UISprite s = Sprite();
            bool showing = s != null && !string.IsNullOrEmpty(normal) && s.spriteName == normal;
            normal = value;
            if (showing || state == State.Normal) SetSprite(value);
        }
    }

    /// <summary>Enabled, and its collider (when it has one) is on. Setting it switches the collider.</summary>
    public override bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
        set
        {
            if (isEnabled == value) return;
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
            else enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    /// <summary>Also shows the sprite of the state, even when the state is unchanged.</summary>
    public override void SetState(State newState, bool instant)
    {
        base.SetState(newState, instant);
        if (newState == State.Normal) SetSprite(normal);
        else if (newState == State.Hover) SetSprite(string.IsNullOrEmpty(hoverSprite) ? normal : hoverSprite);
        else if (newState == State.Pressed) SetSprite(pressedSprite);
        else SetSprite(disabledSprite);
    }

    void OnClick()
    {
        if (isEnabled) EventDelegate.Execute(onClick);
    }
}

/// <summary>An on/off control. Toggles that share a non-zero group act as radio buttons.</summary>
public class UIToggle : MonoBehaviour
{
    public static UIToggle current;
    static List<UIToggle> all = new List<UIToggle>();

    public int group;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool isActive;
    bool started;

    static UIToggle()
    {
        Engine.Resetting += delegate { current = null; all.Clear(); };
    }

    /// <summary>Before Start it only sets startsActive; after it, a change runs onChange.</summary>
    public bool value
    {
        get { return started ? isActive : startsActive; }
        set
        {
            if (!started) startsActive = value;
            else Set(value);
        }
    }

    void OnEnable() { all.Add(this); }
    void OnDisable() { all.Remove(this); }

    void Start()
    {
        if (started) return;
        started = true;
        isActive = !startsActive;
        Set(startsActive);
    }

    void OnClick()
    {
        if (!enabled) return;
        if (group != 0 && value) return;
        value = !value;
    }

    void Set(bool state)
    {
        if (isActive == state) return;
        if (state && group != 0)
            foreach (UIToggle other in all.ToArray())
                if (other != this && other.group == group && other.started && other.isActive) other.Set(false);
        isActive = state;
        UIToggle before = current;
        current = this;
        EventDelegate.Execute(onChange);
        current = before;
    }
}

/// <summary>A value from 0 to 1, in numberOfSteps steps when that is above 1. A change runs onChange.</summary>
public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public UIWidget foregroundWidget;
    public UIWidget backgroundWidget;
    public int numberOfSteps;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] float mValue = 1f;

    static UIProgressBar()
    {
        Engine.Resetting += delegate { current = null; };
    }

    float Stepped(float v)
    {
        if (numberOfSteps > 1) return Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
        return v;
    }

    public float value
    {
        get { return Stepped(mValue); }
        set
        {
            float before = this.value;
            mValue = Mathf.Clamp01(value);
            if (before == this.value) return;
            UIProgressBar previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }

    /// <summary>The alpha of its widgets.</summary>
    public float alpha
    {
        get
        {
            if (foregroundWidget != null) return foregroundWidget.alpha;
            if (backgroundWidget != null) return backgroundWidget.alpha;
            return 1f;
        }
        set
        {
            if (foregroundWidget != null) foregroundWidget.alpha = value;
            if (backgroundWidget != null) backgroundWidget.alpha = value;
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UIProgressBar
{
    [SerializeField] float mSize = 1f;

    public float barSize
    {
        get { return mSize; }
        set { mSize = Mathf.Clamp01(value); }
    }
}
