/*
 * Static helpers that set one local position axis of a Transform, parent a GameObject with given
 * local position, rotation and scale, or reset a Transform's local values.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity common util.
/// </summary>
public static class TransformExtendTools
{
    /// <summary>
    /// 设置本地坐标x
    /// </summary>
    public static void SetLocalPositionX(Transform tran, float x)
    {
        // A null Transform is ignored; the other two axes keep their current local values.
        if (tran != null)
        {
            tran.localPosition = new Vector3(x, tran.localPosition.y, tran.localPosition.z);
        }
    }

    /// <summary>
    /// 设置本地坐标y
    /// </summary>
    public static void SetLocalPositionY(Transform tran,float y)
    {
        if (tran != null)
        {
            tran.localPosition = new Vector3(tran.localPosition.x,y, tran.localPosition.z);
        }
    }
    /// <summary>
    /// 设置本地坐标z
    /// </summary>
    public static void SetLocalPositionZ(Transform tran,float z)
    {
        if (tran != null)
        {
            tran.localPosition = new Vector3(tran.localPosition.x, tran.localPosition.y, z);
        }
    }

    /// <summary>
    /// 初始化GameObject数据
    /// </summary>
    public static void InitGameObjectData(this GameObject go, Transform root)
    {
        // Places the object at the parent's origin with no rotation and unit scale.
        InitGameObjectData(go, root, Vector3.zero,Vector3.zero,Vector3.one);
    }

    public static void InitGameObjectData(this GameObject go, Transform root, Vector3 localpos, Vector3 localrotate, Vector3 localscal)
    {
        Transform transform = go.transform;
        // Setting parent keeps the world pose, but the next lines overwrite all local values, so
        // the result depends only on the arguments.
        transform.parent = root;
        transform.localPosition = localpos;
        // localrotate holds Euler angles in degrees.
        transform.localRotation = Quaternion.Euler(localrotate);
        transform.localScale = localscal;
    }

    /// <summary>
    /// 重置本地坐标、旋转和缩放
    /// </summary>
    public static void Reset(this Transform tran)
    {
        tran.localPosition = Vector3.zero;
        tran.localRotation = Quaternion.identity;
        tran.localScale = Vector3.one;
    }
}
