/*
 * Base screen component. Start calls Init, which points currentObject at the object this component
 * is on, and every tween helper then acts on currentObject. The single-axis position helpers read
 * the current local position, replace one coordinate and pass the result to SetPositon, so the
 * other two axes stay where they are. State changes and back handling are virtual hooks whose base
 * bodies do nothing.
 */
using UnityEngine;

public class BScreen : MonoBehaviour {
    public GameObject currentObject;

    public ScreenType screenType;

    public PosStatus posStatus;

    public bool isFirst = true;

    /// <summary>
    /// In Unity, a subclass that declares its own Start is run instead of this one, so Init then
    /// runs only if that subclass calls it.
    /// </summary>
    void Start()
    {
        Init();
    }

    /// <summary>
    /// An override that doesn't call base must set currentObject itself, because every tween helper
    /// below uses it.
    /// </summary>
    public virtual void Init()
    {
        this.currentObject = this.gameObject;
    }

    public virtual void SetState(VelbebexElementState newState)
    {

    }

    public virtual void SetState(VelbebexElementState newState, ScreenType LastScreen)
    {
        if (newState == VelbebexElementState.ACTIVE)
        {

        }
        if (newState == VelbebexElementState.HIDDEN)
        {

        }
    }

    public virtual void OnBack()
    {

    }

    public void SetPositon(float duration, Vector3 positon)
    {
        TweenPosition.Begin(currentObject, duration, positon);
    }

    public void SetPositonX(float duration, float x)
    {
        // If the local position is (1, 2, 3) and x is 5, the tween targets (5, 2, 3).
        Vector3 curPos = currentObject.transform.localPosition;

        Vector3 newPos = new Vector3(x, curPos.y, curPos.z);

        SetPositon(duration, newPos);
    }

    public void SetPositonY(float duration, float y)
    {
        Vector3 curPos = currentObject.transform.localPosition;

        Vector3 newPos = new Vector3(curPos.x, y, curPos.z);

        SetPositon(duration, newPos);
    }

    public void SetPositonZ(float duration, float z)
    {
        Vector3 curPos = currentObject.transform.localPosition;

        Vector3 newPos = new Vector3(curPos.x, curPos.y, z);

        SetPositon(duration, newPos);
    }

    public void SetAlpha(float duration, float alpha)
    {
        TweenAlpha.Begin(currentObject, duration, alpha);
    }

}
