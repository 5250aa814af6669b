/*
 * Mode button that locks the video view to the head. A click hides the crosshair, calls
 * setHamingBirdShow(false), starts waitAnimation and logs the click. On lark2, waitAnimation shows
 * an angle prompt and opens the Lock panel; on other headsets it runs a countdown in showText and
 * then hides the current panel. viewlock parents the video root under the head object and sets
 * VelbebexData.LockingState. viewunlock fades the camera, detaches the root back to the world
 * origin and clears the flag.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Button_Lock : Button_Home
{
    public UILabel showText;
    private Transform mTran;
    private GameObject VelbebexVRhead;
    private GameObject PlayerVideo;
    
    protected override void Start()
    {
        this.GetComponent<BoxCollider>().enabled = false;
        base.Start();
        mTran = transform;
    }

    protected override void OnClickCallBack(GameObject go)
    {
        base.OnClickCallBack(go);
        VelbebexInput.SetCrosshairActive(false);
        SDKNative.instance.setHamingBirdShow(false);
        StartCoroutine("waitAnimation");
        SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceLock", "mid", SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL ? "0" : SingletonForInstance<MovieData>.Instance.PlayModel.Mid,
            "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title);
    }


    protected override void OnHoverCallBack(GameObject go, bool isHover)
    {
        base.OnHoverCallBack(go, isHover);
    }

    public override void Show()
    {
        if (transform.FindChild("icon").GetComponent<UISprite>().color == Color.white)
        {
            this.GetComponent<BoxCollider>().enabled = true;
        }
        mTran.DOLocalMoveY(0, 0.2F).SetDelay(0.2F).SetEase(Ease.InOutBack);
        mTran.DOScale(Vector3.one, 0.5F);
    }

    public override void Hide()
    {
        this.GetComponent<BoxCollider>().enabled = false;
        mTran.DOLocalMoveY(140, 0.2F).SetDelay(0.2F).SetEase(Ease.InOutBack);
        mTran.DOScale(Vector3.zero, 1F);

    }
    IEnumerator waitAnimation()
    {
        

        if (VelbebexData.HMD != BaseAPI.hmdType.lark2)
        {
            UIManager.Instance.HidePanel(UIManager.PanelType.Home);
            // Countdown trace: "5s" is shown and the Lock panel opens after 0.5 s. Each second the
            // loop then shows 4s, 3s, 2s and 1s, stopping when currentTime reaches 1. One second
            // later the panel named by UIManager.panelType is hidden, about 5.5 s after the click.
            showText.text = "5s";
            yield return new WaitForSeconds(0.5f);
            UIManager.Instance.AddPanel(UIManager.PanelType.Lock);
            viewlock();
            int currentTime = 5;

            while (currentTime > 1)
            {
                yield return new WaitForSeconds(1f);
                currentTime--;
                showText.text = currentTime + "s";
            }

            yield return new WaitForSeconds(1f);
            UIManager.Instance.HidePanel(UIManager.Instance.panelType);
        }
        else
        {
            showText.text = "请选择您最舒适的角度，然后按确认键";
            // Here the current panel is hidden instead of Home, and the Lock panel stays open with
            // no timer.
            UIManager.Instance.HidePanel(UIManager.Instance.panelType);
            yield return new WaitForSeconds(0.5f);
            UIManager.Instance.AddPanel(UIManager.PanelType.Lock);
            viewlock();
        }




    }

    public void viewlock()
	{
		PlayerMain.instance.setlock();
        if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
        {
            VelbebexVRhead = SDKNative.instance.lark2pad;
            VelbebexVRhead.SetActive(true);
        }
        else
        {
            // Off lark2 the head object is looked up only once; on lark2, lark2pad is taken again
            // and activated on every call.
            if (VelbebexVRhead == null)
            {
                VelbebexVRhead = SDKNative.instance.head;
            }
        }

        if (PlayerVideo == null)
        {
            // The video root is taken as the parent of the object named UI.
            PlayerVideo = GameObject.Find("UI").transform.parent.gameObject;
        }

        // If either object is missing, nothing is reparented and LockingState is left unchanged.
        if (PlayerVideo == null || VelbebexVRhead == null)
        {
            return;
        }
        PlayerVideo.transform.SetParent(VelbebexVRhead.transform);
        VelbebexData.LockingState = true;
    }
    public void viewunlock()
    {
        CameraFader.Instance.FadeTo(1, 0, 2.0f);

        if (PlayerVideo != null)
        {
            if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
            {
                VelbebexVRhead.SetActive(false);
            }
            PlayerVideo.transform.SetParent(null);
            // SetParent(null) keeps the world pose, so the position is then reset to the origin.
            PlayerVideo.transform.position = Vector3.zero;
        }
        MoreManage.Instance.SelectScence(MoreManage.Instance.currentScene);
        VelbebexData.LockingState = false;
    }

    public void resetView()
    {

        if (PlayerVideo != null)
        {

            // Resets only the local rotation to identity and clears LockingState, without
            // detaching the root from the head.
            PlayerVideo.transform.localRotation = new Quaternion(0f, 0f, 0f, 1f);

        }
        VelbebexData.LockingState = false;
       
    }
}
