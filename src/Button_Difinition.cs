/*
 * Hover button whose click does nothing; hover falls through to the base handler, and Start only
 * caches the transform.
 */
using UnityEngine;

public class Button_Difinition : PUI_ButtonBase
{
    private Transform mTran;
    public Transform effectTran;
    protected override void Start()
    {
        mTran = transform;
    }

    protected override void OnClickCallBack(GameObject go)
    {
    }

    protected override void OnHoverCallBack(GameObject go, bool isHover)
    {
        base.OnHoverCallBack(go, isHover);
    }


}
