/*
 * Runs the video player screen's control logic. HandleMessage receives player and device messages
 * and reacts to each one. It keeps the slider and time label in step through the Onclick_360
 * component on mControllers, and it creates or removes shared overlays (loading, network status,
 * reload dialog, file info) built from the _commonPlayer prefabs. Init records the control bar's
 * resting position, which canScaleControler uses to move the bar far away and back. isDataNetShow
 * and showInput decide whether the crosshair follows the bar's visibility or stays on. The
 * end-of-video, error and retry paths reuse the reload dialog and hook its static events to the
 * return and retry methods here.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class Controller360 : PlayerControllerBase
{

    /// <summary>
    /// Prefab set handed to the base helper each time an overlay is created by type.
    /// </summary>
    [SerializeField]
    private commonPlayer[] _commonPlayer;
    /// <summary>
    /// Carries the Onclick_360 component; Start caches it from here and Init looks it up again.
    /// </summary>
    [SerializeField]
    private GameObject mControllers;

    /// <summary>
    /// Root of the visible control bar. ShowControler toggles it active, and canScaleControler
    /// shifts its local y.
    /// </summary>
    public GameObject mroot;

    /// <summary>
    /// Cached in Start. HandleMessage, RefreshProgressBar, OnDestroy and the retry methods all
    /// dereference it.
    /// </summary>
    private Onclick_360 _onclick_360;
    /// <summary>
    /// Set only after a player has been found, so a failed Init can be tried again.
    /// </summary>
    private bool isinit;
    /// <summary>
    /// Local position captured in Init. canScaleControler compares mroot's exact y against this
    /// value or this value plus 100000.
    /// </summary>
    private Vector3 oriPosition;
    /// <summary>
    /// Slider value from the previous RefreshProgressBar call, used to detect that playback
    /// progress has stopped changing.
    /// </summary>
    private float time=0;
    private bool isShowControler =false;
    /// <summary>
    /// Found by name after the 20-second wait in StartTime. Try_Recontent_confirmAct dereferences
    /// it, so it relies on that search having succeeded.
    /// </summary>
    private GameObject TryRecontent;
    /// <summary>
    /// Maps playing time over duration onto the 0..1 slider. It returns early while the bar is
    /// locked (being dragged, or waiting on network status) and while no player is known.
    /// </summary>
    public override void RefreshProgressBar()
    {
        if (_onclick_360.progressBar == null || videoPlayer == null || _onclick_360.mProgressBarValueLock)
            return;

        if (VelbebexData.VideoDuration != 0)
        {
            // Example: PlayingTime 30 over VideoDuration 120 gives 0.25.
            _onclick_360.progressBar.value = (float)VelbebexData.PlayingTime / (float)VelbebexData.VideoDuration;
            
            // Tiny values are raised to 0.0015. At time 0 the bar therefore shows 0.0015 rather
            // than exactly zero.
            if (_onclick_360.progressBar.value < 0.001)
            {
                _onclick_360.progressBar.value = 0.0015f;
            }
        }
        else if (VelbebexData.VideoDuration == -1)
        {
            _onclick_360.progressBar.value = 0;
        }
        
        
        if (VelbebexData.VideoDuration != 0)
        {
            _onclick_360.RefreshTimeField();
        }

        // The comparison is exact float equality. When the duration is 0 the value never changes,
        // so this branch is reached on every refresh.
        if (time == _onclick_360.progressBar.value)//两次的进度条都相同的进度，进度条不动了
        {
            DestroyCommonContrrol(commonPlayerController.NetworkStatus);
        }
        time = _onclick_360.progressBar.value;
    }

    /// <summary>
    /// The returned object is used at once by callers through GetComponent, so each requested type
    /// needs a matching prefab.
    /// </summary>
    public GameObject CreateCommonContrrol(commonPlayerController typeController)
    {
        return CreateCommonContrrolbase(typeController, _commonPlayer);
    }


    // Use this for initialization
    void Start()
    {

        _onclick_360 = mControllers.GetComponent<Onclick_360>();
        base.Start();
        Init();
        // Subscribes to a static event. OnDestroy removes the same delegate so handlers from a
        // destroyed controller do not stay attached.
        restart.OnPlayerBack += _onclick_360._returnevent;
        
    }



    /// <summary>
    /// One-time setup. It takes the VideoPlayerBase from mscreen when none is assigned yet, enables
    /// crosshair handling, measures the slider and records the bar's resting position.
    /// </summary>
    private void Init()
    {
        if (isinit)
            return;
        if (videoPlayer == null)
        {
            videoPlayer = mscreen.GetComponent<VideoPlayerBase>();
        }
        if (videoPlayer == null)
        {
            // Returning here leaves isinit false, so a later call can retry.
            VelbebexDebug.LogError("can not find the player!");
            return;
        }

        // Lets ShowControler drive the crosshair.
        showInput = true;

        mControllers.GetComponent<Onclick_360>().InitProgressBar();
        // If this never runs, oriPosition stays at zero and canScaleControler matches only a bar
        // that is actually at the origin.
        oriPosition = mroot.transform.localPosition;
        isinit = true;
    }


    //重播功能
    public void _restart()
    {
        // Seeks to the start without changing the play or pause state.
        videoPlayer.setTime(0);
    }


    /// <summary>
    /// The crosshair follows the bar's visibility only when no data-network or settings dialog is
    /// flagged and the camera is closed; otherwise it is forced on.
    /// </summary>
    public void ShowControler(bool isshow)
    {
        isShowControler = isshow;
        if (mroot != null)
            mroot.SetActive(isshow);
        if(showInput)
        {
            if (!isDataNetShow&&!SceneManager.instance.IsCameraOpen)
            {
                VelbebexInput.SetCrosshairActive(isshow);
            }
            else
            {
                VelbebexInput.SetCrosshairActive(true);
            }
        }
            
    }

    /// <summary>
    /// Hides the bar by moving it 100000 units up in local y instead of deactivating it, and moves
    /// it back on show. It acts only from the exact opposite position, so repeated calls are
    /// harmless. Example: oriPosition.y 20 becomes 100020, then returns to 20.
    /// </summary>
    public void canScaleControler(bool isshow)
    {
        if (!isshow)
        {
            if (mroot.transform.localPosition.y == oriPosition.y)
            {
                mroot.transform.localPosition = new Vector3(oriPosition.x, oriPosition.y + 100000f, oriPosition.z);
            }
        }
        else
        {
            if (mroot.transform.localPosition.y == oriPosition.y + 100000f)
            {
                mroot.transform.localPosition =oriPosition;
            }
        }
    }
    /// <summary>
    /// Pauses only from the playing state and resumes only from the paused state, toggling
    /// SwitchLigth on each change. The ended state is handled by seeking to 0. Unless the player is
    /// missing, the icon is refreshed afterwards.
    /// </summary>
    public override void OnVideoPause(bool isPause)
    {

        if (videoPlayer == null)
        {
            VelbebexDebug.LogError("video player is null!");
            return;
        }
        if (isPause)
        {
            if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING)
            {
                videoPlayer.pause();
				SwitchLigth (true);
            }

        }
        else
        {
            if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED)
            {
                videoPlayer.play();
				SwitchLigth (false);
            }
            if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_ENDED)
            {
                videoPlayer.setTime(0);
            }
        }
        UpdatePlayAndPauseState(false);

    }



    /// <summary>
    /// Toggles only between playing and paused; ended or other states do nothing. The icon change
    /// arrives later through the MediaPlayerPaused and MediaPlayerPlaying messages.
    /// </summary>
    public void PlayAndPause()
    {
        if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING)
        {
            videoPlayer.pause();
        }
        else if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED)
        {
            videoPlayer.play();
        }
    }

    //更新播放控制器（播放/暂停）icon
    public override void UpdatePlayAndPauseState(bool ispress)
    {
        mControllers.GetComponent<Onclick_360>().UpdatePlayAndPauseState(ispress);
    }

    /// <summary>
    /// The unsubscribe needs _onclick_360, which Start assigns.
    /// </summary>
    void OnDestroy()
    {
        restart.OnPlayerBack -= _onclick_360._returnevent;
        destroy();
    }
    

    /// <summary>
    /// While gaze input is in use, a sensor reading strictly between 40 and 46 counts as activity.
    /// Every frame in that range restarts the auto-hide countdown.
    /// </summary>
    void Update()
    {

        //gaze

        if (GazeManager.Instance.IsGazeUsing)
        {
            float f = GetSensorData.Instance.GetAngleZaixsDown();
            if (f > 40 && f < 46)
            {
                _onclick_360.AddAutoHideTimer();
            }

        }
    }

    public override void ShowToast(string key)
    {
        // The toast is attached under this object's parent at a fixed offset.
        WingToastManager.Instance.Show(key, gameObject.transform.parent.gameObject, new Vector3(1, 50, 500), 1f);
    }


    /// <summary>
    /// Central dispatcher. Within several cases the order of calls matters, noted where it does.
    /// </summary>
    public override void HandleMessage(MsgID id, Bundle bundle)
    {

        switch (id)
        {
            case MsgID.MediaInfoReady:
                // Regroups the buttons according to the media type.
                _onclick_360.InitControllerUI();
                break;
            //发生网速读取错误的回调
            case MsgID.VideoNetSpeed:
                // Freezes the slider so RefreshProgressBar stops writing while the network-status
                // overlay is up. It is released on MediaPlayerPlaying or when a drag ends.
                _onclick_360.mProgressBarValueLock = true;

                CreateCommonContrrol(commonPlayerController.NetworkStatus);
                DestroyCommonContrrol(commonPlayerController.Loading);
                canScaleControler(true);
                break;
            case MsgID.VolumeChanged:
                break;
            case MsgID.MediaPlayerPaused:
                UpdatePlayAndPauseState(false);
                break;
            case MsgID.MediaPlayerPlaying:

                // The lock is set and cleared within this case. The net effect is that the slider
                // is unlocked once playback starts.
                _onclick_360.mProgressBarValueLock = true;
                DestroyCommonContrrol(commonPlayerController.Loading);
                canScaleControler(true);
                _onclick_360.mProgressBarValueLock = false;
                

                DestroyCommonContrrol(commonPlayerController.NetworkStatus);

                UpdatePlayAndPauseState(false);
                break;
            case MsgID.ChangeVideoFormat:
                PlayerConstants.ScreenType type = bundle.GetValue<PlayerConstants.ScreenType>("ScreenType");
                // Unknown screen types are ignored. The screen component is fetched lazily and
                // cached on Onclick_360.
                if (type != PlayerConstants.ScreenType.Unknown)
                {
                    if (_onclick_360.playerVideoScreen == null)
                    {
                        _onclick_360.playerVideoScreen = videoPlayer.gameObject.GetComponent<PlayerVideoScreen>();
                    }
                    if (_onclick_360.playerVideoScreen != null)
                    {
                        _onclick_360.playerVideoScreen.InitScreen(type);
                    }
                    else
                    {
                        VelbebexDebug.LogError("playerVideoScreen is null!!!");
                    }
                }
                
                break;

            case MsgID.MediaPlayerReady:
                DestroyCommonContrrol(commonPlayerController.Loading);
                canScaleControler(true);
                break;
            case MsgID.VideoRefeshTime:
                // The slider and label advance only as often as this message arrives.
                RefreshProgressBar();
                break;
            case MsgID.VideoCacheValue:
                break;
            case MsgID.MediaPlayerEndReached:
                // Clears the status overlays, then opens the reload dialog. Here reloading is
                // allowed and OnReload is wired to tryplay. clearEvent runs on the new dialog
                // before the static handlers are added.
                DestroyCommonContrrol(commonPlayerController.NetworkStatus);
                DestroyCommonContrrol(commonPlayerController.FirstTime);
                reLoadPlayer.isReload = true;
                GameObject reloadGo = CreateCommonContrrol(commonPlayerController.reload);
                reloadGo.GetComponent<reLoadPlayer>().clearEvent();
                reLoadPlayer.OnPlayerBack += _onclick_360._returnevent;
                reLoadPlayer.OnReload += tryplay;

                VelbebexInput.SetCrosshairActive(true);
                UpdatePlayAndPauseState(false);
                _onclick_360.EndReached();
                ShowControler(false);
                // Set again after ShowControler(false), which can switch the crosshair off when no
                // dialog is flagged.
                VelbebexInput.SetCrosshairActive(true);
                canScaleControler(false);
                break;
            case MsgID.PauseIsOn:
                OnVideoPause(true);
                break;

            case MsgID.PlayIsOn:
                OnVideoPause(false);

                break;
            //在非错误状态时近场 清空公共物体 视频开始播放
            case MsgID.PSonserNear:
                // While in the error state, proximity changes neither clear the dialog nor resume
                // playback.
                if (!VelbebexData.erroState)
                {
                    DestroyCommonContrrol(commonPlayerController.reload);
                    OnVideoPause(false);
                }
                break;
            //在非错误状态时远场 暂停
            case MsgID.PSonserFar:
                if (!VelbebexData.erroState)
                {
                    OnVideoPause(true);
                }
                break;
            case MsgID.CameraBack:
                OnVideoPause(false);
                canScaleControler(true);
                break;
            case MsgID.CameraOnClick:
                VelbebexInput.SetCrosshairActive(true);
                OnVideoPause(true);
                canScaleControler(false);
                break;
            //视频加载控制器的消息
            case MsgID.PlayerInitNetNotify:
                showInput = true;
                break;
            //打开系统菜单暂停视频
            case MsgID.BLEMenu:
                VelbebexDebug.Log("BLEMenu open");
                OnVideoPause(true);
                break;

            case MsgID.FilmCodeInfo_Open:
                GameObject FileG= CreateCommonContrrol(commonPlayerController.ShowFileInfo);
                FileG.GetComponent<createInfoMed>().upDateInfo(VelbebexData.filmcode);
                break;
            //缓冲结束
            case MsgID.MedaiPlayerBufferingEnd:
                DestroyCommonContrrol(commonPlayerController.NetworkStatus);
               
                break;
            case MsgID.MediaPlayerParseURL:
                VelbebexInput.SetCrosshairActive(true);

                break;
            case MsgID.MediaPlayerPrepareing:
                break;
            case MsgID.PVR_CODEC_ERROR_NONE:

                // Clears every overlay, then follows the proximity state: far pauses, near plays,
                // and any other value leaves the player alone. The error flag is cleared
                // afterwards.
                DestroyCommonContrrol();

                if (VelbebexData.pSonser == VelbebexData.pSonserType.pSonserFar)
                {
                    videoPlayer.pause();
                }
                else if (VelbebexData.pSonser == VelbebexData.pSonserType.pSonserNear)
                {
                    videoPlayer.play();
                }
                VelbebexData.erroState = false;
                break;
            //当获取读取视频出错时清空公共物体弹出错误类型dialog
            case MsgID.PVR_CODEC_ERROR_MALFORMED:

                DestroyCommonContrrol();
                // Reloading is disabled and no OnReload handler is added, so the dialog only
                // offers going back.
                reLoadPlayer.isReload = false;
                GameObject reloadGo1 = CreateCommonContrrol(commonPlayerController.reload);
                reloadGo1.GetComponent<reLoadPlayer>().clearEvent();
                reLoadPlayer.OnPlayerBack += _onclick_360._returnevent;
                VelbebexInput.SetCrosshairActive(true);
                reloadGo1.GetComponent<reLoadPlayer>().SetContent(Localization.Get("Video_format_not_recognition"));
                canScaleControler(false);
                break;
            //视频卡顿二次尝试加载消息
            case MsgID.PVR_CODEC_ERROR_RECONTENT:
                // Each message starts its own 20-second wait; repeated messages produce
                // overlapping waits.
                TimerTryRecontent();
                break;

            //URL解码失败消息
            case MsgID.PVR_CODEC_ERROR_URL_DECODE:

                DestroyCommonContrrol();
                canScaleControler(false);
                GameObject reloadGo2 = CreateCommonContrrol(commonPlayerController.reload);
                reloadGo2.GetComponent<reLoadPlayer>().clearEvent();
                reLoadPlayer.OnPlayerBack += _onclick_360._returnevent;
                // Unlike the end-of-video dialog, a retry here resets the native player through
                // url_fun.
                reLoadPlayer.OnReload += url_fun;
                VelbebexInput.SetCrosshairActive(true);
                reloadGo2.GetComponent<reLoadPlayer>().SetContent(Localization.Get("Video_url_not_failure"));
                break;

            //"WLAN下播放视频
            case MsgID.PVR_CODEC_ERROR_WLAN:
                DestroyCommonContrrol();
                // Keeps the crosshair on while the bar is hidden. confirmAct clears this flag
                // again.
                isDataNetShow = true;
                canScaleControler(false);
                VelbebexInput.SetCrosshairActive(true);
                break;
            default: break;
        }
    }

    //重置视频播放器
    void url_fun()
    {
        // Asks the native side to reset the player, then brings the bar back.
        SDKNative.DeviceAPI.resetVideoPlayer();
        canScaleControler(true);
    }


    //无网提示接口是否继续播放
    void confirmAct(int value)
    {
        // A value of 0 lets playback continue. Any other value asks the native side to refuse; if
        // that call returns false, the reload dialog wired to tryplay is shown. The dialog flag is
        // cleared on every path.
        if (value == 0)
        { 
            SDKNative.DeviceAPI.allowPlay();
            canScaleControler(true);
        }
        else
        {
            bool isC = SDKNative.DeviceAPI.unallowPlay();
            if (!isC)
            {
                reLoadPlayer.isReload = true;
                GameObject reloadGo = CreateCommonContrrol(commonPlayerController.reload);
                reloadGo.GetComponent<reLoadPlayer>().clearEvent();
                reLoadPlayer.OnPlayerBack += _onclick_360._returnevent;
                reLoadPlayer.OnReload += tryplay;
                VelbebexInput.SetCrosshairActive(true);

            }
            else
            {
                canScaleControler(true);
            }

        }
        isDataNetShow = false;
    }

    //再次尝试加载视频
    public void tryplay()
    {
        // Both branches ask the native side to retry. They differ only in the success path, which
        // seeks to 0 when the native side reports the end was reached. On failure the bar stays
        // hidden and the crosshair is kept on.
        if (SDKNative.DeviceAPI.EndReached())
        {
            bool a = SDKNative.DeviceAPI.reTryVideoPlayer();
            if (!a)
            {

                canScaleControler(false);
                isDataNetShow = true;
                VelbebexInput.SetCrosshairActive(true);

            }
            else
            {
                videoPlayer.setTime(0);
                canScaleControler(true);

            }
        }
        else
        {
            bool b = SDKNative.DeviceAPI.reTryVideoPlayer();
            if (!b)
            {

                canScaleControler(false);
                isDataNetShow = true;
                VelbebexInput.SetCrosshairActive(true);

            }
            else
            {
                canScaleControler(true);

            }

        }
    }



    //卡顿视频二次尝试
    public void TimerTryRecontent()
    {
        // Started by name, which is how Unity's string overload of StartCoroutine finds the
        // StartTime method.
        StartCoroutine("StartTime");
    }
    IEnumerator StartTime()
    {
        // After 20 seconds it hides the object named Video_Try_Recontent if that object is active,
        // and flags a dialog so the crosshair stays on. If the object is not found, nothing
        // changes.
        yield return new WaitForSeconds(20);
        TryRecontent=GameObject.Find("Video_Try_Recontent");
        if (TryRecontent != null)
        {
            if (TryRecontent.activeSelf)
            {
                TryRecontent.SetActive(false);
            }
            isDataNetShow = true;
            VelbebexInput.SetCrosshairActive(true);

        }
    }
    void Try_Recontent_confirmAct(int value)
    {
        // A value of 0 re-shows the prompt object and waits another 20 seconds. Any other value
        // leaves the player through the return handler.
        if (value == 0)
        {
            if (!TryRecontent.activeSelf)
            {
                TryRecontent.SetActive(true);
            }
            TimerTryRecontent();

        }
        else
        {
            _onclick_360._returnevent();
        }
        isDataNetShow = false;
    }
}
