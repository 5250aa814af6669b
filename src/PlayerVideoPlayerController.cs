/*
 * Connects the on-screen controls (play and pause, seek, 2D/3D mode, settings, volume and view
 * lock) to the PlayerVideoPlayer on the same GameObject, and keeps the time labels, progress
 * slider and buffering indicator in step with it. Start finds scene objects by name or tag and
 * registers UIEventListener handlers; a flat player also sets up the progress bar, the auto-hide
 * timer, the settings panel and the view lock, while a 360 player skips these and refreshes its
 * time label once a second. Player events arrive as strings in CallbackMedaiPlayerEvent, which
 * switches button sprites, panel visibility, buffering text and the network timer. The two
 * System.Timers timers only set volatile flags, and Update acts on those flags on the main thread.
 * Played time is sampled every second and reported at 30 s, every 60 s between event 260 and event
 * 261 or 262, on application pause and on quit, either to a web API or to a local database
 * depending on login state.
 */
using System.Collections;
using DG.Tweening;
using LitJson;
using UnityEngine;

public class PlayerVideoPlayerController : MonoBehaviour, ICallBack
{

    /// <summary>
    /// Every object with the controller button tag. Start gives each one OnButtonClick and
    /// OnControllerPanelObjsHover, and OnButtonClick branches on the object's name.
    /// </summary>
    GameObject[] videoPlayerControllerButtons;
    GameObject screen;

    PlayerVideoPlayer playerVideoPlayer;
    /// <summary>
    /// Fetched in Start only for a flat player. The Mode click fetches it again if it is still
    /// null.
    /// </summary>
    PlayerVideoScreen playerVideoScreen;

    GameObject playAndPauseBtn;
    GameObject modeBtn;

    GameObject progressBar;
    GameObject progressBarStart;
    GameObject progressBarEnd;

    GameObject floatTimeText;
    GameObject VideoLengthText;
    GameObject VideoCurrentTimeText;

    GameObject ProjectorObject;

    GameObject VideoNameText;
    GameObject BufferingPercentageText;
    GameObject BufferingIcon;

    /// <summary>
    /// World-space X of the left and right edges of the progress bar's collider. InitProgressBar
    /// measures them once and they are not recomputed if the bar moves later.
    /// </summary>
    float progressBarStartX;
    float progressBarEndX;

    bool IsNeedSetTime = false;
    /// <summary>
    /// True while the cursor is over the progress bar. While it is set, Update moves and refreshes
    /// the floating time label every frame.
    /// </summary>
    bool UpdateFloatTimeText = false;

    /// <summary>
    /// Starts true because the panel is visible when the scene loads. SetControllerPanelVisibility
    /// keeps it in step, and both the timeout path and the OK-button path read it.
    /// </summary>
    private bool IsVideoControllerPanelVisible = true;

    private System.Timers.Timer ControllerPanelVisibilityTimer;

    private System.Timers.Timer NetworkStatusTimer;

    /// <summary>
    /// Declared volatile because the timers' Elapsed handlers write these flags on a pool thread,
    /// while Update reads and clears them on the main thread.
    /// </summary>
    private volatile bool IsNetworkStatusTimerElapsed;
    private volatile bool IsControllerPanelTimerElapsed;

    GameObject ControllerPanel;
    Vector3 ControllerPanelPosition;

    GameObject[] SystemInfoObjs;

    Texture2D CinemaLightOnTexture;
    Texture2D CinemaLightOffTexture;
    /// <summary>
    /// Stays true until the first report at 30 s of playback, so CustomUpdate makes that report
    /// once per controller instance.
    /// </summary>
    bool FirstTimeReportPlayedTime = true;

    /// <summary>
    /// Read once from PlayerVideoPlayer in Start. Most flat-only setup steps and handlers branch on
    /// it.
    /// </summary>
    private bool Is360Player = false;

    /// <summary>
    /// Static, so it is shared by every instance. It is true while the pointer is over a
    /// controller-panel object, and the OK button only shows or toggles the panel while it is
    /// false.
    /// </summary>
    public static bool IsObjectHover = false;
    public static bool IsControllerInitDone = false;

    /// <summary>
    /// While false, leaving a panel object does not restart the hide countdown. Event 265 clears it
    /// and a play/pause click sets it again.
    /// </summary>
    public static bool IsTrigAutoHide = true;
    GameObject SettingsPanel;
    PlayerVideoPlayerSettings SettingsInstance;

    private KeypadEventDispatcher KeypadEventDispatcherInstance;

    private PlayerViewLock PlayerViewLockInstance;

    private GameObject ZenvidexSourceObj;
    /// <summary>
    /// True from a buffering report below 10000 until a report of exactly 10000. While it is true,
    /// CustomUpdate does not move the slider.
    /// </summary>
    private bool IsVideoBuffering;

    /// <summary>
    /// Starts at -1 so that a first report of 0 is not taken for a repeat. Each later report equal
    /// to the previous one is dropped.
    /// </summary>
    private float PreviousBufferPercentage = -1;
    /// <summary>
    /// Time.time of the last 0% buffering report. It decides whether reaching 10000 came soon
    /// enough to cancel the network timer.
    /// </summary>
    private float BufferStartTime = 0f;


    /// <summary>
    /// Records whether onVideoPause(true) actually paused a playing video. The matching resume only
    /// restarts playback that this controller paused itself.
    /// </summary>
    private bool ShouldResumePlayOnAppResume;

    /// <summary>
    /// Last sampled playback position in milliseconds. RecordVideoPlayTime sends it as whole
    /// seconds.
    /// </summary>
    private long VideoPlayedTime;

    /// <summary>
    /// Handle to the 60-second reporting loop, or null when the loop is not running. This lets
    /// event 260 start at most one loop at a time.
    /// </summary>
    private Coroutine RecordVideoPlayTimeCoroutine;

