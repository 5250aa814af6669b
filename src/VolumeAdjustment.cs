/*
 * Volume overlay for the player. It draws a bar whose width follows the static Volume value and
 * shows a plus or minus icon for the direction of the last change. It removes itself 1.5 seconds
 * after the last refresh. Callers set Volume and then call RefreshVolume to redraw and restart the
 * timer; AdjustVolume only passes a step to the device.
 */
using static SDKNative;
using UnityEngine;

public class VolumeAdjustment : MonoBehaviour
{

    [SerializeField]
	private UISprite mVolume;

    private const float volume_max = 100;

    /// <summary>
    /// mVolume.width is this length times Volume, so Volume is read as a 0–1 fraction; 0.5 gives
    /// 616.
    /// </summary>
    private const float maxLength = 1233;//音量条的长度
    public static float Volume;

    private float time_last;

    private string volumeOrigin;

    [SerializeField]
	private GameObject mProgressBar;

	[SerializeField]
	private GameObject Bg;

    //点击音量键音量大小发生变化时候，音量显示sprite
    [SerializeField]
    private GameObject VolumeSprite;
    //点击完音量键停止计算时间
    private float time_span = 1.5f;
    //设置是否开始计时
    private bool timecount = true;

    void Start()
    {
        // The progress bar and icon are switched on only for 360 players inside the player scene.
        if(PlayerMain.playertype == PlayerType.Player360 || PlayerMain.playertype == PlayerType.Player3603D)
        {
            if(SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
            {
                mProgressBar.SetActive(true);
                VolumeSprite.SetActive(true);
            }
        }
        InitProgressBar();

    }

    void Update()
    {
        if (!timecount)
        {
            return;
        }
        // time_last counts seconds since the last refresh. Past 1.5 s, SceneManager is told that
        // the VolumeAjust common prefab is gone, and the overlay's parent object is destroyed.
        time_last+=Time.deltaTime;
        if (time_last > time_span)
        {
            
            SceneManager.instance.DestroyCommon(SceneManager.CommonTypePrefabs.VolumeAjust);
            GameObject.DestroyImmediate(this.gameObject.transform.parent.gameObject);

        }
    }
    /// <summary>
    /// Pending direction override: 1 shows the plus icon, any other value except -1 shows the minus
    /// icon, and SetVolumeSprite sets it back to -1 once used.
    /// </summary>
    private static int ischange = -1;
    private float progressBarStartX;
    private float progressBarEndX;
    /// <summary>
    ///InitProgressBar 
    /// </summary>
    private void InitProgressBar()
    {
        if (mProgressBar.GetComponent<Collider>() == null)
            return;
        // Gives the bar's ends in world x from the collider's width around its centre; without a
        // collider both stay 0.
        progressBarStartX = mProgressBar.transform.position.x - mProgressBar.GetComponent<Collider>().bounds.size.x / 2;
        progressBarEndX = mProgressBar.transform.position.x + mProgressBar.GetComponent<Collider>().bounds.size.x / 2;
    }

    public void RefreshVolume()
    {
        SetVolumeSprite();
        VolumeSprite.SetActive(true);
        time_last = 0f;
        UpdateVolumeValue();
        ClearTime();
    }

    private void SetVolumeSprite()
    {
        UISprite tempSprite = VolumeSprite.GetComponent<UISprite>();

        // While an override is pending, the icon follows the override and the recorded current
        // volume is left unchanged.
        if (ischange != -1)
        {
            if (ischange == 1)
            {
                tempSprite.spriteName = "ic_volume＋_actionbar_360player";
            }
            else
            {
                tempSprite.spriteName = "ic_volume－_actionbar_360player";
            }

            ischange = -1;
            return;
        }

        // Otherwise the icon compares the recorded volume with the new one, and equal values keep
        // the current icon. The new value then becomes the recorded one.
        if (VelbebexData.currentVolume < Volume)
        {

            if (tempSprite.spriteName != "ic_volume＋_actionbar_360player")
            {
                tempSprite.spriteName = "ic_volume＋_actionbar_360player";
            }
        }
        else if (VelbebexData.currentVolume > Volume)
        {
            if (tempSprite.spriteName != "ic_volume－_actionbar_360player")
            {
                tempSprite.spriteName = "ic_volume－_actionbar_360player";
            }
        }

        VelbebexData.currentVolume = Volume;
    }

    private void UpdateVolumeValue()
    {
        VelbebexDebug.Log("[jdoe] UpdateVolumeValue1 :" + Volume);
        // At zero the bar is hidden rather than drawn with a width of 0.
        if (Volume == 0)
        {
            mVolume.gameObject.SetActive(false);
        }
        else
        {
            if(!mVolume.gameObject.activeSelf)
            {
                mVolume.gameObject.SetActive(true);
            }
            mVolume.width = (int)(maxLength * Volume);

        }
        VelbebexDebug.Log("[jdoe] UpdateVolumeValue2 :" + mVolume.width);
    }
    private void ClearTime()
    {
        time_last = 0f;
    }

    /// <summary>
    /// adjust system volume
    /// </summary>
    /// <param name="ispositive">Ispositive.</param>
    public static void AdjustVolume(bool ispositive)
    {
        VelbebexDebug.Log("[jdoe]+adjustVolume:" + ispositive);
        DeviceAPI.AdjustVolume(ispositive);

    }

}
