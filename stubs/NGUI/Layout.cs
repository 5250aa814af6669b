// Stand-in for part of the NGUI 3.x library (grid, table, scroll view, centring, text list), written from
// how this project calls it. It is not NGUI's code: layouts set the children's local positions; scroll
// views and centring only hold their state.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its children out in cells, in sibling order, row by row (or column by column).</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Cells in a row (or column) before the next one starts; 0 is no limit.</summary>
    public int maxPerLine;
    /// <summary>When set, inactive children take no cell and are not listed (by default they are).</summary>
    public bool hideInactive;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
        }
        return list;
    }

    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index >= 0 && index < list.Count ? list[index] : null;
    }

    public int GetIndex(Transform trans)
    {
        return GetChildList().IndexOf(trans);
    }

    public void AddChild(Transform trans)
    {
        if (trans == null) return;
        trans.parent = transform;
        Reposition();
    }

    public void Reposition()
    {
        int x = 0, y = 0;
        foreach (Transform t in GetChildList())
        {
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            x++;
            if (maxPerLine > 0 && x >= maxPerLine)
            {
                x = 0;
                y++;
            }
        }
    }
}

/// <summary>
/// Lays its active children out by the size of their widgets: in one row, or in rows of columns
/// children when columns is above 0, each row below the tallest of the one before.
/// </summary>
public class UITable : MonoBehaviour
{
    public int columns;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public void Reposition()
    {
        float x = 0f, y = 0f, rowHeight = 0f;
        int column = 0;
        Transform me = transform;
        for (int i = 0; i < me.childCount; i++)
        {
            Transform t = me.GetChild(i);
            if (!t.gameObject.activeSelf) continue;
            UIWidget w = t.GetComponent<UIWidget>();
            float width = w != null ? w.width : 0f;
            float height = w != null ? w.height : 0f;
            t.localPosition = new Vector3(x, -y, t.localPosition.z);
            x += width;
            rowHeight = Mathf.Max(rowHeight, height);
            column++;
            if (columns > 0 && column >= columns)
            {
                column = 0;
                x = 0f;
                y += rowHeight;
                rowHeight = 0f;
            }
        }
    }
}

/// <summary>Holds its panel and scroll bar; it does not scroll anything here.</summary>
public class UIScrollView : MonoBehaviour
{
    public UIProgressBar verticalScrollBar;
    UIPanel mPanel;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    public void UpdateScrollbars() { }
    public void UpdatePosition() { }
    public void ResetPosition() { }
}

/// <summary>Remembers which child it was last centred on.</summary>
public class UICenterOnChild : MonoBehaviour
{
    GameObject mCenteredObject;

    public GameObject centeredObject { get { return mCenteredObject; } }

    public void CenterOn(Transform target)
    {
        mCenteredObject = target != null ? target.gameObject : null;
    }
}

/// <summary>Paragraphs shown one per line in textLabel.</summary>
public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    List<string> paragraphs = new List<string>();

    public void Add(string text)
    {
        paragraphs.Add(text);
        Show();
    }

    public void Clear()
    {
        paragraphs.Clear();
        Show();
    }

    void Show()
    {
        if (textLabel != null) textLabel.text = string.Join("\n", paragraphs.ToArray());
    }
}
