/*
 * Home-screen button whose click hides the Home panel and opens the Definition panel 0.5 s later;
 * Show and Hide tween its position and scale and switch its collider on or off.
 */
using DG.Tweening;
using UnityEngine;

using System.Collections;

public class Button_Definition : Button_Home
{
    private Transform mTran;
    protected override void Start()
    {
        // The collider is switched off before base.Start runs, so the button takes no clicks until
        // Show enables it.
        GetComponent<BoxCollider>().enabled = false;
        base.Start();
        mTran = transform;
    }
    protected override void OnClickCallBack(GameObject go)
    {
        base.OnClickCallBack(go);
        StartCoroutine("waitAnimation");
    }

    IEnumerator waitAnimation()
    {
        UIManager.Instance.HidePanel(UIManager.PanelType.Home);
        yield return new WaitForSeconds(0.5f);
        UIManager.Instance.AddPanel(UIManager.PanelType.Definition);
    }

    protected override void OnHoverCallBack(GameObject go, bool isHover)
    {
        base.OnHoverCallBack(go, isHover);
    }
    public override void Show()
    {
        GetComponent<BoxCollider>().enabled = true;
        mTran.DOLocalMoveY(0, 0.2f).SetEase(Ease.InOutBack);
        mTran.DOScale(Vector3.one, .5f);
    }

    public override void Hide()
    {
        GetComponent<BoxCollider>().enabled = false;
        // Hiding moves it to local Y 140 in 0.2 s while it scales to zero over a full second, so
        // it shrinks more slowly than it moves.
        mTran.DOLocalMoveY(140, 0.2f).SetEase(Ease.InOutBack);
        mTran.DOScale(Vector3.zero, 1);
    }
}
