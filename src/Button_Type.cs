/*
 * Mode button that opens the Format panel after hiding Home and waiting 0.5 s. Its Show and Hide
 * tweens have no delay, so it is the first mode button to move, from the left slot.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Button_Type : Button_Home
{
    private Transform mTran;
    protected override void Start()
    {
        // Kept unclickable until Show enables the collider.
        this.GetComponent<BoxCollider>().enabled = false;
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
        UIManager.Instance.AddPanel(UIManager.PanelType.Format);
    }

    protected override void OnHoverCallBack(GameObject go, bool isHover)
    {
        base.OnHoverCallBack(go, isHover);
    }

    public override void Show()
    {
        this.GetComponent<BoxCollider>().enabled = true;
        mTran.DOLocalMoveY(0, 0.2F).SetEase(Ease.InOutBack);
        mTran.DOScale(Vector3.one, 0.5F);
    }

    public override void Hide()
    {
        this.GetComponent<BoxCollider>().enabled = false;
        // Hiding slides it back up to y = 140 while it scales to zero over 1 s.
        mTran.DOLocalMoveY(140, 0.2F).SetEase(Ease.InOutBack);
        mTran.DOScale(Vector3.zero, 1F);
    }
}