    void Start()
    {
        Debug.Log("MediaController start");
        ZenvidexSourceObj = GameObject.Find("ZenvidexSource");
        // CustomUpdate is started before playerVideoPlayer is assigned. Its first iteration waits
        // one second, so Start has finished by the time it reads the player.
        StartCoroutine(CustomUpdate());

        playAndPauseBtn = GameObject.Find("PlayAndPause");
        modeBtn = GameObject.Find("Mode");
        playerVideoPlayer = gameObject.GetComponent<PlayerVideoPlayer>();
        Is360Player = playerVideoPlayer.GetIs360Player();
        if (!Is360Player)
        {
            playerVideoScreen = playerVideoPlayer.GetComponent<PlayerVideoScreen>();
            GetCinemaTexture();
        }
        // FindGameObjectsWithTag returns only active objects, so buttons that are inactive at this
        // point get no handlers.
        videoPlayerControllerButtons = GameObject.FindGameObjectsWithTag(PlayerVideoPlayerConstants.ControllerBtnTag);
        Debug.Log("component length is:" + videoPlayerControllerButtons.Length);
        for (int i = 0; i < videoPlayerControllerButtons.Length; i++)
        {
            UIEventListener.Get(videoPlayerControllerButtons[i]).onClick += OnButtonClick;
            UIEventListener.Get(videoPlayerControllerButtons[i]).onHover += OnControllerPanelObjsHover;
        }
        if (Instances.VolumeProgressBar != null)
        {
            // The volume bar and its background count as panel objects too. Hovering them stops
            // the hide countdown like any button would.
            UIEventListener.Get(Instances.VolumeProgressBar).onHover += OnControllerPanelObjsHover;
        }
        if (Instances.VolumeProgressBarBG != null)
        {
            UIEventListener.Get(Instances.VolumeProgressBarBG).onHover += OnControllerPanelObjsHover;
        }

        // Everything in this block is flat-player only. A 360 player has no progress bar, hide
        // timer, settings panel or view lock wired here.
        if (!Is360Player)
        {
            ProjectorObject = GameObject.Find("Projector");
            InitFloatTimeText();
            InitProgressBar();
            // The hide timer is only created when auto-hide is on. StartTimer checks the same
            // constant before using it.
            if (PlayerVideoPlayerConstants.ControllerAutoHide)
            {
                InitTimer();
            }
            ControllerPanel = GameObject.Find("VideoController");

            ControllerPanelPosition = ControllerPanel.transform.localPosition;
            SystemInfoObjs = GameObject.FindGameObjectsWithTag(PlayerVideoPlayerConstants.SystemInfoObjsTag);
            InitSettingsPanel();
            InitViewLockRelated();
            // The Mode button shows the target of its next toggle: a 3D video gets the 2D sprite,
            // and the other way round.
            UpdateControllerButtonText(modeBtn, playerVideoPlayer.GetIs3DVideo() ? PlayerVideoPlayerConstants.ControllerBtnText_2D : PlayerVideoPlayerConstants.ControllerBtnText_3D);
        }
        // Run as a coroutine because PlayerMediaInfo.MediaName may still be empty when Start runs.
        StartCoroutine(InitVideoNameText());
        InitVideoProviderInfo();
        InitTimeDisplayText();
        // The buffering indicator shows the loading text from startup until event 260, event 266
        // or a buffering report of 10000 hides it.
        InitBufferingStateObjs();
        IsControllerInitDone = true;
        // The network timer is only created here. It is started later, by a 0% buffering report.
        InitNetworkStatusTimer();
        if (Is360Player)
        {
            // For a 360 player, the current-time label is refreshed every second, starting after
            // one second. OnDestroy cancels this by method name.
            InvokeRepeating("Show360PlayerTime", 1f, 1f);
        }
    }

    private void InitSettingsPanel()
    {
        SettingsPanel = GameObject.Find("SettingsPanel");
        SettingsInstance = SettingsPanel.GetComponent<PlayerVideoPlayerSettings>();
    }

    IEnumerator InitVideoNameText()
    {
        VideoNameText = GameObject.Find(PlayerVideoPlayerConstants.VideoNameTextObjName);

        // Polls once per frame. There is no timeout, so the label stays unset for as long as the
        // name is null or empty.
        while (PlayerMediaInfo.MediaName == null || PlayerMediaInfo.MediaName.Equals(string.Empty))
        {
            yield return 0;
        }

        VideoNameText.GetComponent<UILabel>().text = PlayerMediaInfo.MediaName;

        // A positive offset from CalculateOffsetToFit means the name does not fit the label. In
        // that case the label pivots right and its child "Label" is shown with an ellipsis.
        if (VideoNameText.GetComponent<UILabel>().CalculateOffsetToFit(PlayerMediaInfo.MediaName) > 0)
        {
            VideoNameText.GetComponent<UIWidget>().pivot = UIWidget.Pivot.Right;
            VideoNameText.transform.FindChild("Label").gameObject.SetActive(true);
            VideoNameText.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "...";
        }
        else
        {
            VideoNameText.GetComponent<UIWidget>().pivot = UIWidget.Pivot.Center;
            VideoNameText.transform.FindChild("Label").gameObject.SetActive(false);
            if (ZenvidexSourceObj != null)
            {
                // A duration of 0 makes the move instant. For example, with a name width of 200
                // and a source-object width of 60, the source object moves to local x = 100 + 30 =
                // 130.
                ZenvidexSourceObj.transform.DOLocalMoveX(VideoNameText.GetComponent<UIWidget>().width / 2 + ZenvidexSourceObj.GetComponent<UIWidget>().width / 2, 0);
            }
        }
    }

    private void InitVideoProviderInfo()
    {
        PlayerMediaInfo mediaInfoInstance = gameObject.GetComponent<PlayerMediaInfo>();
        if (mediaInfoInstance != null && ZenvidexSourceObj != null)
        {
            if (mediaInfoInstance.IsZenvidexMediaResource())
            {
                // Shown or hidden through alpha rather than SetActive, so the object stays active
                // and GameObject.Find can still reach it.
                ZenvidexSourceObj.GetComponent<UILabel>().alpha = 1;
                // Shifts the name left by half the badge's scaled width so the name and badge
                // together stay centred. InitVideoNameText finds VideoNameText before it waits
                // for the media name.
                VideoNameText.transform.DOLocalMoveX(VideoNameText.transform.localPosition.x - ZenvidexSourceObj.GetComponent<UIWidget>().width * VideoNameText.transform.localScale.x / 2, 0);
            }
            else
            {
                ZenvidexSourceObj.GetComponent<UILabel>().alpha = 0;
            }
        }
        else
        {
            Debug.LogError("InitVideoProviderLogo MediaInfo or ZenvidexSourceObj is null!");
        }

    }

