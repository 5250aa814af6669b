using System;
using UnityEngine;

/// <summary>
/// Sits on the collider of the category menu. The gaze coming onto the collider opens the menu and
/// leaving it closes the menu: onMenuShowOrClose(true) or (false), which the category lists and the
/// poster screen follow.
/// </summary>
public class MenuColliderCheckView : MonoBehaviour
{
    public static Action<bool> onMenuShowOrClose;

    void OnHover(bool isOver)
    {
        if (onMenuShowOrClose != null)
        {
            onMenuShowOrClose(isOver);
        }
    }
}
