/*
 * Base for clickable UI buttons: Awake caches the required BoxCollider and links UIEventListener
 * click and hover events to empty virtual callbacks for subclasses.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class PUI_ButtonBase : MonoBehaviour
{
    protected BoxCollider collider;

    /// <summary>
    /// Subclasses that override Awake must call base.Awake, or no listener gets attached.
    /// </summary>
    protected virtual void Awake()
    {
        collider = transform.GetComponent<BoxCollider>();
        AddEventListener();
    }

    protected virtual void Start()
    {

    }

    protected virtual void AddEventListener()
    {
        UIEventListener.Get(gameObject).onClick += OnClickCallBack;
        UIEventListener.Get(gameObject).onHover += OnHoverCallBack;
    }

    protected virtual void OnClickCallBack(GameObject go)
    {

    }

    protected virtual void OnHoverCallBack(GameObject go, bool isHover)
    {

    }
}
