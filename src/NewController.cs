/*
 * Runs one video player scene. Awake hooks InputManager's direction and A-button events, and
 * OnDestroy unhooks them. Each press goes to screen scaling, seeking, panel toggling or the local
 * list, depending on UIManager.Instance.panelType. Start calls base.Start, loads the user scene
 * for 3D playback, then runs Init once to find the VideoPlayerBase and reset the progress bar.
 * HandleMessage turns MsgID player events into shared overlay controls, progress updates and error
 * dialogs. The dialog callbacks resume playback through SDKNative or leave through BackManage, and
 * isChangeVideo, isfirst and mListInit carry state between these calls.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NewController : PlayerControllerBase
{
    /// <summary>
    /// Prefab set handed to CreateCommonContrrolbase each time CreateCommonContrrol builds a shared
    /// overlay such as Loading, NetworkStatus or reload.
    /// </summary>
    [SerializeField]
    private commonPlayer[] _commonPlayer;
    /// <summary>
    /// Set to true when the user picks continue in confirmAct or confirmAct1, and reset to false by
    /// PVR_CODEC_ERROR_NONE.
    /// </summary>
    bool isNotWifi = false;
    /// <summary>
    /// 播放进度条
    /// </summary>
    public PlayertProgressBar _PlayertProgressBar;

    /// <summary>
    /// Guards Init so the player lookup and progress bar setup happen once; it stays false if no
    /// player was found.
    /// </summary>
    bool isinit = false;
    /// <summary>
    /// True after MediaPlayerEndReached advances to the next item. While true, ParseURL and
    /// Prepareing skip the Loading overlay if a toast is visible. MediaPlayerReady resets it.
    /// </summary>
    public bool isChangeVideo = false;

    /// <summary>
    /// 初始化Start只能调用一次
    /// </summary>
    bool mListInit = false;

    /// <summary>
    /// Awake adds a HorseLamp to this object, and MediaInfoReady later sets the scrolling video
    /// name through HorseLamp.instance.
    /// </summary>
    public Transform videoName;

    /// <summary>
    /// Current screen scale factor: Up multiplies it by 1.05, Down by 0.95, and both clamp it to
    /// 0.85–2.1.
    /// </summary>
    public float initScreenScaleValue = 1f;

    /// <summary>
    /// Resets BigDataManager, then builds PlayModel from the history JSON string returned by
    /// DeviceAPI.getHistoryModel, before any input can use PlayModel.
    /// </summary>
    void Awake()
    {
        SingleTon<BigDataManager>.Instance.Reset();
        SingletonForInstance<MovieData>.Instance.PlayModel = HistoryModel.ParseLocalHistoryVideo(LitJson.JsonMapper.ToObject(SDKNative.DeviceAPI.getHistoryModel()));

        // These handlers are added to InputManager's static events and must be removed in
        // OnDestroy, or the events would keep calling a destroyed controller.
        InputManager.OnRight += OnRight;
        InputManager.OnLeft += OnLeft;
        InputManager.OnDown += OnDown;
        InputManager.OnUp += OnUp;
        InputManager.OnPressA += OnPressA;
        // Falls back to a child named "playLoading"; if that child is missing, Find returns null
        // and GetComponent throws.
        if (_PlayertProgressBar == null)
        {
            _PlayertProgressBar = transform.Find("playLoading").GetComponent<PlayertProgressBar>();
        }

        //动态滚动播放的视频信息
        HorseLamp _horseLamp = videoName.gameObject.AddComponent<HorseLamp>();
    }
    /// <summary>
    /// In the None, Home and More panels this enlarges the 3D screen by 5% per press and broadcasts
    /// videoScreenScale. In the Local panel it forwards the press to LocalManager, and any other
    /// panel ignores it.
    /// </summary>
    public void OnUp()
    {
        if (UIManager.Instance.panelType == UIManager.PanelType.None || UIManager.Instance.panelType == UIManager.PanelType.Home || UIManager.Instance.panelType == UIManager.PanelType.More)
        {
            initScreenScaleValue *= 1.05f;
            // Example: 2.05 × 1.05 = 2.1525, which is clamped to 2.1, so further presses leave the
            // scale at 2.1.
            if (initScreenScaleValue > 2.1f)
            {
                initScreenScaleValue = 2.1f;
            }
                
            // This lower bound matters only if the value was below 0.85 before the press.
            if (initScreenScaleValue < 0.85f)
            {
                initScreenScaleValue = 0.85f;
            }
            
            // Applies the clamped factor to the screen; the message below lets other listeners
            // react to the new scale.
            this.videoPlayer.screen.ScaleChangeVideo3D(initScreenScaleValue);
            SingleTon<MsgManager>.Instance.SendMsg(MsgID.videoScreenScale, null);
        }
        else if (UIManager.Instance.panelType == UIManager.PanelType.Local)
        {
            LocalManager.Instance.OnUp();
        }
           
    }
    /// <summary>
    /// Mirror of OnUp that shrinks by 5% per press. Starting from 1.0: 0.95, 0.9025, 0.857, then
    /// 0.814 is clamped to 0.85 on the fourth press.
    /// </summary>
    public void OnDown()
    {
        if (UIManager.Instance.panelType == UIManager.PanelType.None || UIManager.Instance.panelType == UIManager.PanelType.Home || UIManager.Instance.panelType == UIManager.PanelType.More)
        {
            initScreenScaleValue *= 0.95f;
            if (initScreenScaleValue > 2.1f)
            {
                initScreenScaleValue = 2.1f;
            }

            if (initScreenScaleValue < 0.85f)
            {
                initScreenScaleValue = 0.85f;
            }

            this.videoPlayer.screen.ScaleChangeVideo3D(initScreenScaleValue);
            SingleTon<MsgManager>.Instance.SendMsg(MsgID.videoScreenScale, null);
        }
        else if (UIManager.Instance.panelType == UIManager.PanelType.Local)
        {
            LocalManager.Instance.OnDown();
        }
    }


    /// <summary>
    /// Unsubscribes the same five handlers that Awake subscribed.
    /// </summary>
    void OnDestroy()
    {
        InputManager.OnRight -= OnRight;
        InputManager.OnLeft -= OnLeft;
        InputManager.OnPressA -= OnPressA;
        InputManager.OnDown -= OnDown;
        InputManager.OnUp -= OnUp;
    }

    /// <summary>
    /// Debounce flag: a press that opens or hides a panel sets it, and waitAnimation clears it
    /// after 0.5 s, so A presses in between are ignored.
    /// </summary>
    bool isfirst = false;
    /// <summary>
    /// Three cases, tried in order. With no panel, unlocked, camera closed and a known HMD, it
    /// opens the panel. A locked lark2 resets the view. With a panel open, nothing hovered and a
    /// known HMD, it hides the panel.
    /// </summary>
    public void OnPressA()
    {
        if (!isfirst)
        {
            // Every condition must hold before the panel opens; an unknown HMD type blocks both
            // the open and the hide branch.
            if (UIManager.Instance.panelType == UIManager.PanelType.None && !UIManager.Instance.isShowPanel && !SceneManager.instance.IsCameraOpen && !VelbebexData.LockingState && VelbebexData.HMD != BaseAPI.hmdType.unknown)
            {

                UIManager.Instance.Button_ShowOnclick();
                isfirst = true;
                // The coroutine is started by its name string, so renaming waitAnimation would
                // silently stop the debounce from clearing.
                StartCoroutine("waitAnimation");
            }
            else if (VelbebexData.HMD == BaseAPI.hmdType.lark2 && VelbebexData.LockingState)
            {
                // This branch does not set isfirst, so repeated presses while locked each call
                // setView.
                lockingManage.Instance.setView();
            }
            else if (UIManager.Instance.panelType != UIManager.PanelType.None && InputManager.instance.hovergameobject == null && VelbebexData.HMD != BaseAPI.hmdType.unknown)
            {
                // Runs only when the pointer hovers no object, so a press on a hovered element
                // does not also close the panel.
                UIManager.Instance.HidePanel(UIManager.Instance.panelType);
                isfirst = true;
                StartCoroutine("waitAnimation");
            }

        }
    }
    /// <summary>
    /// Clears the A-button debounce 0.5 s after a panel opened or hid.
    /// </summary>
    IEnumerator waitAnimation()
    {
        yield return new WaitForSeconds(0.5f);
        isfirst = false;
    }
    /// <summary>
    /// Rewinds and logs an "onceSeek" event; local files report mid "0", other providers report
    /// PlayModel.Mid, with PlayModel.Title as the name.
    /// </summary>
    void OnLeft()
    {
        videoPlayer.RewindOrFastForward("rewind");
        SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceSeek", new string[] { "mid", SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL ? "0" : SingletonForInstance<MovieData>.Instance.PlayModel.Mid, "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title });
    }

    /// <summary>
    /// Same as OnLeft but fast-forwards; both log the same event name.
    /// </summary>
    void OnRight()
    {
        videoPlayer.RewindOrFastForward("fastforward");
        SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceSeek", new string[] { "mid", SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL ? "0" : SingletonForInstance<MovieData>.Instance.PlayModel.Mid, "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title });
    }
    /// <summary>
    /// base.Start runs first. For the 3D player type the user scene is loaded before Init looks up
    /// the player, then the crosshair and the SDK overlay are hidden.
    /// </summary>
    private void Start()
    {
        base.Start();

        if (PlayerMain.playertype == PlayerType.Player3D)
        {
            PlayerMain.instance.loadUserScene();
        }
        Init();

        VelbebexInput.SetCrosshairActive(false);
        SDKNative.instance.setHamingBirdShow(false);
    }

    /// <summary>
    /// 初始化播放器及UI组件
    /// </summary>
    void Init()
    {
        
        // A second call does nothing once setup has succeeded.
        if (isinit)
        {
            return;
        }
        // Uses the player component on mscreen when none was assigned. If none is found, it logs
        // and returns, leaving isinit false and the progress bar untouched.
        if (videoPlayer == null)
        {
            videoPlayer = mscreen.GetComponent<VideoPlayerBase>();
        }
        if (videoPlayer == null)
        {
            VelbebexDebug.LogError("can not find the player!");
            return;
        }

        //初始化播放进度条
        this._PlayertProgressBar.InitProgressBar();

        // The body of ChangeUIScale is empty, so this call has no effect.
        ChangeUIScale(0);
        isinit = true;
    }


    public void ChangeUIScale(int isInt)
    {

    }
    /// <summary>
    /// Builds one shared overlay of the given type from the _commonPlayer prefabs and returns it;
    /// callers such as FilmCodeInfo_Open use the result directly.
    /// </summary>
    public GameObject CreateCommonContrrol(commonPlayerController typeController) {
        //播放器公用控件
        return CreateCommonContrrolbase(typeController, _commonPlayer);
    }
    /// <summary>
    /// Destroys each floating window that exists and is not of the kept type. For example, passing
    /// SettingPanel keeps mSettingPage and removes VolumeAjust, FirstTime and mNetworkTips.
    /// </summary>
    public void ClearOtherFloatingWindow(commonPlayerController _type)
    {
        if (mSettingPage != null && _type != commonPlayerController.SettingPanel)
        {
            DestroyImmediate(mSettingPage);
        }
        if (VolumeAjust != null && _type != commonPlayerController.VolumeAjust)
        {
            DestroyImmediate(VolumeAjust);
        }
        if (FirstTime != null && _type != commonPlayerController.FirstTime)
        {
            DestroyImmediate(FirstTime);
        }
        if (mNetworkTips != null && _type != commonPlayerController.NetworkStatus)
        {
            DestroyImmediate(mNetworkTips);
        }
    }

    /// <summary>
    /// Pause only acts while playing. Resume plays from paused, or rewinds to 0 when ended without
    /// calling play. SwitchLigth follows the pause state, and the button is refreshed even if
    /// nothing changed.
    /// </summary>
    public override void OnVideoPause(bool isPause)
    {
        // Returns before touching the player when none was assigned.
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
            // This state is read after the paused branch above, so it sees any state change play()
            // made.
            if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_ENDED)
            {
                videoPlayer.setTime(0);
            }
        }
        UpdatePlayAndPauseState(false);

    }
    /// <summary>
    /// Toggles between playing and paused and logs "oncePausd" only when pausing. Any other state
    /// does nothing, and unlike OnVideoPause it does not check videoPlayer for null.
    /// </summary>
    public void PlayAndPause()
    {
        if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING)
        {

            videoPlayer.pause();
            SwitchLigth(true);

            SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "oncePausd", new string[] { "mid", SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL ? "0" : SingletonForInstance<MovieData>.Instance.PlayModel.Mid, "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title });

        }
        else if (videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED)
        {
            videoPlayer.play();
            SwitchLigth(false);
        }
    }
    /// <summary>
    /// Callers pass text already run through Localization.Get. The toast is shown on the
    /// controller's parent at Vector3.zero.
    /// </summary>
    public override void ShowToast(string key)
    {
        SingleTon<WingToastManager>.Instance.Show(key, gameObject.transform.parent.gameObject, Vector3.zero, 1f);
    }

    //UpdatePlayAndPauseState
    public override void UpdatePlayAndPauseState(bool ispress)
    {
        // Button state lives in Home_Manager, so every play/pause refresh in this controller ends
        // here.
        Home_Manager.Instance.UpdatePlayAndPauseState(ispress);
    }


    // Update is called once per frame
    void Update()
    {
       
        
    }

    /// <summary>
    /// Handles one MsgID per call; most cases pair destroying one overlay with creating another so
    /// that only the relevant overlay stays visible.
    /// </summary>
    public override void HandleMessage(MsgID id, Bundle bundle)
    {
        switch (id)
        {
            case MsgID.MediaInfoReady:
                HorseLamp.instance.setVideoName(PlayerMediaInfo.MediaName);
                break;

            // A network speed report replaces the Loading overlay with the NetworkStatus overlay.
            case MsgID.VideoNetSpeed:
                DestroyCommonContrrol(commonPlayerController.Loading);
                CreateCommonContrrol(commonPlayerController.NetworkStatus);
                break;

            // Shows the volume widget and pushes VelbebexData.currentVolume into it, unless the
            // More panel is open.
            case MsgID.VolumeChanged:

                if (UIManager.Instance.panelType != UIManager.PanelType.More)
                {
                    Home_Manager.Instance.volumeChanged.SetActive(true);

                    VolumeStatusChange volumeStatusChange = Home_Manager.Instance.volumeChanged.GetComponent<VolumeStatusChange>();
                    volumeManager shoujiController = volumeStatusChange.shoujiAjust.GetComponent<volumeManager>();
                    shoujiController.Android_SendVolumeToUnity(VelbebexData.currentVolume);
                }
                break;

            case MsgID.ControlPlayerPlayAndPause:
                Home_Manager.Instance.OnClickPlayAndPause(this.gameObject);
                break;

            case MsgID.MediaPlayerPaused:
                UpdatePlayAndPauseState(false);
                break;

            case MsgID.MediaPlayerPlaying:
                // Warns once per playing event when the device is on a mobile data connection.
                if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                {
                    ShowToast(Localization.Get("Player_Not_WIFI"));
                }
                // Playback started, so Loading and NetworkStatus overlays are removed and the
                // light is turned off.
                DestroyCommonContrrol(commonPlayerController.Loading);
                UpdatePlayAndPauseState(false);
                DestroyCommonContrrol(commonPlayerController.NetworkStatus);
                SwitchLigth(false);
                break;

            case MsgID.ChangeVideoFormat:
                break;
            // Resolutions are refreshed on every ready event; episode and art lists are built only
            // on the first ready event per controller.
            case MsgID.MediaPlayerReady:
                isChangeVideo = false;
                DefinitionManage.Instance.InitSupportResolutions();
                if (!mListInit)
                {
                    mListInit = true;
                    EpisodeManager.Instance.InitEpisode();
                    ArtManager.Instance.InitArt();
                }
                Home_Manager.Instance.setButton_Show();
                DestroyCommonContrrol(commonPlayerController.Loading);
                break;

            case MsgID.VideoRefeshTime:
                // Progress reads duration and position from VelbebexData, which must already be
                // updated when this message arrives.
                _PlayertProgressBar.RefreshProgressBar(VelbebexData.VideoDuration, VelbebexData.PlayingTime);
                break;

            case MsgID.VideoCacheValue:
                // Updates the buffered part of the progress bar.
                _PlayertProgressBar.RefreshHuanChunProgressBar(VelbebexData.CacheValue);
                break;

            // Local files try LocalManager.PlayNext; art, cartoon and TV items try the player's
            // next episode. On success, the handler returns after setting isChangeVideo. Otherwise
            // it falls through to the end screen.
            case MsgID.MediaPlayerEndReached:
                if (SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL)
                {

                    if (LocalManager.Instance.PlayNext())
                    {
                        _PlayertProgressBar.InitProgressBar();
                        ShowToast(Localization.Get("TV_series_has_next"));
                        isChangeVideo = true;
                        return;
                        
                    }
                }
                else if (VelbebexData.MediaType == MediaType.PVR_MEDIA_ART || VelbebexData.MediaType == MediaType.PVR_MEDIA_CARTOON || VelbebexData.MediaType == MediaType.PVR_MEDIA_TV)
                {
                    if (videoPlayer.isNextEpisode())
                    {
                        SingleTon<BigDataManager>.Instance.SendMessage();
                        videoPlayer.NextEpisode();
                        _PlayertProgressBar.InitProgressBar();
                        ShowToast(Localization.Get("TV_series_has_next"));
                        isChangeVideo = true;
                        return;
                        
                    }
                }

                // End screen: hides panels, disables the controller and shows the reload overlay
                // with "Player_End". Back is wired to BackManage and reload to tryplay, then the
                // crosshair and SDK overlay are shown.
                SwitchLigth(true);
                if (UIManager.Instance.panelType != UIManager.PanelType.None){
                    UIManager.Instance.HidePanel(UIManager.Instance.panelType);
                }
                VelbebexData.showController = false;
                // Set true here and false by the URL decode, not-exist and PC-off errors, which
                // reuse reLoadPlayer.
                reLoadPlayer.isReload = true;
                DestroyCommonContrrol(commonPlayerController.NetworkStatus);
                UpdatePlayAndPauseState(false);//播放完成将播放按钮重置
                GameObject Endgm = CreateCommonContrrol(commonPlayerController.reload);
                Endgm.GetComponent<reLoadPlayer>().clearEvent();
                Endgm.GetComponent<reLoadPlayer>().SetContent(Localization.Get("Player_End"));
                // These handlers are added on each end-of-playback event after clearEvent is
                // called on the new control.
                reLoadPlayer.OnPlayerBack += BackManage.Instance.player_back;
                reLoadPlayer.OnReload += tryplay;
                VelbebexInput.SetCrosshairActive(true);
                SDKNative.instance.setHamingBirdShow(true);
                UIManager.Instance.isShowPanel = true;
                break;

            case MsgID.PauseIsOn:
                OnVideoPause(true);
                break;

            case MsgID.PlayIsOn:
                OnVideoPause(false);
                break;

            // The proximity sensor reports the headset is near: resume and drop the reload
            // overlay, unless in an error state or the camera is open.
            case MsgID.PSonserNear:
                if (!VelbebexData.erroState && !SceneManager.instance.IsCameraOpen)
                {
                    DestroyCommonContrrol(commonPlayerController.reload);
                    OnVideoPause(false);
                }
                break;

            case MsgID.PSonserFar:
                // Far sensor pauses playback, except in an error state.
                if (!VelbebexData.erroState)
                {
                    OnVideoPause(true);
                }
                break;

            // Leaving the camera restores the colliders and resumes only when the sensor is near
            // or unknown, so a far headset stays paused.
            case MsgID.CameraBack:
                VelbebexInput.SetCrosshairActive(false);
                SDKNative.instance.setHamingBirdShow(false);
                Home_Manager.Instance.exitTran.GetComponent<BoxCollider>().enabled = false;
                Home_Manager.Instance.showTran.GetComponent<BoxCollider>().enabled = true;
                if (VelbebexData.pSonser == VelbebexData.pSonserType.pSonserNear || VelbebexData.pSonser == VelbebexData.pSonserType.unknown)
                {
                    OnVideoPause(false);
                }
                break;

            // Opening the camera disables both colliders, closes any panel, forces panelType to
            // None and pauses.
            case MsgID.CameraOnClick:
                Home_Manager.Instance.exitTran.GetComponent<BoxCollider>().enabled = false;
                Home_Manager.Instance.showTran.GetComponent<BoxCollider>().enabled = false;
                VelbebexInput.SetCrosshairActive(false);
                SDKNative.instance.setHamingBirdShow(false);
                UIManager.Instance.HidePanel(UIManager.Instance.panelType); ;
                UIManager.Instance.panelType = UIManager.PanelType.None;
                OnVideoPause(true);
                break;

            case MsgID.BLEMenu:
                OnVideoPause(true);
                break;
            case MsgID.FilmCodeInfo_Open:
                // Relies on the ShowFileInfo prefab carrying createInfoMed.
                GameObject go = CreateCommonContrrol(commonPlayerController.ShowFileInfo);
                go.GetComponent<createInfoMed>().upDateInfo(VelbebexData.filmcode);
                break;
            // Also sent by StartTime, so the reconnect timeout removes this overlay through this
            // case.
            case MsgID.MedaiPlayerBufferingEnd:
                DestroyCommonContrrol(commonPlayerController.NetworkStatus);
                break;
            // Hides the panel flag and adds Loading if none exists. After an automatic next-item
            // switch, Loading is skipped while a toast is visible, such as the next-episode toast.
            case MsgID.MediaPlayerParseURL:
                UIManager.Instance.isShowPanel = false;
                if (!isChangeVideo)
                {
                    if (getObject(commonPlayerController.Loading) == null )
                    {
                        CreateCommonContrrol(commonPlayerController.Loading);
                    }
                }
                else
                {
                    //有toast显示就不创建loading
                    //没有就创建loading
                    if (!SingleTon<WingToastManager>.Instance.isshow() && getObject(commonPlayerController.Loading) == null)
                    {
                        CreateCommonContrrol(commonPlayerController.Loading);
                    }
                }
                break;

            // Same Loading rule as MediaPlayerParseURL, applied when the player starts preparing.
            case MsgID.MediaPlayerPrepareing:
                if (!isChangeVideo)
                {
                    if (getObject(commonPlayerController.Loading) == null)
                    {
                        CreateCommonContrrol(commonPlayerController.Loading);
                    }
                }
                else
                {
                    
                    if (!SingleTon<WingToastManager>.Instance.isshow() && getObject(commonPlayerController.Loading) == null)
                    {
                        CreateCommonContrrol(commonPlayerController.Loading);
                    }
                }
                break;

            // Playback recovered: clears every overlay and any open confirm dialog. The proximity
            // sensor then decides the state: far pauses, near plays and unknown leaves it as is.
            // Finally erroState is cleared.
            case MsgID.PVR_CODEC_ERROR_NONE:
                UIManager.Instance.isShowPanel = false;
                VelbebexData.showController = true;
                isNotWifi = false;
                SwitchLigth(false);
                DestroyCommonContrrol();
                if (SingleTon<WingConfirmManager>.Instance.isShow)
                {
                    SingleTon<WingConfirmManager>.Instance.Hide();
                }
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
            // Reuses an existing Try_Recontent overlay or creates one, records the
            // unsupported-format event and shows the crosshair; no timer is started.
            case MsgID.PVR_CODEC_ERROR_MALFORMED:
                SwitchLigth(true);
                DestroyCommonContrrol();
                GameObject tryContent = getObject(commonPlayerController.Try_Recontent);
                if (tryContent == null)
                {
                    tryContent = CreateCommonContrrol(commonPlayerController.Try_Recontent);
                }
                VelbebexData._ErroEvent = VelbebexData.erroEvent.format_not_supported;

                VelbebexInput.SetCrosshairActive(true);
                SDKNative.instance.setHamingBirdShow(true);
                break;
            // Renames the overlay to "Video_Try_Recontent" because StartTime finds it by that
            // exact name after the 20 s wait.
            case MsgID.PVR_CODEC_ERROR_RECONTENT://重连
                SwitchLigth(true);
                DestroyCommonContrrol();
                GameObject tryRecontent = getObject(commonPlayerController.Try_Recontent);
                if (tryRecontent == null)
                {
                    tryRecontent = CreateCommonContrrol(commonPlayerController.Try_Recontent);
                }
                VelbebexData._ErroEvent = VelbebexData.erroEvent.Try_Recontent;

                tryRecontent.name = "Video_Try_Recontent";
                
                TimerTryRecontent();
                break;
            // Shows a failure screen whose only wired action is back; reload is not subscribed and
            // isReload is false.
            case MsgID.PVR_CODEC_ERROR_URL_DECODE:
                SwitchLigth(true);
                DestroyCommonContrrol();
                if (UIManager.Instance.panelType != UIManager.PanelType.None)
                {
                    UIManager.Instance.HidePanel(UIManager.Instance.panelType);
                }
                UIManager.Instance.isShowPanel = true;
                VelbebexData.showController = false;
                reLoadPlayer.isReload = false;
                GameObject content = CreateCommonContrrol(commonPlayerController.format_not_recognition);
                content.GetComponent<reLoadPlayer>().clearEvent();
                reLoadPlayer.OnPlayerBack += BackManage.Instance.player_back;
                content.GetComponent<reLoadPlayer>().SetContent(Localization.Get("Player_Prepareing_failed"));
                VelbebexInput.SetCrosshairActive(true);
                SDKNative.instance.setHamingBirdShow(true);
                break;
            // The first button label means back and the second continue. confirmAct1 treats 0 as
            // back and any other value as continue.
            case MsgID.PVR_CODEC_ERROR_WLAN:
                SwitchLigth(true);
                DestroyCommonContrrol();
                if (UIManager.Instance.panelType != UIManager.PanelType.None)
                {
                    UIManager.Instance.HidePanel(UIManager.Instance.panelType);
                }
                UIManager.Instance.isShowPanel = true;
                VelbebexData.showController = false;
                SingleTon<WingConfirmManager>.Instance.Show(Localization.Get("Toast_Play_WLAN_Notice"), "返回", "继续",
                   new Vector3(0, 28f, -95f), new Vector3(1, 1, 1), false, confirmAct1, 2);

                VelbebexInput.SetCrosshairActive(true);
                SDKNative.instance.setHamingBirdShow(true);
                break;
            // Same failure screen as URL decode, with the "Video_format_not_exist" text.
            case MsgID.PVR_CODEC_ERROR_VIDEO_NOT_EXIST:
                SwitchLigth(true);
                DestroyCommonContrrol();
                if (UIManager.Instance.panelType != UIManager.PanelType.None)
                {
                    UIManager.Instance.HidePanel(UIManager.Instance.panelType);
                }
                UIManager.Instance.isShowPanel = true;
                VelbebexData.showController = false;
                reLoadPlayer.isReload = false;
                GameObject content1 = CreateCommonContrrol(commonPlayerController.format_not_recognition);
                content1.GetComponent<reLoadPlayer>().clearEvent();
                reLoadPlayer.OnPlayerBack += BackManage.Instance.player_back;
                content1.GetComponent<reLoadPlayer>().SetContent(Localization.Get("Video_format_not_exist"));
                VelbebexInput.SetCrosshairActive(true);
                SDKNative.instance.setHamingBirdShow(true);
                break;
            // Same failure screen and text as URL decode.
            case MsgID.PVR_CODEC_ERROR_SEAGULL_PC_OFF:
                SwitchLigth(true);
                DestroyCommonContrrol();
                if (UIManager.Instance.panelType != UIManager.PanelType.None)
                {
                    UIManager.Instance.HidePanel(UIManager.Instance.panelType);
                }
                UIManager.Instance.isShowPanel = true;
                VelbebexData.showController = false;
                reLoadPlayer.isReload = false;
                GameObject content2 = CreateCommonContrrol(commonPlayerController.format_not_recognition);
                content2.GetComponent<reLoadPlayer>().clearEvent();
                reLoadPlayer.OnPlayerBack += BackManage.Instance.player_back;
                content2.GetComponent<reLoadPlayer>().SetContent(Localization.Get("Player_Prepareing_failed"));
                VelbebexInput.SetCrosshairActive(true);
                SDKNative.instance.setHamingBirdShow(true);
                break;
            // Reuses or creates the Try_Recontent overlay and records the unsupported-resolution
            // event, without a timer or crosshair change.
            case MsgID.PVR_CODEC_ERROR_66P_SOFT4K:
                SwitchLigth(true);
                DestroyCommonContrrol();
                GameObject tryRecontent1 = getObject(commonPlayerController.Try_Recontent);
                if (tryRecontent1 == null)
                {
                    tryRecontent1 = CreateCommonContrrol(commonPlayerController.Try_Recontent);
                }
                VelbebexData._ErroEvent = VelbebexData.erroEvent.Player_Not_Support_Resolutions;
                break;

        }
    }


    /// <summary>
    /// Each call starts a new, independent 20 s countdown.
    /// </summary>
    public void TimerTryRecontent() {
        StartCoroutine("StartTime");
    }
    /// <summary>
    /// After 20 s, looks up the reconnect overlay by name. If the overlay was destroyed or renamed
    /// in the meantime, for example by PVR_CODEC_ERROR_NONE, nothing happens. Otherwise it hides
    /// the overlay and panels, clears the network status, and asks the user to reload or go back.
    /// </summary>
    private IEnumerator StartTime() {
        yield return new WaitForSeconds(20f);
        TryRecontent = GameObject.Find("Video_Try_Recontent");
        if (TryRecontent != null)
        {
            if (TryRecontent.activeSelf)
            {
                TryRecontent.SetActive(false);
            }
            if (UIManager.Instance.panelType != UIManager.PanelType.None)
            {
                UIManager.Instance.HidePanel(UIManager.Instance.panelType);
            }
            UIManager.Instance.isShowPanel = true;
            VelbebexData.showController = false;
            SingleTon<MsgManager>.Instance.SendMsg(MsgID.MedaiPlayerBufferingEnd, null);
            SingleTon<WingConfirmManager>.Instance.Show(Localization.Get("Network_connection_failed"), "重新加载", "返回",
               new Vector3(0, 28f, -95f), new Vector3(1, 1, 1), false, Try_Recontent_confirmAct, 2);
            VelbebexInput.SetCrosshairActive(true);
            SDKNative.instance.setHamingBirdShow(true);
        }
    }
    /// <summary>
    /// Overlay found by StartTime; Try_Recontent_confirmAct shows it again on reload.
    /// </summary>
    GameObject TryRecontent;
    /// <summary>
    /// 0 is the first button, reload: it shows the overlay again and restarts the 20 s timer. Other
    /// values go back. Either way isDataNetShow is reset and the controller is re-enabled.
    /// </summary>
    private void Try_Recontent_confirmAct(int value)
    {   
        
        if (value == 0)
        {
            if (TryRecontent != null)
            {
                if (!TryRecontent.activeSelf)
                {
                    TryRecontent.SetActive(true);
                }
            }
            else {
                // Reached when StartTime found no overlay, so one is fetched or created and the
                // reconnect event is recorded again.
                GameObject tryRecontent = getObject(commonPlayerController.Try_Recontent);
                if (tryRecontent == null)
                {
                    tryRecontent = CreateCommonContrrol(commonPlayerController.Try_Recontent);
                }
                VelbebexData._ErroEvent = VelbebexData.erroEvent.Try_Recontent;
                tryRecontent.SetActive(true);
            }
            TimerTryRecontent();
        }
        else
        {
            BackManage.Instance.player_back();
        }
        isDataNetShow = false;
        UIManager.Instance.isShowPanel = false;
        VelbebexData.showController = true;
    }
    /// <summary>
    /// Reload handler from the end screen. If reTryVideoPlayer returns false, a WLAN confirm goes
    /// to confirmAct. If it succeeds after the end was reached, playback rewinds to 0 and the
    /// controller is restored.
    /// </summary>
    public void tryplay()
    {


        if (SDKNative.DeviceAPI.EndReached())
        {

            if (!SDKNative.DeviceAPI.reTryVideoPlayer())
            {
                if (UIManager.Instance.panelType != UIManager.PanelType.None)
                {
                    UIManager.Instance.HidePanel(UIManager.Instance.panelType);
                }

                UIManager.Instance.isShowPanel = true;

                VelbebexData.showController = false;
                SingleTon<WingConfirmManager>.Instance.Show(Localization.Get("Toast_Play_WLAN_Notice"), "继续", "取消",
                   new Vector3(0, 28f, -95f), new Vector3(1, 1, 1), false, confirmAct, 2);
                return;
            }
            else {
                videoPlayer.setTime(0);
                showCrosshair(false);
                SDKNative.instance.setHamingBirdShow(false);
                UIManager.Instance.isShowPanel = false;
                VelbebexData.showController = true;
            }
        }
        else {
            if (!SDKNative.DeviceAPI.reTryVideoPlayer())
            {
                if (UIManager.Instance.panelType != UIManager.PanelType.None)
                {
                    UIManager.Instance.HidePanel(UIManager.Instance.panelType);
                }

                UIManager.Instance.isShowPanel = true;

                VelbebexData.showController = false;
                SingleTon<WingConfirmManager>.Instance.Show(Localization.Get("Toast_Play_WLAN_Notice"), "继续", "取消",
                   new Vector3(0, 28f, -95f), new Vector3(1, 1, 1), false, confirmAct, 2);
                return;
            }

        }
    }

    /// <summary>
    /// Callback for the WLAN error dialog: nonzero continues playback, 0 goes back; either way the
    /// panel flag is cleared and the controller re-enabled.
    /// </summary>
    private void confirmAct1(int value)
    {
        if (value != 0)
        {
            SDKNative.DeviceAPI.allowPlay();
            if (SDKNative.DeviceAPI.EndReached()) {
                videoPlayer.setTime(0);
            }
            isNotWifi = true;
            showCrosshair(false);
            SDKNative.instance.setHamingBirdShow(true);
        }
        else {
            BackManage.Instance.player_back();
        }
        UIManager.Instance.isShowPanel = false;
        VelbebexData.showController = true;
    }
    /// <summary>
    /// Callback for the tryplay dialog, whose buttons are continue then cancel, so here 0 continues
    /// and the other value goes back.
    /// </summary>
    private void confirmAct(int value) {
        if (value == 0)
        {
            SDKNative.DeviceAPI.allowPlay();
            if (SDKNative.DeviceAPI.EndReached())
            {
                videoPlayer.setTime(0);
            }
            isNotWifi = true;
            showCrosshair(false);
            SDKNative.instance.setHamingBirdShow(true);
        }
        else {
            BackManage.Instance.player_back();
        }
        UIManager.Instance.isShowPanel = false;
        VelbebexData.showController = true;
    }
    
    /// <summary>
    /// 控制picoinput是否出现射线
    /// </summary>
    /// <param name="_istrue"></param>
    public void showCrosshair(bool _istrue) {
        // true always shows the ray; false hides it only when VelbebexInput.isshowcontroller is
        // false, so the ray stays while the controller is shown.
        if (_istrue)
        {
            VelbebexInput.SetCrosshairActive(true);
        }
        else if (!VelbebexInput.isshowcontroller)
        {
            VelbebexInput.SetCrosshairActive(false);
        }
        
    }
}
