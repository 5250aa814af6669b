/*
 * Drives the 3D player's on-screen controls: hover colliders show or hide the top info bar and
 * control panel, HandleMessage turns player, sensor and error messages into pause and play calls,
 * floating windows and reload prompts, and RefreshProgressBar keeps the bar in step with
 * VelbebexData timing. Start resolves the Onclick_3D component before base.Start and Init, because
 * later handlers reach the progress bar and buttons through _onclick_3D. Floating windows are
 * created through the base helpers and removed selectively by ClearOtherFloatingWindow. Half a
 * second after start a coroutine locks the view, unless a network error has cleared isWlan by
 * then.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Threading;
using UnityEngine.UI;
using static SDKNative;

public class Controller3D : PlayerControllerBase
{
    [SerializeField]
    public GameObject mHoverOnCollider;
    [SerializeField]
    private GameObject mHoverOffCollider;

    [SerializeField]
    private GameObject mTopInfos;

    [SerializeField]
    private GameObject mControllers;

    /// <summary>
    /// Handed to CreateCommonContrrolbase, together with a controller type, whenever a floating
    /// control is created.
    /// </summary>
    [SerializeField]
    private commonPlayer[] _commonPlayer;
    /// <summary>
    /// Set in Start from mControllers; most handlers below use it without a null check, so they
    /// rely on Start having run first.
    /// </summary>
    private Onclick_3D _onclick_3D;
    /// <summary>
    /// Stays false when no video player is found, so a later Init call can retry; once true, Init
    /// returns at once.
    /// </summary>
    private bool isinit = false;
    public bool IsViewLocked = false;

    /// <summary>
    /// Read once in Init from DeviceAPI.GetBrightness.
    /// </summary>
    public float BrightnessValue;

    private bool initClock;

    private object Locker = new object();

    /// <summary>
    /// Cleared by the PVR_CODEC_ERROR_WLAN message; if that happens before _InitClock resumes, the
    /// automatic view lock is skipped.
    /// </summary>
    private bool isWlan = true;//当前是网络视频
    public override void RefreshProgressBar()
    {
        // Returns while mProgressBarValueLock is held, so player updates don't write to the bar
        // during that time.
        if (null == _onclick_3D.progressBar ||
            null == videoPlayer ||
            _onclick_3D.mProgressBarValueLock)
        {
            return;
        }

        if (VelbebexData.VideoDuration > 0 && VelbebexData.PlayingTime > -1)
        {
            // Played fraction: PlayingTime 30 with VideoDuration 120 gives 0.25. A zero duration
            // is excluded above, so there is no division by zero.
            _onclick_3D.progressBar.value = VelbebexData.PlayingTime / (float)VelbebexData.VideoDuration;
            // the _onclick_3D.processBar.value is equal 0, rajust the value to 0.0015
            if (_onclick_3D.progressBar.value < 0.001)
            {
                _onclick_3D.progressBar.value = 0.0015f;
            }
        }

        // The time text refreshes for any nonzero duration, even when PlayingTime is -1 and the
        // bar was left unchanged.
        if (VelbebexData.VideoDuration != 0)
        {
            _onclick_3D.RefreshTimeField();//显示时间 
        }
    }


    //Create Control based on commonplayercontroller
    public GameObject CreateCommonContrrol(commonPlayerController typeController)
    {
        // Returns the created object; LockScreen and HandleMessage fetch components from it
        // directly.
        return CreateCommonContrrolbase(typeController, _commonPlayer);
    }

    /// <summary>
    /// Order matters: _onclick_3D must be set before Init and the handlers use it, and Init runs
    /// after base.Start and the user scene load.
    /// </summary>
    void Start()
    {
        _onclick_3D = this.mControllers.GetComponent<Onclick_3D>();

        base.Start();
        PlayerMain.instance.loadUserScene();
        Init();

        // Entering the hover-on collider shows the panels and entering the hover-off collider
        // hides them; a hover ending (ishover false) changes nothing.
        UIEventListener.Get(mHoverOnCollider).onHover = (GameObject go, bool ishover) =>
        {
            if (ishover)
            {
                ShowUI(true);
            }
        };
        UIEventListener.Get(mHoverOffCollider).onHover = (GameObject go, bool ishover) =>
        {
            if (ishover)
            {
                ShowUI(false);
            }
        };
        // A long press toggles the view lock; the handler is removed again in OnDestroy.
        InputManager.AdjusOnLongPress += LockScreen;
        isWlan = true;
        InitClock();
    }

    #region 一进入视频锁定大屏
    void InitClock()
    {
        StartCoroutine("_InitClock");
    }
    /// <summary>
    /// Scales the panels up and hides the crosshair, then waits 0.5 seconds; a PVR_CODEC_ERROR_WLAN
    /// message handled during that wait cancels the lock.
    /// </summary>
    IEnumerator _InitClock()
    {
        // With showInput set, ShowUI ties crosshair visibility to the panels instead of forcing it
        // on.
        showInput = true;
        VelbebexInput.SetCrosshairActive(false);
        ChangeUIScale(1);
        yield return new WaitForSeconds(0.5f);
        if (isWlan)
        {
            LockScreen();//伪装进入播放
        }
    }
    #endregion

    //返回锁屏
    void Update() {
        // Every frame, while a locked view-lock control exists, a sensor angle strictly between 30
        // and 46 unlocks it: 40 unlocks, while 30 or 46 does not.
        if (null != mPlayerViewLock)
        {
            var angle = GetSensorData.Instance.GetAngleZaixsDown();
            var isLock = mPlayerViewLock.GetComponent<LockView>().getLockStatus();

            if (angle >30.0f && angle < 46.0f && isLock)
            {
                mPlayerViewLock.GetComponent<LockView>().unLock();
            }
        }
    }

    /// <summary>
    /// Toggles the view lock. The ViewLock control is created on first use and kept in
    /// mPlayerViewLock for Update and later messages. Locking also hides the panels and destroys
    /// the other floating windows; unlocking leaves them as they are.
    /// </summary>
    private void LockScreen()
    {
        if (null == mPlayerViewLock)
        {
            mPlayerViewLock = CreateCommonContrrol(commonPlayerController.ViewLock);
        }
        bool isLock = mPlayerViewLock.GetComponent<LockView>().getLockStatus();
        if (!isLock)
        {
            mPlayerViewLock.GetComponent<LockView>().Lock(false);
            ShowUI(false);
            ClearOtherFloatingWindow(commonPlayerController.ViewLock);
        }
        else
            mPlayerViewLock.GetComponent<LockView>().unLock();
    }

    void OnDestroy()
    {
        // Removes handlers before the base cleanup in destroy(); _onclick_3D must still be set
        // here.
        restart.OnPlayerBack -= _onclick_3D._return_event;
        InputManager.AdjusOnLongPress -= LockScreen;
        destroy();
    }

    #region 初始化
    /// <summary>
    /// Looks up the VideoPlayerBase on mscreen if none is set; without one it logs and returns with
    /// isinit still false. Otherwise it sets up the progress bar, collapses the panels to scale 0
    /// until a later ChangeUIScale(1), and reads the brightness.
    /// </summary>
    void Init()
    {
        if (isinit)
        {
            return;
        }

        if (null == videoPlayer)
        {
            videoPlayer = mscreen.GetComponent<VideoPlayerBase>();
        }
        if (null == videoPlayer)
        {
            VelbebexDebug.LogError("can not find the player!");
            return;
        }
      
        mControllers.GetComponent<Onclick_3D>().InitProgressBar();
        ChangeUIScale(0);
        getBrightness();
        isinit = true;
    }

    void getBrightness()
    {
        BrightnessValue = DeviceAPI.GetBrightness();
    }
    #endregion
    #region UI处理


    public void ShowUI(bool isshow)
    {
        // Re-activates the panels' shared parent if it was switched off, so the 'offset' children
        // toggled below can actually appear.
        if (this.mControllers.transform.parent.gameObject != null && !this.mControllers.transform.parent.gameObject.activeSelf)
        {
            this.mControllers.transform.parent.gameObject.SetActive(true);
        }

        mTopInfos.transform.FindChild("offset").gameObject.SetActive(isshow);
        mControllers.transform.FindChild("offset").gameObject.SetActive(isshow);

        // When showInput is off, the crosshair is forced visible whatever isshow is.
        if (showInput)
        {
            VelbebexInput.SetCrosshairActive(isshow);
        }
        else
        {
            VelbebexInput.SetCrosshairActive(true);
        }
    }


    /// <summary>
    /// Uniform scale for both panels; callers pass 0 to collapse them and 1 to restore full size.
    /// </summary>
    public void ChangeUIScale(int isInt)
    {
        mTopInfos.transform.localScale = new Vector3(isInt, isInt, isInt);
        mControllers.transform.localScale = new Vector3(isInt, isInt, isInt);
    }



    //隐藏除了自己以外的悬浮窗 悬浮窗上添加事件回调
    public void ClearOtherFloatingWindow(commonPlayerController _type)
    {
        // Destroys each existing floating window except the one matching _type. DestroyImmediate
        // removes them at once, so null checks later in the same frame already see them gone.
        if (mSettingPage != null && _type != commonPlayerController.SettingPanel)
        {
            DestroyImmediate(mSettingPage);
        }
        if (VolumeAjust != null && _type != commonPlayerController.VolumeAjust)
        {
            DestroyImmediate(VolumeAjust);
        }
        if(FirstTime != null && 0 != _type)
        {
            DestroyImmediate(FirstTime);
        }
        if (mNetworkTips != null && _type != commonPlayerController.NetworkStatus)
        {
            DestroyImmediate(mNetworkTips);
        }
    }

    /// <summary>
    /// Same as ClearOtherFloatingWindow with nothing spared; the view-lock control is not among the
    /// windows removed.
    /// </summary>
    public void ClearFloatingWindow()
    {
        if (mSettingPage != null )
        {
            DestroyImmediate(mSettingPage);
        }
        if (VolumeAjust != null )
        {
            DestroyImmediate(VolumeAjust);
        }
        if (FirstTime != null)
        {
            DestroyImmediate(FirstTime);
        }
        if (mNetworkTips != null )
        {
            DestroyImmediate(mNetworkTips);
        }
    }

    #endregion
    #region 网络播放处理
    /// <summary>
    /// Replaces the loading control with the network-status control when buffering is reported.
    /// </summary>
    void _buffer_start()
    {
        GameObject _networkStatus = getObject(commonPlayerController.Loading);
        DestroyCommonContrrol(commonPlayerController.Loading);
        CreateCommonContrrol(commonPlayerController.NetworkStatus);
    }
    #endregion
    #region 共同处理事件

    /// <summary>
    /// 触发播放暂停的统一处理
    /// </summary>
    /// <param name="isPause"></param>
    public override void OnVideoPause(bool isPause)
    {
        // Pauses only from the playing state and resumes only from paused. Resuming an ended video
        // calls setTime(0) instead of play. The button is refreshed after either branch.
        if (null == videoPlayer)
        {
            VelbebexDebug.LogError("video player is null!");
            return;
        }

        if (isPause)
        {
            if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING)
            {
                videoPlayer.pause();
                SwitchLigth(true);
            }
        }
        else
        {
            if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED)
            {
                videoPlayer.play();
                SwitchLigth(false);
            }

            if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_ENDED)
            {
                videoPlayer.setTime(0);
            }
        }

        UpdatePlayAndPauseState(false);
    }

    /// <summary>
    /// 点击暂停按钮
    /// </summary>
    public void PlayAndPause()
    {
        // Toggles only between playing and paused; any other state, such as ended, is left alone,
        // and the button is not refreshed here.
        if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING)
        {
            videoPlayer.pause();
            SwitchLigth(true);
        }
        else if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED)
        {
            videoPlayer.play();
            SwitchLigth(false);
        }
    }

    /// <summary>
    /// 显示提示
    /// </summary>
    /// <param name="key">Key.</param>
    public override void ShowToast(string key)
    {
        // Uses the first position and argument set when the ViewLock control exists and is in
        // full-screen lock, otherwise the second.
        GameObject _FirstTime = getObject(commonPlayerController.ViewLock);

        
        var _lockview = _FirstTime;
        if (_FirstTime != null && _lockview.GetComponent<LockView> ().IsFullScreenViewLock)
        {
            SingleTon<WingToastManager>.Instance.Show(key, this.gameObject.transform.parent.gameObject, new Vector3(1, 90, 2804), 1f);
        }
        else
        {
            SingleTon<WingToastManager>.Instance.Show(key, this.gameObject.transform.parent.gameObject, new Vector3(1, 40, 7600), 10f);
        }
    }

    /// <summary>
    /// 播放暂停状态更改
    /// </summary>
    /// <param name="ispress">If set to <c>true</c> ispress.</param>
    public override void UpdatePlayAndPauseState(bool ispress)
    {
        // Looks up the Onclick_3D on mControllers on every call instead of using the cached field.
        mControllers.GetComponent<Onclick_3D>().UpdatePlayAndPauseState(ispress);
    }


    #endregion

    #region 信息更新处理
    /// <summary>
    /// 完成接收消息 到处理消息
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="bundle">Bundle.</param>
    public override void HandleMessage(MsgID id, Bundle bundle)
    {
        // Dispatches messages by ID; IDs with an empty case or no case fall through with no
        // effect.
        switch (id)
        {
            case MsgID.MediaInfoReady:
                break;
            case MsgID.CreateExtraScreenReady:
                // Once the extra screen exists, the mode button shows the opposite mode: a 3D
                // video gets the 2D label, any other video gets the 3D label.
                _onclick_3D.playerVideoScreen = videoPlayer.GetComponent<PlayerVideoScreen>();
                _onclick_3D.UpdateControllerButtonText(_onclick_3D.mbtnMode, videoPlayer.GetIs3DVideo() ? PlayerConstants.ControllerBtnText_2D : PlayerConstants.ControllerBtnText_3D);
                break;
            // Speed reports are treated as the start of buffering: the flag is set and the loading
            // control is replaced by network status.
            case MsgID.VideoNetSpeed:
                isButtering = true;
                _buffer_start();
                break;
            case MsgID.isEpisodeShow:
                _onclick_3D.showEpisode(true);
                break;
            case MsgID.ChangeVideoFormat:
                PlayerConstants.ScreenType type = bundle.GetValue<PlayerConstants.ScreenType>("ScreenType");
                // Unknown types leave the screen as it is; the PlayerVideoScreen is looked up only
                // when not yet cached. showInput is set either way.
                if (type != PlayerConstants.ScreenType.Unknown)
                {
                    if (null == _onclick_3D.playerVideoScreen)
                    {
                        _onclick_3D.playerVideoScreen = videoPlayer.gameObject.GetComponent<PlayerVideoScreen>();
                    }
                    if (null != _onclick_3D.playerVideoScreen)
                    {
                        _onclick_3D.playerVideoScreen.InitScreen(type);
                    }
                    else
                    {
                        VelbebexDebug.LogError("playerVideoScreen is null!!!");
                    }
                }
                showInput = true;
                break;
            case MsgID.PlayerInitNetNotify:
                this.ChangeUIScale(1);
                break;
            case MsgID.VolumeChanged:
                // Closes every other floating window, then creates the volume control.
                this.ClearOtherFloatingWindow(commonPlayerController.VolumeAjust);
                GameObject argu = CreateCommonContrrol(commonPlayerController.VolumeAjust);
                break;
            case MsgID.BrightnessChanged:
                this.ClearOtherFloatingWindow(commonPlayerController.SettingPanel);
                // The settings panel is refreshed only if it already exists; it is not created
                // here.
                GameObject settingPanel = getObject(commonPlayerController.SettingPanel);
                if(null != settingPanel)
                {
                    settingPanel.transform.Find("liangdutiaojie").GetComponent<BrightnessAjustment>().UpdateLiangduValue();
                }
                break;
            case MsgID.MediaPlayerPaused:
                UpdatePlayAndPauseState(false);
                break;

            case MsgID.MediaPlayerPlaying:
                GameObject _Loading = getObject(commonPlayerController.Loading);
                // mProgressBarValueLock is raised only around the button refresh, so any
                // RefreshProgressBar call in between returns early.
                DestroyCommonContrrol(commonPlayerController.Loading);
                _onclick_3D.mProgressBarValueLock = true;
                UpdatePlayAndPauseState(false);
                _onclick_3D.mProgressBarValueLock = false;
                DestroyCommonContrrol(commonPlayerController.NetworkStatus);
                SwitchLigth(false);
                break;
            // End of playback: sets isReload, removes the status windows, shows the reload control
            // with _return_event for going back and tryplay for retrying, and hides the panels
            // with the crosshair visible.
            case MsgID.MediaPlayerEndReached:
                SwitchLigth(true);
                reLoadPlayer.isReload = true;
                DestroyCommonContrrol(commonPlayerController.NetworkStatus);
                DestroyCommonContrrol(commonPlayerController.FirstTime);
                UpdatePlayAndPauseState(false);
                _onclick_3D.EndReached();
                GameObject reloadContent = CreateCommonContrrol(commonPlayerController.reload);
                reloadContent.GetComponent<reLoadPlayer>().clearEvent();
                reLoadPlayer.OnPlayerBack += _onclick_3D._return_event;
                reLoadPlayer.OnReload += tryplay;
                ShowUI(false);
                VelbebexInput.SetCrosshairActive(true);
                break;
            case MsgID.ControlPlayerPlayAndPause:
                _onclick_3D.OnClickPlayAndPause(this.gameObject);
                break;
            // Near resumes playback and far pauses it; both are ignored while
            // VelbebexData.erroState is set. Near also removes the reload control.
            case MsgID.PSonserNear:
                if (!VelbebexData.erroState)
                {
                    DestroyCommonContrrol(commonPlayerController.reload);
                    OnVideoPause(false);
                }
                break;
            case MsgID.PSonserFar:
                if (!VelbebexData.erroState)
                {
                    OnVideoPause(true);
                }
                break;
            case MsgID.PauseIsOn:
                OnVideoPause(true);
                break;
            case MsgID.PlayIsOn:
                OnVideoPause(false);
                break;
            case MsgID.VideoRefeshTime:
                VelbebexDebug.Log("[dawn player] VideoRefeshTime");
                RefreshProgressBar();
                break;
            case MsgID.VideoCacheValue:
                break;
            // CameraBack removes the first-time window and resumes; BLEMenu below shows the
            // panels, unlocks an existing view lock and pauses.
            case MsgID.CameraBack:
                VelbebexDebug.Log("BLEMenu close");
                if(FirstTime != null)
                {
                    DestroyImmediate(FirstTime);
                }
                OnVideoPause(false);
                break;
            case MsgID.BLEMenu:
                VelbebexDebug.Log("BLEMenu open");
                ShowUI(true);
                if(null != mPlayerViewLock)
                {
                    mPlayerViewLock.GetComponent<LockView>().unLock();
                }
                OnVideoPause(true);
                break;
            case MsgID.CameraOnClick:
                OnVideoPause(true);
                break;
            case MsgID.FilmCodeInfo_Open:
                GameObject showInfo1 = CreateCommonContrrol(commonPlayerController.ShowFileInfo);
                showInfo1.GetComponent<createInfoMed>().upDateInfo(VelbebexData.filmcode);
                break;
            case MsgID.MedaiPlayerBufferingEnd:
                DestroyCommonContrrol(commonPlayerController.NetworkStatus);
                break;
            case MsgID.MediaPlayerParseURL:
                break;
            case MsgID.MediaPlayerPrepareing:
                ShowUI(false);
                VelbebexInput.SetCrosshairActive(true);
                break;
            // Clears the error state and re-applies the last proximity reading: far pauses, near
            // plays, and with neither recorded the player is left as it is.
            case MsgID.PVR_CODEC_ERROR_NONE:
                SwitchLigth(false);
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
            // Malformed media: the reload prompt has isReload false, only a back handler and the
            // localized format message.
            case MsgID.PVR_CODEC_ERROR_MALFORMED:
                SwitchLigth(true);
                DestroyCommonContrrol();
                reLoadPlayer.isReload = false;
                GameObject reloadContent_3 = CreateCommonContrrol(commonPlayerController.reload);
                reloadContent_3.GetComponent<reLoadPlayer>().clearEvent();
                reLoadPlayer.OnPlayerBack += _onclick_3D._return_event;
                reloadContent_3.GetComponent<reLoadPlayer>().SetContent(Localization.Get("Video_format_not_recognition"));
                ShowUI(false);
                VelbebexInput.SetCrosshairActive(true);

                break;
            case MsgID.MediaPlayerReady:
                GameObject _Loading_2 = getObject(commonPlayerController.Loading);
                DestroyCommonContrrol(commonPlayerController.Loading);
                break;
            // Starts the 20 second timer in StartTime.
            case MsgID.PVR_CODEC_ERROR_RECONTENT:
                TimerTryRecontent();
                break;
            // Like the malformed case, but a retry calls DeviceAPI.resetVideoPlayer.
            case MsgID.PVR_CODEC_ERROR_URL_DECODE:
                SwitchLigth(true);
                DestroyCommonContrrol();
                GameObject reloadContent_2 = CreateCommonContrrol(commonPlayerController.reload);
                reloadContent_2.GetComponent<reLoadPlayer>().clearEvent();
                reLoadPlayer.OnPlayerBack += _onclick_3D._return_event;
                reLoadPlayer.OnReload += DeviceAPI.resetVideoPlayer;
                reloadContent_2.GetComponent<reLoadPlayer>().SetContent(Localization.Get("Video_url_not_failure"));
                ShowUI(false);
                VelbebexInput.SetCrosshairActive(true);

                break;
            // Unlocks the view if it is locked and clears isWlan, which also stops the pending
            // start coroutine from locking.
            case MsgID.PVR_CODEC_ERROR_WLAN:
                SwitchLigth(true);
                DestroyCommonContrrol();
                if(null != mPlayerViewLock && mPlayerViewLock.GetComponent<LockView>().getLockStatus()){
                    mPlayerViewLock.GetComponent<LockView>().unLock();
                }
                isWlan = false;
                ShowUI(false);
                VelbebexInput.SetCrosshairActive(true);
                break;
            default: break;
        }
    }

    /// <summary>
    /// Any value other than 0 asks DeviceAPI to refuse playback; when that returns false, the
    /// replay prompt is shown as in MediaPlayerEndReached. isDataNetShow is cleared on both paths.
    /// </summary>
    private void confirmAct(int value)
    {
        if (value == 0)  //flow play
        {
            DeviceAPI.allowPlay();
            if (DeviceAPI.EndReached())
            {
                videoPlayer.setTime(0);
            }
        }
        else  //cancel play
        {
            bool isplay = DeviceAPI.unallowPlay();
            if (!isplay)  //播放结束后， 显示reload界面
            {
                reLoadPlayer.isReload = true;
                GameObject reloadContent = CreateCommonContrrol(commonPlayerController.reload);
                reloadContent.GetComponent<reLoadPlayer>().clearEvent();
                reLoadPlayer.OnPlayerBack += _onclick_3D._return_event;
                reLoadPlayer.OnReload += tryplay;
                VelbebexInput.SetCrosshairActive(true);

            }
        }

        isDataNetShow = false;
    }
    /*播放器重播*/
    public void tryplay()
    {
        // Both branches retry through DeviceAPI; only when playback had ended and the retry
        // succeeds is the time reset to 0. A failed retry returns with nothing else done.
        if (DeviceAPI.EndReached())
        {
            bool reTry = DeviceAPI.reTryVideoPlayer();
            if (!reTry)
            {
                return;
            }
            else
            {
                videoPlayer.setTime(0);
            }
        }
        else
        {
            bool reTry = DeviceAPI.reTryVideoPlayer();
            if (!reTry)
                return;
        }
    }
    /// <summary>
    /// Found by StartTime; Try_Recontent_confirmAct uses it without a null check, so StartTime must
    /// have found the object first.
    /// </summary>
    GameObject TryRecontent;
    public void TimerTryRecontent()
    {
        StartCoroutine("StartTime");
    }
    /// <summary>
    /// Waits 20 seconds, then looks the object up by name and hides it if it is active; if no
    /// object is found, TryRecontent stays null.
    /// </summary>
    IEnumerator StartTime()
    {
        yield return new WaitForSeconds(20);
        TryRecontent = GameObject.Find("Video_Try_Recontent");
        if (TryRecontent != null && TryRecontent.activeSelf)
        {
            TryRecontent.SetActive(false);
        }
    }
    /// <summary>
    /// Value 0 re-shows the reconnect object and restarts the 20 second timer; any other value runs
    /// the back handler.
    /// </summary>
    private void Try_Recontent_confirmAct(int value)
    {
        if (value == 0)  //flow play
        {
            if (!TryRecontent.activeSelf)
            {
                TryRecontent.SetActive(true);
            }
            TimerTryRecontent();
        }
        else  //cancel play
        {
            _onclick_3D._return_event();
        }
    }
    #endregion

}
