/*
 * Mode button that opens the More panel: a click hides Home, waits 0.5 s for the bar to collapse,
 * then adds the More panel. Its Show and Hide carry the longest delay, 0.6 s, so it moves last of
 * the four mode buttons.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Button_More : Button_Home
{
    private Transform mTran;
    protected override void Start()
    {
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
        UIManager.Instance.AddPanel(UIManager.PanelType.More);
    }


    protected override void OnHoverCallBack(GameObject go, bool isHover)
    {
        base.OnHoverCallBack(go, isHover);
    }

    public override void Show()
    {
        // Unlike the episode and lock buttons, no icon-colour check gates the collider here.
        this.GetComponent<BoxCollider>().enabled = true;
        mTran.DOLocalMoveY(0, 0.2F).SetDelay(0.6F).SetEase(Ease.InOutBack);
        mTran.DOScale(Vector3.one, 0.5F);
    }

    public override void Hide()
    {

        this.GetComponent<BoxCollider>().enabled = false;
        mTran.DOLocalMoveY(140, 0.2F).SetDelay(0.6F).SetEase(Ease.InOutBack);
        mTran.DOScale(Vector3.zero, 1F);

    }
}
