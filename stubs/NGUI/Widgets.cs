// Stand-in for part of the NGUI 3.x library (widgets, panel, root, localization, helpers), written from how
// this project calls it. It is not NGUI's code: widgets only hold their values; nothing is drawn.
using System.Text;
using UnityEngine;

/// <summary>Something with an alpha: a widget or a panel.</summary>
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public enum Pivot { Center, Right }

    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public int depth;
    public Pivot pivot = Pivot.Center;
    public bool autoResizeBoxCollider;

    public override float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}

public class UISprite : UIWidget
{
    public string spriteName;
    [SerializeField] float mFillAmount = 1f;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

/// <summary>
/// Text is measured with a fixed advance: half the font size for ASCII characters, the full font size
/// for others (CJK); a line is fontSize + spacingY high.
/// </summary>
public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    public int fontSize = 16;
    public int spacingY;
    public FontStyle fontStyle = FontStyle.Normal;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    float Advance(char c)
    {
        return c < 128 ? fontSize * 0.5f : fontSize;
    }

    /// <summary>
    /// Breaks text into lines of the label's width, at most as many lines as fit in height (at least one).
    /// True when all of it fits; finalText is what fits, with a line break at each wrap.
    /// </summary>
    public bool Wrap(string text, out string finalText, int height)
    {
        if (text == null) text = "";
        int lineHeight = Mathf.Max(1, fontSize + spacingY);
        int maxLines = Mathf.Max(1, height / lineHeight);
        StringBuilder sb = new StringBuilder();
        int lines = 1;
        float x = 0f;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\n')
            {
                if (lines == maxLines) { finalText = sb.ToString(); return false; }
                lines++;
                x = 0f;
                sb.Append(c);
                continue;
            }
            float w = Advance(c);
            if (x > 0f && x + w > width)
            {
                if (lines == maxLines) { finalText = sb.ToString(); return false; }
                lines++;
                x = 0f;
                sb.Append('\n');
            }
            x += w;
            sb.Append(c);
        }
        finalText = sb.ToString();
        return true;
    }

    /// <summary>How many leading characters must go for the rest to fit on one line (0 when it all fits).</summary>
    public int CalculateOffsetToFit(string text)
    {
        if (string.IsNullOrEmpty(text)) return 0;
        float total = 0f;
        for (int i = 0; i < text.Length; i++) total += Advance(text[i]);
        int offset = 0;
        while (total > width && offset < text.Length)
        {
            total -= Advance(text[offset]);
            offset++;
        }
        return offset;
    }
}

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    public int sortingOrder;
    /// <summary>Centre (x, y) and size (z, w) of the panel's clipped area.</summary>
    public Vector4 baseClipRegion;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public Vector2 GetViewSize()
    {
        return new Vector2(baseClipRegion.z, baseClipRegion.w);
    }
}

public class UIRoot : MonoBehaviour
{
}

public class UILocalize : MonoBehaviour
{
}

/// <summary>No text table is loaded: Get gives back the key.</summary>
public static class Localization
{
    static string currentLanguage = "English";

    static Localization()
    {
        Engine.Resetting += delegate { currentLanguage = "English"; };
    }

    public static string language
    {
        get { return currentLanguage; }
        set { currentLanguage = value; }
    }

    public static string Get(string key)
    {
        return key;
    }
}

public static class NGUITools
{
    /// <summary>An instance of prefab under parent, at the parent's origin and layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = parent != null
            ? (GameObject)Object.Instantiate(prefab, parent.transform)
            : (GameObject)Object.Instantiate(prefab);
        if (parent != null)
        {
            Transform t = go.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }
}

public static class RealTime
{
    public static float time { get { return Time.realtimeSinceStartup; } }
}