    void InitFloatTimeText()
    {
        // Found before being deactivated because GameObject.Find does not return inactive objects.
        floatTimeText = GameObject.Find(PlayerVideoPlayerConstants.FloatTimeTextObjName);
        floatTimeText.SetActive(false);
    }

    void InitTimeDisplayText()
    {
        VideoLengthText = GameObject.Find(PlayerVideoPlayerConstants.VideoLengthTextObjName);
        VideoCurrentTimeText = GameObject.Find(PlayerVideoPlayerConstants.VideoCurrentTimeTextObjName);
    }

    void InitProgressBar()
    {
        progressBar = GameObject.Find(PlayerVideoPlayerConstants.ProgressBarObjName);
        // The delegate is bound by the method name as a string, so renaming OnProgressBarChange
        // silently breaks the binding.
        progressBar.GetComponent<UISlider>().onChange.Add(new EventDelegate(this, "OnProgressBarChange"));
        UIEventListener.Get(progressBar).onHover += OnProgressBarHover;
        UIEventListener.Get(progressBar).onPress += OnProgressBarPress;
        // Collider bounds are in world space. For example, a bar centred at x = 0 with a width of
        // 4 gives a start of -2 and an end of 2.
        progressBarStartX = progressBar.transform.position.x - progressBar.GetComponent<Collider>().bounds.size.x / 2;
        progressBarEndX = progressBar.transform.position.x + progressBar.GetComponent<Collider>().bounds.size.x / 2;
    }
    void InitTimer()
    {
        // A one-shot 5000 ms countdown (AutoReset is false). Each Start begins a single new
        // countdown, and Stop cancels it.
        ControllerPanelVisibilityTimer = new System.Timers.Timer(5000d);

        ControllerPanelVisibilityTimer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
        ControllerPanelVisibilityTimer.AutoReset = false;
        // On the first entry to the cinema the countdown is not started, so the panel stays up
        // until something calls Start on the timer.
        if (!PlayerUtils.IsFirstTimeEnterCinema())
        {
            ControllerPanelVisibilityTimer.Start();
        }
    }

    void InitNetworkStatusTimer()
    {
        // The constant is in seconds and is multiplied by 1000 because System.Timers.Timer takes
        // milliseconds. The timer also fires once only.
        NetworkStatusTimer = new System.Timers.Timer(PlayerVideoPlayerConstants.NetworkStatusAlertShowTimeout * 1000);
        NetworkStatusTimer.Elapsed += new System.Timers.ElapsedEventHandler(NetworkStatusTimer_Elapsed);
        NetworkStatusTimer.AutoReset = false;
    }

