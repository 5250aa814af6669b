/*
 * Brightness panel: the plus and minus buttons ask DeviceAPI to step brightness up or down, and a
 * click on the progress bar turns the click's horizontal position into a fraction passed to
 * DeviceAPI.SetBrightness. The bar's drawn width comes from VelbebexData.InitPlayerSceneBrightness
 * scaled by maxLength. Start wires the handlers and then InitProgressBar measures the bar's edges
 * and draws the first width, so the edges exist before any bar click can be handled.
 */
using static SDKNative;
using UnityEngine;

public class BrightnessAjustment : MonoBehaviour
{

    private const int                     liangdu_max = 255;

    /// <summary>
    /// Full bar width in UI pixels for a brightness of 1; a brightness of 0.5 gives (int)370.5 =
    /// 370.
    /// </summary>
    private const float                   maxLength = 741;
    private const int                     liangdu_clip = 11;


    [SerializeField]
    private GameObject                    mbtnLiangduIn = null;

    [SerializeField]
    private GameObject                    mbtnLiangduDe = null;


    [SerializeField]
    private UISprite                      mLiangduBar = null;

    [SerializeField]
    private GameObject                    mProgressBar = null; // 进度条对象

    private float                         progressBarStartX;
    private float                         progressBarEndX;

    private int                           currentliang = -1;
    public static float                      BrightnessValue;
    private float                            Currenliang;


    //方法概述:根据外部亮度值修改界面内容
    public void UpdateLiangduValue()
    {
        VelbebexDebug.Log("[dawn] UpdateLiangduValue" + VelbebexData.InitPlayerSceneBrightness);

        mLiangduBar.width = (int)(VelbebexData.InitPlayerSceneBrightness * maxLength);
    }


    //方法概述:开始
    private void Start()
    {
        // Plain assignment replaces any click handler already on these two listeners, unlike the
        // += used for the progress bar.
        UIEventListener.Get(mbtnLiangduIn).onClick = OnClickLiangduIn;
        UIEventListener.Get(mbtnLiangduDe).onClick = OnClickLiangduDe;

        InitProgressBar();
    }


    //方法概述:初始化进度条
    private void InitProgressBar()
    {
        UIEventListener.Get(mProgressBar).onClick += OnProgressBarClick;
        // The edges come from the collider's world-space bounds measured once here, so later
        // clicks are mapped against where the bar was at Start.
        progressBarStartX = mProgressBar.transform.position.x - mProgressBar.GetComponent<Collider>().bounds.size.x / 2;
        progressBarEndX = mProgressBar.transform.position.x + mProgressBar.GetComponent<Collider>().bounds.size.x / 2;
        UpdateLiangduValue();
    }


    //方法概述:进度条点击事件
    private void OnProgressBarClick(GameObject obj)
    {
        // Fraction of the bar left of the click: with edges at x = 0 and x = 2 and a click at x =
        // 0.5 this is 0.25.
        float percentage = (UICamera.lastWorldPosition.x - progressBarStartX) / (progressBarEndX - progressBarStartX);
        VelbebexDebug.Log("[dawn] OnProgressBarClick" + percentage);
        DeviceAPI.SetBrightness(percentage);
    }

    // 升高亮度
    private void OnClickLiangduIn(GameObject go)
    {
        AdjustBrightness(true);
    }


    // 降低亮度
    private void OnClickLiangduDe(GameObject go)
    {
        AdjustBrightness(false);
    }
   public  void AdjustBrightness(bool value)
    {
        VelbebexDebug.Log("[dawn] current brightness is increase"+ value );
        DeviceAPI.AdjustBrightness(value);
    }
}
