using DG.Tweening;
using UnityEngine;

/// <summary>
/// DOTween moves on GameObjects: a hovered item comes forward (local z -50) and goes back (z 0).
/// </summary>
public static class AnimationManager
{
    /// <summary>
    /// Tweens go's local z to z over t seconds.
    /// </summary>
    public static Tweener DOLocalMoveZ(this GameObject go, float z, float t)
    {
        return go.transform.DOLocalMoveZ(z, t);
    }
}
