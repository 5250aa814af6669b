/*
 * Mode button on the home bar that opens the episode list. A click hides the Home panel and waits
 * 0.5 s for the bar to animate away. It then opens the Local panel for local titles, or picks the
 * Art or Episode panel from the media type, and logs the click. Show and Hide slide it with a 0.4
 * s delay, so it moves after the type and lock buttons.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Button_Episode : Button_Home
{
    private Transform mTran;
    protected override void Start()
    {
        // The collider stays off until Show runs, so the button cannot be clicked while it is
        // collapsed.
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
        if (SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL)
        {
            UIManager.Instance.panelType = UIManager.PanelType.Local;
            UIManager.Instance.AddPanel(UIManager.PanelType.Local);
        }
        else
        {
            MediaType tempType = MediaType.PVR_MEDIA_TV;
            if (SingletonForInstance<MovieData>.Instance._Medium != null)
            {
                tempType = SingletonForInstance<MovieData>.Instance._Medium.MediaType;
            }
            else
            {
                // With no medium loaded, the media type comes from the device API instead.
                tempType = (MediaType)SDKNative.DeviceAPI.MediaType();
            }

            // Media types other than art, cartoon and TV open no panel here.
            if (tempType == MediaType.PVR_MEDIA_ART)
            {
                UIManager.Instance.panelType = UIManager.PanelType.Art;
                UIManager.Instance.AddPanel(UIManager.PanelType.Art);
            }
            else if (tempType == MediaType.PVR_MEDIA_CARTOON || tempType == MediaType.PVR_MEDIA_TV)
            {
                UIManager.Instance.panelType = UIManager.PanelType.Episode;
                UIManager.Instance.AddPanel(UIManager.PanelType.Episode);
            }
        }

        SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceVideolist", "mid", SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL ? "0" : SingletonForInstance<MovieData>.Instance.PlayModel.Mid,
            "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title);
    }


    protected override void OnHoverCallBack(GameObject go, bool isHover)
    {
        base.OnHoverCallBack(go, isHover);
    }

    public override void Show()
    {
        // Only a white icon enables the collider; a grey icon marks the button as unavailable and
        // keeps it unclickable across Show calls.
        if (transform.FindChild("icon").GetComponent<UISprite>().color == Color.white)
        {
            this.GetComponent<BoxCollider>().enabled = true;
        }
        mTran.DOLocalMoveY(0, 0.2F).SetDelay(0.4F).SetEase(Ease.InOutBack);
        mTran.DOScale(Vector3.one, 0.5F);
    }

    public override void Hide()
    {

        this.GetComponent<BoxCollider>().enabled = false;
        mTran.DOLocalMoveY(140, 0.3F).SetDelay(0.4F).SetEase(Ease.InOutBack);
        mTran.DOScale(Vector3.zero, 1F);

    }


}
