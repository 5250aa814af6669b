using UnityEngine;

/// <summary>
/// Helpers on NGUI widgets, used as extension methods.
/// </summary>
public static class WingUIExtensions
{
    /// <summary>
    /// Cuts the label's text to what fits in its width and height. Cut text ends with "..." in place
    /// of its last fitting character, as LabelWrap does, but at once. Text that fits is left as it is.
    /// </summary>
    public static void LabelWarp(this UILabel label)
    {
        string fitted;
        if (label.Wrap(label.text, out fitted, label.height))
        {
            return;
        }
        if (fitted.Length > 0)
        {
            fitted = fitted.Substring(0, fitted.Length - 1);
        }
        label.text = fitted + "...";
    }

    /// <summary>
    /// Destroys every child of the grid.
    /// </summary>
    public static void Clear(this UIGrid grid)
    {
        grid.transform.DestroyChildren();
    }

    /// <summary>
    /// Destroys every child of t. They leave t at once, so it can be filled again in the same
    /// frame.
    /// </summary>
    public static void DestroyChildren(this Transform t)
    {
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            Transform child = t.GetChild(i);
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// The object named id below go, active or not; null when there is none.
    /// </summary>
    public static GameObject GetNGUIComponentByID(this GameObject go, string id)
    {
        foreach (Transform child in go.transform)
        {
            if (child.name == id)
            {
                return child.gameObject;
            }
            GameObject found = child.gameObject.GetNGUIComponentByID(id);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
