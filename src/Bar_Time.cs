/*
 * Turns pointer hover and clicks on a progress bar into seek feedback. While the pointer hovers,
 * each frame places a time tooltip at the hit point and asks _PlayertProgressBar for the matching
 * time. A click resizes the filled sprite, seeks to that spot and logs the click to
 * BigDataManager. Update writes temp and OnClickCallBack reads it, so a click uses the position
 * from the latest hovered frame.
 */
using UnityEngine;
using DG.Tweening;

public class Bar_Time : PUI_ButtonBase
{
    private Transform mTran;
    public Transform curTimeLabel;
    public Transform totalTimeLabe;
    public Transform curTimerbar;
    public Transform loadingTips;
    UILabel timeTip;
    public PlayertProgressBar _PlayertProgressBar;

    private bool isHover = false;

    private UISprite curTimeBarSpr;
    
    #region OVERRIDE
    /// <summary>
    /// Local-space hit point from the latest hovered frame; it stays Vector3.zero until a hover
    /// frame runs, so a click before that sets width 0 and seeks at x 0.
    /// </summary>
    Vector3 temp;
    protected override void Start()
    {
        mTran = transform;
        timeTip = loadingTips.GetComponentInChildren<UILabel>();
        // The tooltip starts hidden at zero scale and zero alpha, because hover toggles scale
        // instantly and fades alpha separately.
        loadingTips.localScale = Vector3.zero;
        loadingTips.GetComponent<UIWidget>().alpha = 0.0f;
        curTimeBarSpr = curTimerbar.GetComponent<UISprite>();
    }

    void Update()
    {
        if (isHover)
        {
            temp = mTran.InverseTransformPoint(UICamera.lastHit.point);
            loadingTips.localPosition = new Vector3((temp.x - 280), 0, 0);
            timeTip.text = _PlayertProgressBar.computeSeekTime(temp.x); SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = false;
            SDKNative.instance.point.SetActive(true);
        }
    }    

    protected override void OnClickCallBack(GameObject go)
    {
        // The local x doubles as the fill width, so x 150 gives a sprite 150 wide.
        curTimeBarSpr.width = (int)temp.x;
        _PlayertProgressBar.SeekTime(temp.x);


        // Movies from the local provider report mid "0" instead of their Mid.
        SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceProgressbar", new string[] {"mid", (SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL ? "0" : SingletonForInstance<MovieData>.Instance.PlayModel.Mid), "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title });

    }
    protected override void OnHoverCallBack(GameObject go, bool isHover)
    {
        this.isHover = isHover;
        if (isHover)
        {
                 loadingTips.localScale = Vector3.one;
            SDKNative.instance.isProgressBar = true;
            if (_PlayertProgressBar.totalTime_float > 0.0)
                DOTween.To(
                 () => loadingTips.GetComponent<UIWidget>().alpha,
                 x => loadingTips.GetComponent<UIWidget>().alpha = x,
           1.0f, 0.3f);
       
        }
        else
        {
            // Only lark2 restores the dot and hides the point on hover exit, while Update hides
            // them on every hovered frame whatever the HMD.
            if (VelbebexData.HMD == BaseAPI.hmdType.lark2) {
                SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = true;

                SDKNative.instance.point.SetActive(false);
            }
            loadingTips.localScale = Vector3.zero;
            SDKNative.instance.isProgressBar = false;
            if (_PlayertProgressBar.totalTime_float > 0.0)
                DOTween.To(
                 () => loadingTips.GetComponent<UIWidget>().alpha,
                 x => loadingTips.GetComponent<UIWidget>().alpha = x,
           0.0f, 0.3f);
        }
    }
    #endregion

}