    void NetworkStatusTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        // Runs on a worker thread; the alert is handled on the main thread in Update.
        IsNetworkStatusTimerElapsed = true;
    }

    private void ShowNetworkStatusAlertIfRemote()
    {
        PlayerMediaInfo mediaInfoInstance = gameObject.GetComponent<PlayerMediaInfo>();
        // Only remote media gets the alert. It is dismissed after NetworkStatusAlertDismissTimeout
        // seconds through Invoke by method name.
        if (mediaInfoInstance != null && !mediaInfoInstance.IsLocalMediaResource())
        {
            Debug.Log("networkwarning Display network warning!");
            ShowNetworkStatusAlert();
            Debug.Log("networkwarning network warning alert is going to dismiss in 5 seconds");
            Invoke("DismissNetworkStatusAlert", PlayerVideoPlayerConstants.NetworkStatusAlertDismissTimeout);
        }
    }

    void ShowNetworkStatusAlert()
    {
        // The activeSelf checks skip redundant SetActive calls, and a missing alert object is
        // ignored.
        if (Instances.NetworkStatusAlert != null && !Instances.NetworkStatusAlert.activeSelf)
        {
            Instances.NetworkStatusAlert.SetActive(true);
        }
    }

    void DismissNetworkStatusAlert()
    {
        if (Instances.NetworkStatusAlert != null && Instances.NetworkStatusAlert.activeSelf)
        {
            Instances.NetworkStatusAlert.SetActive(false);
        }
    }

    void InitBufferingStateObjs()
    {

        BufferingPercentageText = GameObject.Find(PlayerVideoPlayerConstants.BufferingTextObjName);
        BufferingIcon = GameObject.Find(PlayerVideoPlayerConstants.BufferingIconObjName);
        // The localized loading text is shown until the first real buffering or playback event
        // arrives.
        SetBufferingObjsState(true, Localization.Get("player_loading"));
    }

    void InitViewLockRelated()
    {
        KeypadEventDispatcherInstance = GameObject.Find("KeypadEventDispatcher").GetComponent<KeypadEventDispatcher>();
        if (KeypadEventDispatcherInstance != null)
        {
            // Lets the keypad OK key reach this controller. The dispatcher gets a bool back that
            // says whether this controller acted on the press.
            KeypadEventDispatcherInstance.SetKeypadOKButtonCallbackForController(OnJoystickOkButtonClicked);
        }
        PlayerViewLockInstance = GameObject.Find("ViewLock").GetComponent<PlayerViewLock>();
    }

    /// <summary>
    /// Obtain texture.
    /// </summary>
    void GetCinemaTexture()
    {
        CinemaLightOnTexture = playerVideoPlayer.GetCinemaTexture(true);
        CinemaLightOffTexture = playerVideoPlayer.GetCinemaTexture(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The timer flags are consumed first and cleared before acting, so each timer expiry is
        // handled exactly once on the main thread.
        if (IsNetworkStatusTimerElapsed)
        {
            IsNetworkStatusTimerElapsed = false;
            ShowNetworkStatusAlertIfRemote();
        }
        if (IsControllerPanelTimerElapsed)
        {
            IsControllerPanelTimerElapsed = false;
            HideControllerPanelOnTimeout();
        }
        if (UpdateFloatTimeText)
        {
            CreateFloatTimeText();
        }
        // Keypad 7 goes through the same resume path as an application resume, so it only restarts
        // playback that onVideoPause paused, and then it calls Recenter. Keypad 8 pauses through
        // the same path.
        if (Input.GetKeyDown(KeyCode.Keypad7))
        {
            onVideoPause(false);
            VelbebexInput.Recenter();
        }
        else if (Input.GetKeyDown(KeyCode.Keypad8))
        {
            onVideoPause(true);
        }

    }
    IEnumerator CustomUpdate()
    {
        while (true)
        {
            // Runs once per second for the life of the object. Unity stops it when the component
            // is destroyed.
            yield return new WaitForSeconds(1f);
            if (progressBar != null && !Is360Player && !IsVideoBuffering)
            {
                // The position is the current time divided by the length. For example, 90 000 ms
                // of 3 600 000 ms gives 0.025. A length of 0 gives a non-finite value rather than
                // an exception.
                progressBar.GetComponentInChildren<UISlider>().value = (float)playerVideoPlayer.getTime() / (float)playerVideoPlayer.getLength();
            }

            VideoPlayedTime = playerVideoPlayer.getTime();
            // getTime is in milliseconds, so 30 * 1000 means 30 seconds of playback.
            if (FirstTimeReportPlayedTime && playerVideoPlayer.getTime() >= 30 * 1000)
            {
                // Add watched movie into database after 30s.
                RecordVideoPlayTime();
                FirstTimeReportPlayedTime = false;
            }
        }
    }


    /// <summary>
    /// With auto-hide on, OK only reveals a hidden panel and restarts the countdown. With auto-hide
    /// off, it toggles the panel. It returns false while a panel object is hovered or in 360 mode.
    /// </summary>
    public bool OnJoystickOkButtonClicked()
    {
        if (!IsObjectHover && !Is360Player)
        {
            if (PlayerVideoPlayerConstants.ControllerAutoHide)
            {
                if (!IsVideoControllerPanelVisible)
                {
                    SetControllerPanelVisibility(true);
                    ControllerPanelVisibilityTimer.Start();
                }
            }
            else
            {
                SetControllerPanelVisibility(!IsVideoControllerPanelVisible);
            }
            return true;
        }
        return false;
    }


    public void OnControllerPanelObjsHover(GameObject obj, bool isOver)
    {
        // During the first cinema visit on a flat player, hover is ignored entirely, and
        // IsObjectHover is not updated either.
        if (PlayerUtils.IsFirstTimeEnterCinema() && !Is360Player)
        {
            return;
        }
        if (!Is360Player)
        {
            if (PlayerVideoPlayerConstants.ControllerAutoHide)
            {
                if (isOver)
                {
                    Debug.Log("timer OnControllerPanelObjsHover----timer.Stop");
                    // Entering any panel object stops the countdown, so the panel cannot hide
                    // under the cursor.
                    ControllerPanelVisibilityTimer.Stop();
                }
                else
                {
                    // While the settings panel is open, leaving a panel object does not restart
                    // the countdown. IsObjectHover is also left unchanged, because of the early
                    // return.
                    if (PlayerVideoPlayerSettings.CurrentVisibility)
                    {
                        return;
                    }
                    Debug.Log("timer OnControllerPanelObjsHover----timer.Start");
                    if (IsTrigAutoHide)
                    {
                        ControllerPanelVisibilityTimer.Start();
                    }
                }
            }
        }
        // In 360 mode this is the only effect of hovering.
        IsObjectHover = isOver;
    }

    void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        // Runs on a thread-pool thread; the panel is hidden on the main thread in Update.
        IsControllerPanelTimerElapsed = true;
    }

    /// <summary>
    /// Called from Update after the hide countdown expires.
    /// </summary>
    private void HideControllerPanelOnTimeout()
    {
        Debug.Log("timer Timer_Elapsed----IsVideoControllerPanelVisible :" + IsVideoControllerPanelVisible);
        if (IsVideoControllerPanelVisible)
        {
            SetControllerPanelVisibility(false);
            // Clears the hover flag so that the next OK press is not blocked by a hover state left
            // over from the now-hidden panel.
            IsObjectHover = false;
        }
    }

    public void StartTimer()
    {
        if (PlayerVideoPlayerConstants.ControllerAutoHide)
        {
            // StartTimer does nothing when auto-hide is off, because the timer was never created
            // in that case.
            ControllerPanelVisibilityTimer.Start();
        }
    }

    public void SetControllerPanelVisibility(bool isVisible)
    {
        if (isVisible)
        {
            // TweenAlpha.Begin with a duration of 0 sets the alpha at once. The child UIPanel
            // alpha is then set directly as well.
            TweenAlpha.Begin(ControllerPanel, 0f, 1f);
            ControllerPanel.GetComponentInChildren<UIPanel>().alpha = 1f;
            for (int i = 0; i < SystemInfoObjs.Length; i++)
            {
                SystemInfoObjs[i].SetActive(true);
                // System info objects are reactivated first and become opaque after a 0.2-second
                // delay.
                TweenAlpha.Begin(SystemInfoObjs[i], 0f, 1f).delay = .2f;
            }
            VelbebexInput.ShowCrosshair();
        }
        else
        {
            TweenAlpha.Begin(ControllerPanel, 0f, 0f);
            ControllerPanel.GetComponentInChildren<UIPanel>().alpha = 0f;

            for (int i = 0; i < SystemInfoObjs.Length; i++)
            {
                // Entries can become null if those objects are destroyed after Start collected
                // them. Such entries are logged and skipped.
                if (SystemInfoObjs[i] != null)
                {
                    TweenAlpha.Begin(SystemInfoObjs[i], 0f, 0f);
                    SystemInfoObjs[i].SetActive(false);
                }
                else
                {
                    Debug.LogWarning("When hide Obj SystemInfoObjs[" + i + "],this obj is null!");
                }

            }
            if (Instances.VolumeProgressBar != null)
            {
                if (Instances.VolumeProgressBar.activeSelf)
                {
                    // Hiding the panel also closes the volume bar so it does not stay on screen by
                    // itself.
                    Instances.VolumeProgressBar.SetActive(false);
                }
            }
            else
            {
                Debug.Log("Instances.VolumeProgressBar is null!");
            }
            VelbebexInput.HideCrosshair();
        }
        IsVideoControllerPanelVisible = isVisible;
        if (PlayerViewLockInstance != null)
        {
            // The view-lock button follows the panel's visibility whenever a view-lock instance
            // was found.
            PlayerViewLockInstance.SetLockButtonVisibility(isVisible);
        }
    }

    public void OnButtonClick(GameObject obj)
    {
        // During the first cinema visit on a flat player, button clicks are ignored.
        if (PlayerUtils.IsFirstTimeEnterCinema() && !Is360Player)
        {
            return;
        }

        string btnName = obj.name;
        Debug.Log("MediaController---Button " + btnName + " is Clicked");
        // The dispatch is by GameObject name, so renaming a scene button disconnects it from its
        // action. Names that match no case do nothing.
        switch (btnName)
        {
            case "PlayAndPause":
                int playState = playerVideoPlayer.GetPlayState();
                Debug.Log("Current play state is:" + playState);

                if (playState == PlayerVideoPlayerConstants.PLAY_STATE_PLAYING)
                {
                    playerVideoPlayer.pause();
                }
                else if (playState == PlayerVideoPlayerConstants.PLAY_STATE_PAUSED)
                {
                    playerVideoPlayer.resume();
                }
                else
                {
                    // Any play state other than playing or paused starts playback from the
                    // beginning with play().
                    playerVideoPlayer.play();
                }
                // Turns auto-hide back on after event 265 turned it off.
                IsTrigAutoHide = true;
                break;
            case "Backward":
                playerVideoPlayer.backward(PlayerVideoPlayerConstants.BackwardForwardLength);
                break;
            case "Forward":
                playerVideoPlayer.forward(PlayerVideoPlayerConstants.BackwardForwardLength);
                break;
            case "Mode":
                if (playerVideoScreen == null)
                {
                    // A 360 player skipped this lookup in Start, so it is done lazily on the first
                    // Mode click.
                    playerVideoScreen = gameObject.GetComponent<PlayerVideoScreen>();
                }
                if (playerVideoScreen != null)
                {
                    PlayerConstants.ScreenType screenType = playerVideoScreen.GetCurrentScreenType();

                    Debug.Log("Current Screen type is:" + screenType);
                    // Switches the screen between 2D and 3D, then gives the button the sprite for
                    // the mode it would switch to next.
                    if (screenType == PlayerConstants.ScreenType.ScreenType2D)
                    {
                        playerVideoScreen.InitScreen(PlayerConstants.ScreenType.ScreenType3D);
                        UpdateControllerButtonText(obj, PlayerVideoPlayerConstants.ControllerBtnText_2D);

                    }
                    else
                    {
                        playerVideoScreen.InitScreen(PlayerConstants.ScreenType.ScreenType2D);
                        UpdateControllerButtonText(obj, PlayerVideoPlayerConstants.ControllerBtnText_3D);
                    }
                }
                else
                {
                    Debug.LogError("playerVideoScreen is null!!!");
                }
                break;
            case "Settings":
                // The settings panel and the volume bar close each other when opened, so at most
                // one of them is open after a click.
                SettingsInstance.SetVisibility(!PlayerVideoPlayerSettings.CurrentVisibility);
                if (Instances.VolumeProgressBar.activeSelf)
                {
                    Instances.VolumeProgressBar.SetActive(false);
                }
                break;
            case "FullScreen":
                if (PlayerViewLockInstance != null)
                {
                    PlayerViewLockInstance.LockView(true);
                }
                break;
            case "Volume":
                Instances.VolumeProgressBar.SetActive(!Instances.VolumeProgressBar.activeSelf);
                if (PlayerVideoPlayerSettings.CurrentVisibility)
                {
                    SettingsInstance.SetVisibility(false);
                }
                break;
        }
    }

    /// <summary>
    /// The text argument is only a key for choosing a sprite. Both spriteName and the button's
    /// normalSprite are set so that hover and press states return to the new sprite. Text that
    /// matches no constant changes nothing.
    /// </summary>
    public void UpdateControllerButtonText(GameObject obj, string text)
    {
        if (text.Equals(PlayerVideoPlayerConstants.ControllerBtnText_Pause))
        {
            // Play and pause have separate sprites for the 360 player. The 2D and 3D sprites do
            // not.
            if (!Is360Player)
            {
                obj.GetComponentInChildren<UISprite>().spriteName = PlayerVideoPlayerConstants.SpriteName_Pause;
                obj.GetComponentInChildren<UIButton>().normalSprite = PlayerVideoPlayerConstants.SpriteName_Pause;
            }
            else
            {
                obj.GetComponentInChildren<UISprite>().spriteName = PlayerVideoPlayerConstants.SpriteName_Pause_360;
                obj.GetComponentInChildren<UIButton>().normalSprite = PlayerVideoPlayerConstants.SpriteName_Pause_360;
            }
        }
        else if (text.Equals(PlayerVideoPlayerConstants.ControllerBtnText_Play))
        {
            if (!Is360Player)
            {
                obj.GetComponentInChildren<UISprite>().spriteName = PlayerVideoPlayerConstants.SpriteName_Play;
                obj.GetComponentInChildren<UIButton>().normalSprite = PlayerVideoPlayerConstants.SpriteName_Play;
            }
            else
            {
                obj.GetComponentInChildren<UISprite>().spriteName = PlayerVideoPlayerConstants.SpriteName_Play_360;
                obj.GetComponentInChildren<UIButton>().normalSprite = PlayerVideoPlayerConstants.SpriteName_Play_360;
            }

        }
        else if (text.Equals(PlayerVideoPlayerConstants.ControllerBtnText_2D))
        {
            obj.GetComponentInChildren<UISprite>().spriteName = PlayerVideoPlayerConstants.SpriteName_2D;
            obj.GetComponentInChildren<UIButton>().normalSprite = PlayerVideoPlayerConstants.SpriteName_2D;
        }
        else if (text.Equals(PlayerVideoPlayerConstants.ControllerBtnText_3D))
        {
            obj.GetComponentInChildren<UISprite>().spriteName = PlayerVideoPlayerConstants.SpriteName_3D;
            obj.GetComponentInChildren<UIButton>().normalSprite = PlayerVideoPlayerConstants.SpriteName_3D;
        }
    }


    public void OnProgressBarChange()
    {
        // Both labels read the player rather than the slider, so they show the actual position and
        // length.
        VideoLengthText.GetComponent<UILabel>().text = transferTimeToTimeText(playerVideoPlayer.getLength());
        VideoCurrentTimeText.GetComponent<UILabel>().text = transferTimeToTimeText(playerVideoPlayer.getTime());
    }

    public void OnProgressBarHover(GameObject obj, bool isOver)
    {
        if (PlayerUtils.IsFirstTimeEnterCinema())
        {
            return;
        }
        OnControllerPanelObjsHover(obj, isOver);
        // This percentage is only logged. CreateFloatTimeText works out the same value again each
        // frame.
        float percentage = (UICamera.lastWorldPosition.x - progressBarStartX) / (progressBarEndX - progressBarStartX);
        Debug.Log("cursor position x is:" + UICamera.lastWorldPosition.x + ",percentage is:" + percentage);
        if (isOver)
        {
            UpdateFloatTimeText = true;
        }
        else
        {
            UpdateFloatTimeText = false;
            DestroyFloatTimeText();
        }
    }

    void CreateFloatTimeText()
    {
        // For example, with a bar from -2 to 2 and the cursor at 1, the percentage is 0.75. A
        // length of 7 200 000 ms then gives 5 400 000 ms, shown as "01:30:00". The value is not
        // clamped when the cursor is outside the bar.
        float percentage = (UICamera.lastWorldPosition.x - progressBarStartX) / (progressBarEndX - progressBarStartX);
        long cursorTime = (long)(percentage * playerVideoPlayer.getLength());
        floatTimeText.SetActive(true);
        floatTimeText.transform.position = new Vector3(UICamera.lastWorldPosition.x, floatTimeText.transform.position.y, floatTimeText.transform.position.z);
        floatTimeText.GetComponent<UILabel>().text = transferTimeToTimeText(cursorTime);
        Debug.Log("cursor point time is:" + transferTimeToTimeText(cursorTime));
    }
    void DestroyFloatTimeText()
    {
        floatTimeText.SetActive(false);
    }

    void Show360PlayerTime()
    {
        if (VideoCurrentTimeText != null)
        {
            VideoCurrentTimeText.GetComponent<UILabel>().text = transferTimeToTimeText(playerVideoPlayer.getTime());
        }
        else
        {
            Debug.LogError("VideoCurrentTimeText is null! Please check it!!!");
        }
    }

    /// <summary>
    /// Formats milliseconds as two-digit hours, minutes and seconds. For example, 3 725 000 ms is 1
    /// h 2 min 5 s and gives "01:02:05".
    /// </summary>
    string transferTimeToTimeText(long time)
    {
        long miliSecond = (time % 1000);
        long tenthMiliSecond = (miliSecond) / 100;
        long miliCentiSecond = (miliSecond % 100) / 10;

        long second = (time / 1000) % 60;
        long secondTen = (second) / 10;
        long secondOne = (second) % 10;

        long minute = (time / 1000 / 60) % 60;
        long minuteTen = (minute) / 10;
        long minuteOne = (minute) % 10;

        // Hours do not wrap at 24. For example, 100 hours gives hourTen 10 and produces
        // "100:00:00".
        long hour = (time / 1000 / 60 / 60);
        long hourTen = (hour) / 10;
        long hourOne = (hour) % 10;
        return hourTen + "" + hourOne + ":" + minuteTen + "" + minuteOne + ":" + secondTen + "" + secondOne;
    }

    /// <summary>
    /// If video is playing and progressbar is hovered and pressed, set playing progress.
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="isPressed"></param>
    void OnProgressBarPress(GameObject obj, bool isPressed)
    {
        if (PlayerUtils.IsFirstTimeEnterCinema())
        {
            return;
        }
        // Only the press-down event seeks. Releasing the press does nothing here.
        if (!isPressed)
        {
            return;
        }

        float curPercentage = progressBar.GetComponentInChildren<UISlider>().value;
        // For example, a length of 600 000 ms and a slider value of 0.5 seek to 300 000 ms.
        long timeToSet = (long)(playerVideoPlayer.getLength() * curPercentage);
        Debug.Log("OnProgressBarChange:   current percentage is:" + curPercentage + ",video length is:" + playerVideoPlayer.getLength() + ",time to set is:" + timeToSet);

        playerVideoPlayer.setTime(timeToSet);

    }

    /// <summary>
    /// Splits an event string of the form "code#payload" into its parts.
    /// </summary>
    char[] seperator = new char[] { '#' };

    /// <summary>
    /// Player callback Handler.
    /// </summary>
    /// <param name="eventType"></param>
    public void CallbackMedaiPlayerEvent(string eventType)
    {
        string eventTypeAfterHandle = eventType;
        // Only the text before the first '#' is parsed as the code. int.Parse throws on a
        // non-numeric code, and codes with no case are ignored.
        if (eventType.Contains("#"))
        {
            eventTypeAfterHandle = eventType.Split(seperator)[0];
        }

        Debug.Log("[jdoe]CallbackMedaiPlayerEvent:  eventType is:" + eventType + ",eventTypeAfterHandle is:" + eventTypeAfterHandle);
        int intEventType = int.Parse(eventTypeAfterHandle);
        switch (intEventType)
        {
            // Sets the play sprite and turns the light on. The panel is then forced visible with
            // auto-hide stopped, until a play/pause click turns IsTrigAutoHide on again.
            case 265:
                UpdateControllerButtonText(playAndPauseBtn, PlayerVideoPlayerConstants.ControllerBtnText_Play);
                MakeCinemaLightOn(true);
                if (!Is360Player)
                {
                    SetControllerPanelVisibility(true);
                    ControllerPanelVisibilityTimer.Stop();
                }
                else
                {
                    Player360UIControl.Instance.Set360ControlPanelVisibility(true);
                    Player360UIControl.Instance.StopAutoHideTimer();
                }
                IsTrigAutoHide = false;

                break;
            case 260:
                // Calls SeekToPlay, hides the buffering indicator and starts the 60-second
                // reporting loop if it is not already running. It then sets the pause sprite and
                // turns the light off.
                playerVideoPlayer.SeekToPlay();
                SetBufferingObjsState(false, string.Empty);
                if (RecordVideoPlayTimeCoroutine == null)
                {
                    RecordVideoPlayTimeCoroutine = StartCoroutine(RecordVideoPlayedTime());
                }
                UpdateControllerButtonText(playAndPauseBtn, PlayerVideoPlayerConstants.ControllerBtnText_Pause);
                MakeCinemaLightOn(false);
                break;
            case 12288:
                Debug.Log("HardwareAccelerationError occured!");
                break;
            case 268:
                if (Is360Player)
                {
                    if (VideoCurrentTimeText != null)
                    {
                        VideoCurrentTimeText.GetComponent<UILabel>().text = transferTimeToTimeText(playerVideoPlayer.getTime());
                    }
                    else
                    {
                        Debug.LogError("VideoCurrentTimeText is null! Please check it!!!");
                    }
                }

                break;
            case 262:
                // Event 262 only stops the reporting loop. Event 261 also sets the play sprite and
                // turns the light on.
                ClearRecordPlayedTimeCoroutine();
                break;
            case 261:
                ClearRecordPlayedTimeCoroutine();
                UpdateControllerButtonText(playAndPauseBtn, PlayerVideoPlayerConstants.ControllerBtnText_Play);
                MakeCinemaLightOn(true);
                break;
            case 259:
                // The payload after '#' is shown divided by 100. For example, 4550 shows "45.5%",
                // and only exactly 10000 clears IsVideoBuffering and hides the indicator.
                float percentage = float.Parse(eventType.Split(seperator)[1]);
                if (percentage == PreviousBufferPercentage)
                {
                    // Returning leaves PreviousBufferPercentage unchanged, which is the same value
                    // anyway.
                    return;
                }

                Debug.Log("Buffering.....percentage is:" + percentage);
                if (percentage != 10000)
                {
                    IsVideoBuffering = true;
                    SetBufferingObjsState(true, (percentage / 100).ToString() + "%");
                }
                else
                {
                    IsVideoBuffering = false;
                    SetBufferingObjsState(false, (percentage / 100).ToString() + "%");
                }

                // A 0% report stamps the time and starts the one-shot network timer. If 10000 then
                // arrives within NetworkStatusAlertShowTimeout seconds, the timer is stopped. With
                // a 10 s timeout, 0% at t = 5 and 10000 at t = 12 gives 7 ≤ 10, so the timer
                // stops.
                if (percentage == 0)
                {
                    BufferStartTime = Time.time;
                    Debug.Log("networkwarning Timer start!------>BufferStartTime :" + BufferStartTime);
                    NetworkStatusTimer.Start();
                }
                if (percentage == 10000 && (Time.time - BufferStartTime) <= PlayerVideoPlayerConstants.NetworkStatusAlertShowTimeout)
                {
                    Debug.Log("networkwarning Timer stop!---->Time.time:" + Time.time);
                    NetworkStatusTimer.Stop();
                }
                PreviousBufferPercentage = percentage;


                break;
            case 266:
                // For this event, the buffering indicator is hidden and the network timer is
                // stopped, so only the toast is shown.
                ToastManager.Instance.Show(Localization.Get("player_file_not_support_alert"));
                if (NetworkStatusTimer != null)
                {
                    NetworkStatusTimer.Stop();
                }
                SetBufferingObjsState(false, string.Empty);
                break;
        }
    }

    /// <summary>
    /// Set State of Buffering Texts and Icon
    /// </summary>
    /// <param name="isVisible"></param>
    /// <param name="bufferingPercentage"></param>
    void SetBufferingObjsState(bool isVisible, string bufferingPercentage)
    {

        // Both objects must have been found. If either is missing, nothing changes and an error is
        // logged.
        if (BufferingPercentageText != null && BufferingIcon != null)
        {
            if (isVisible)
            {
                BufferingPercentageText.SetActive(true);
                BufferingPercentageText.GetComponent<UILabel>().text = bufferingPercentage;
            }
            else
            {
                // The text is set before deactivating, so the hidden label keeps the last value.
                BufferingPercentageText.GetComponent<UILabel>().text = bufferingPercentage;
                BufferingPercentageText.SetActive(false);
            }
            // The icon's renderer and its rotation tween are switched together, so the spinner
            // also stops turning when hidden.
            BufferingIcon.GetComponent<SpriteRenderer>().enabled = isVisible;
            BufferingIcon.GetComponent<TweenRotation>().enabled = isVisible;
        }
        else
        {
            Debug.LogError("Either BufferingIcon or BufferingPercentageText is null,please check it!!");
        }
    }



    /// <summary>
    /// Turn off blob light when full screen photosphere video.
    /// </summary>
    /// <param name="isOn"></param>
    void MakeCinemaLightOn(bool isOn)
    {
        if (!Is360Player)
        {
            if (PlayerVideoPlayerConstants.IsBlobLightProjectorOn)
            {
                if (ProjectorObject != null)
                {
                    // The projector's state is the inverse of isOn, so turning the cinema light on
                    // disables the projector.
                    ProjectorObject.GetComponent<Projector>().enabled = !isOn;
                }
            }
        }
    }

    private void OnApplicationPause(bool isPause)
    {
        // Reports on both pause and resume, using VideoPlayedTime as last sampled, which can be up
        // to one second old.
        RecordVideoPlayTime();
        onVideoPause(isPause);
    }

    private void onVideoPause(bool isPause)
    {
        int currentPlayState = playerVideoPlayer.GetPlayState();
        Debug.Log("OnApplicationPause  isPause:" + isPause + ",currentPlayState is:" + currentPlayState);

        if (isPause)
        {
            // Remembers whether this call actually paused a playing video. A later resume acts
            // only on that memory and the paused state.
            if (currentPlayState == PlayerVideoPlayerConstants.PLAY_STATE_PLAYING)
            {
                playerVideoPlayer.pause();
                ShouldResumePlayOnAppResume = true;
            }
            else
            {
                ShouldResumePlayOnAppResume = false;
            }
        }
        else
        {
            if (currentPlayState == PlayerVideoPlayerConstants.PLAY_STATE_PAUSED && ShouldResumePlayOnAppResume)
            {
                playerVideoPlayer.resume();
            }
        }
    }

    private void OnApplicationQuit()
    {
        Debug.Log("OnApplicationQuit");
        RecordVideoPlayTime();
    }

    /// <summary>
    /// Record video played time to server.Add watched movie into database.
    /// </summary>
    private void RecordVideoPlayTime()
    {
        string[] mPlayUriType = null;
        PicoUnityActivity.CallObjectMethod<string[]>(ref mPlayUriType, "getNowPlayUriAttr");
        // The first element of the array returned by the native activity selects the path. For
        // "local" or "unknown", a medium id is needed before anything is recorded.
        Debug.Log("mPlayUriType is:" + mPlayUriType[0]);

        if (mPlayUriType[0].Equals("local") || mPlayUriType[0].Equals("unknown"))
        {
            //local,cloud,unknown
            string mediumId = null;
            PicoUnityActivity.CallObjectMethod<string>(ref mediumId, "getMediumId");
            if (string.IsNullOrEmpty(mediumId) || mediumId.Equals("unknown"))
            {
                Debug.Log("Local video resource,do not record play time!");
                return;
            }

            Debug.Log("Cached video resource,need to record played time!");

        }
        string[] userInfo = null;
        PicoUnityActivity.CallObjectMethod<string[]>(ref userInfo, "getUserInfo");

        // userInfo[0] holds the login state, and userInfo[4] is passed to addMediumHistory.
        if (userInfo == null)
        {
            Debug.LogWarning("UserInfo get from UnityActivity is null!");
            return;
        }
        string loginState = userInfo[0];

        Debug.Log("login is null:" + (loginState == null) + ",Login state:" + loginState);
        //添加登录状态
        if (loginState != null && loginState.Equals("login"))
        {
            //Add video history for login.
            PlayerWebAPI webApi = new PlayerWebAPI();
            webApi.setCallBack(this);
            string mediumId = null;
            string mediumItemId = null;
            PicoUnityActivity.CallObjectMethod<string>(ref mediumId, "getMediumId");
            PicoUnityActivity.CallObjectMethod<string>(ref mediumItemId, "getMediumItemId");
            Debug.Log("addMediumHistory to server,mediumId:" + mediumId + ",mediumItemId:" + mediumItemId + ",PlayedTime:" + VideoPlayedTime);
            // Both branches skip reporting when the player's current position is 0, although what
            // they send is VideoPlayedTime.
            if (playerVideoPlayer.getTime() == 0)
            {
                Debug.Log("Do not record play time ... ...");
            }
            else
            {
                // Milliseconds are converted to whole seconds by integer division. For example,
                // 125 400 ms is sent as "125".
                webApi.addMediumHistory(this, "addMediumHistory", userInfo[4], mediumId, mediumItemId, (VideoPlayedTime / 1000).ToString());
            }

        }
        else
        {

            //Add played time info into database,wait for record after logined
            Debug.Log("Add Played time " + VideoPlayedTime + "ms to database.");
            if (playerVideoPlayer.getTime() == 0)
            {
                Debug.Log("Do not record play time ... ");
            }
            else
            {
                // When not logged in, the seconds are handed to the native activity as an int
                // instead of being sent to the server.
                PicoUnityActivity.CallObjectMethod("updateVideoPlayedTimeToDB", new object[] { (int)(VideoPlayedTime / 1000) });
            }

        }
    }



    /// <summary>
    /// HttpRequest callback Handler
    /// </summary>
    /// <param name="result"></param>
    public void httpCallBack(string key, string result)
    {
        // Only responses keyed "addMediumHistory" are handled. The literal result "error" is
        // logged, and anything else is parsed as JSON and its "status" field is read.
        if (key.Equals("addMediumHistory"))
        {
            if (result.Equals("error"))
            {
                Debug.LogError("Result get from server is error!");
                return;
            }
            JsonData resultJson = JsonMapper.ToObject(result);
            string retVal = resultJson["status"].ToString();
            Debug.Log("addMediumHistory to server result:" + retVal);
        }
    }

    /// <summary>
    /// Has an empty body, so any result delivered through this overload is dropped.
    /// </summary>
    public void httpCallBack(string result)
    {
    }

    IEnumerator RecordVideoPlayedTime()
    {
        while (true)
        {
            // The first report comes 60 seconds after the loop starts. Each iteration samples the
            // position itself and does not rely on CustomUpdate's timing.
            yield return new WaitForSeconds(60);
            VideoPlayedTime = playerVideoPlayer.getTime();
            RecordVideoPlayTime();
        }
    }

    /// <summary>
    /// Clear Coroutine of record played time.
    /// </summary>
    private void ClearRecordPlayedTimeCoroutine()
    {
        // Nulls the handle after stopping the loop, so the next event 260 can start a new one.
        if (RecordVideoPlayTimeCoroutine != null)
        {
            StopCoroutine(RecordVideoPlayTimeCoroutine);
            RecordVideoPlayTimeCoroutine = null;
        }
    }

    void OnDestroy()
    {
        // Stops the reporting loop and the 360 time refresh. CustomUpdate stops along with the
        // destroyed component.
        ClearRecordPlayedTimeCoroutine();
        if (IsInvoking("Show360PlayerTime"))
        {
            CancelInvoke("Show360PlayerTime");
        }
    }
}
