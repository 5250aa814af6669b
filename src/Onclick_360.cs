/*
 * Wires the control bar's buttons, slider and hardware input to Controller360 and its video
 * player. It keeps two restartable timers: one hides the bar 3.6 seconds after the last activity,
 * the other hides the seek-time prompt 1 second after the last slider hit. ShowEvent adds the
 * InputManager handlers and HideEvent removes them; both are raised by SceneManager, and sceneM
 * detaches everything once on return or destroy. While mProgressBarValueLock is set, Controller360
 * stops writing the slider. Every 0.3 seconds a ray checks for a hit on the slider and, when it
 * finds one, moves the prompt and shows the time at that point.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Onclick_360 : MonoBehaviour
{
    //按钮Mode
    public GameObject mbtnMode;
    //按钮PlayAndPause
    public GameObject mbtnPlayAndPause;
    //按钮Return
    public GameObject mbtnReturn;
    //按钮VolumeIncrease
    public GameObject mbtnVolumeIncrease;
    //按钮VolumeDecrease
    public GameObject mbtnVolumeDecrease;
   //播放模式切换
    public GameObject changevideoformat;

    public GameObject Viewlock;
    //进度条Background
    public UISlider progressBar;
    //文字
    public UILabel mTimefield;

    /// <summary>
    /// Controller whose mroot, videoPlayer and isDataNetShow are read and written here.
    /// </summary>
    public Controller360 _Controller360;

    //进度条拉动指示组
    public GameObject prompt;
    //提示框时间
    public UILabel promptTime;

    public UIGrid mGrid;

    /// <summary>
    /// Filled lazily by Controller360 when a format-change message arrives.
    /// </summary>
    public PlayerVideoScreen playerVideoScreen;

    /// <summary>
    /// Together with viewlocklasttime this debounces view lock. A click less than 5 seconds after
    /// the last accepted lock is ignored.
    /// </summary>
    public float viewlockcurrenttime; 
    public float viewlocklasttime; 


    //360进度条 起点坐标
    private float progressBarStartX;
    //360进度条 终点坐标
    private float progressBarEndX;
    //360进度条 拖拽
    public bool mProgressBarValueLock = false;

    /// <summary>
    /// True when no auto-hide countdown is running.
    /// </summary>
    private bool isAddAutoHideTimer = true;

    /// <summary>
    /// True when no prompt-hide countdown is running.
    /// </summary>
    private bool isVideoPromptEvent = true;
    /// <summary>
    /// Cleared by sceneM so that unsubscribing happens only once.
    /// </summary>
    bool sceneback = true;
    /// <summary>
    /// Time.time of the last accepted up press. Starting at -1 lets the first press through.
    /// </summary>
    float onPuTime = -1;
    float OnDownTime = -1;
    private GameObject VelbebexVRhead ;
    //视角锁定时移动的播放器根物体
    private GameObject PlayerVideo;
    /// <summary>
    /// Clicks replace any existing handler, while press and hover handlers are added. A hover over
    /// any button restarts the countdown on both enter and leave. ShowEvent is called directly so
    /// the input hooks are active from the start. The prompt ray first runs after 1 second, then
    /// every 0.3 seconds.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(mbtnMode).onClick = OnClickMode;

        UIEventListener.Get(changevideoformat).onClick = Changevideoformat;  

        UIEventListener.Get(Viewlock).onClick = viewlockOnclick;
        UIEventListener.Get(mbtnPlayAndPause).onClick = OnClickPlayAndPause;
        UIEventListener.Get(mbtnReturn).onClick = OnClickReturn;
        UIEventListener.Get(mbtnVolumeIncrease).onClick = OnClickVolumeIncrease;
        UIEventListener.Get(mbtnVolumeDecrease).onClick = OnClickmbtnVolumeDecrease;
        UIEventListener.Get(progressBar.gameObject).onPress += OnProgressBarPress;

        UIEventListener.Get(mbtnPlayAndPause.gameObject).onHover += (GameObject go, bool ishove) =>
        {
            AddAutoHideTimer();
        };
        UIEventListener.Get(mbtnVolumeIncrease.gameObject).onHover += (GameObject go, bool ishove) =>
        {
            AddAutoHideTimer();
        };
        UIEventListener.Get(progressBar.gameObject).onHover += (GameObject go, bool ishove) =>
        {
            AddAutoHideTimer();
        };
        UIEventListener.Get(mbtnVolumeDecrease.gameObject).onHover += (GameObject go, bool ishove) =>
        {
            AddAutoHideTimer();
        };
        UIEventListener.Get(mbtnMode.gameObject).onHover += (GameObject go, bool ishove) =>
        {
            AddAutoHideTimer();
        };
        UIEventListener.Get(mbtnReturn.gameObject).onHover += (GameObject go, bool ishove) =>
        {
            AddAutoHideTimer();
        };
        UIEventListener.Get(changevideoformat.gameObject).onHover += (GameObject go, bool ishove) =>
        {
            AddAutoHideTimer();
        };
        SceneManager.ShowEvent += ShowEvent;
        SceneManager.HideEvent += HideEvent;
        ShowEvent();
        InvokeRepeating("RefreshMovePrompt", 1, 0.3f);

    }
    /// <summary>
    /// Parents the player root to the head object so the screen follows the head, then releases it
    /// 5 seconds later in _InitClock. Example: a lock at 10 s is accepted, a click at 13 s is
    /// ignored, and one at 16 s is accepted. The timestamp is stored only when a lock succeeds.
    /// </summary>
    private void viewlockOnclick(GameObject go)
    {
        viewlockcurrenttime = Time.time;

        if ((viewlockcurrenttime - viewlocklasttime) < 5)
        {
            return;
        }
        if (VelbebexVRhead == null)
        {
            VelbebexVRhead = SDKNative.instance.head;
        }
        if (PlayerVideo == null)
        {
            // The player root is taken as the parent of the object named UI Root.
            PlayerVideo = GameObject.Find("UI Root").transform.parent.gameObject;
        }
        if (PlayerVideo == null || VelbebexVRhead == null)
        {
            return;
        }
        PlayerVideo.transform.SetParent( VelbebexVRhead.transform);
        viewlocklasttime = viewlockcurrenttime;
        StartCoroutine("_InitClock");

    }

    private IEnumerator _InitClock()
    {
        yield return new WaitForSeconds(5);
        // The camera fade begins as the player is returned to world space and the lock flags are
        // set.
        CameraFader.Instance.FadeTo(1, 0, 2);
        VelbebexData.viewlockflag = true;
        PlayerVideo.transform.SetParent(null);
        VelbebexData._ViewLocktype = VelbebexData.ViewLocktype.x;
    }
    void OnDestroy()
    {
      
        sceneM();
    }
    /// <summary>
    /// InputManager.instance.Release() runs before subscribing. Each call adds one more set of
    /// handlers, so every ShowEvent needs a matching HideEvent to avoid receiving input twice.
    /// </summary>
    public void ShowEvent()
    {
        AddAutoHideTimer();
        InputManager.instance.Release();
        InputManager.OnBack += OnBack;
        InputManager.OnRight += OnRight;
        InputManager.OnLeft += OnLeft;
        InputManager.OnUp += OnUp;
        InputManager.OnDown += OnDown;
        InputManager.OnPressA += OnPressA;
    }
    public void HideEvent()
    {
        VelbebexInput.SetCrosshairActive(true);
        InputManager.OnBack -= OnBack;
        InputManager.OnRight -= OnRight;
        InputManager.OnLeft -= OnLeft;
        InputManager.OnUp -= OnUp;
        InputManager.OnDown -= OnDown;
        InputManager.OnPressA -= OnPressA;
    }

    /// <summary>
    /// When the bar is visible, each call restarts the 3.6-second countdown from the beginning.
    /// When it is hidden, the call clears the prompt, shows the bar and starts a countdown only if
    /// none is running.
    /// </summary>
    public void AddAutoHideTimer()
    {
        //时间数据要求 1.捕捉到连续操作那么计时器要不断重置
        //2计时器爆炸 隐藏控制器

        //如果没有呈现 那么必须显示，出现那么计时器重置
        if (!_Controller360.mroot.activeSelf)
        {
            if(promptTime.gameObject.activeSelf)
            {
                promptTime.text = string.Empty;
                prompt.gameObject.SetActive(false);
            }
            _Controller360.ShowControler(true);
            if (isAddAutoHideTimer)//没有计时器在跑，可以启动新的计时器
            {
                isAddAutoHideTimer = false;
                StartCoroutine("AutoHideController");
            }
        }
        else
        {
            //控制器出现
            //并且计时器在跑，那么让当前计时器重新开始
            if (!isAddAutoHideTimer)
            {
                //停止当前计时器
                StopCoroutine("AutoHideController");
                // The flag stays false because a countdown is running again.
                isAddAutoHideTimer = false;
                StartCoroutine("AutoHideController");
            }
            else//控制器出现，但是没有计时器在跑，那么启动新的计时器
            {
                if (isAddAutoHideTimer)//没有计时器在跑，可以启动新的计时器
                {
                    isAddAutoHideTimer = false;
                    StartCoroutine("AutoHideController");
                }
            }


        }


    }
    //控制器自动隐藏
    private IEnumerator AutoHideController()
    {
        // When the countdown finishes it hides the bar, clears any prompt and marks that no
        // countdown is running.
        yield return new WaitForSeconds(3.6f);
        _Controller360.ShowControler(false);
        if(promptTime.gameObject.activeSelf)
        {
            promptTime.text = string.Empty;
            prompt.gameObject.SetActive(false);
        }
        isAddAutoHideTimer = true;
    }

    public void OnPressA()
    {
        AddAutoHideTimer();
    }

    private void OnLeft()
    {
        _Controller360.videoPlayer.RewindOrFastForward("rewind");
    }
    //更新视频进度
    public void RefreshTimeField()
    {
        // Both times are formatted by CommonTools and joined with '/'.
        mTimefield.text = CommonTools.transferTimeToTimeText(VelbebexData.PlayingTime)+'/'+ CommonTools.transferTimeToTimeText(VelbebexData.VideoDuration);
    }


    //右侧透明拉动UI
    private void RefreshMovePrompt()
    {
        Ray ray;
        if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
        {
             ray = new Ray(SDKNative.instance.dot.transform.position, SDKNative.instance.dot.transform.forward);

        }
        else
        {
             ray = Camera.main.ScreenPointToRay(new Vector3((float)(Screen.width / 2), (float)(Screen.height / 2)));
        }
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject == progressBar.gameObject)
            {
                //碰撞点在进度条（UIslider）上的坐标 (0,0)是进度条（UIslider）的中点
                Vector3 localPoint = hit.collider.gameObject.transform.InverseTransformPoint(hit.point);
                float len = progressBar.backgroundWidget.width;
                float percent = (len / 2 + localPoint.x) / len;
                float addPercent = 0.01f;
                prompt.GetComponent<MovePrompt>().move((percent - addPercent), 3);
                int playTimeBit = 0;
                if(VelbebexData.VideoDuration >0)
                {
                    promptTime.text =CommonTools.transferTimeToTimeTextPro((long)(VelbebexData.VideoDuration * percent),ref playTimeBit);
                    prompt.GetComponent<MovePrompt>().movePromptTime(playTimeBit);//提示标符的位置不能超出屏幕范围，所以要变动x偏移值
                    VideoPromptEvent();
                }
           }
        }
    }

    //Prompt拉动显示
    public void VideoPromptEvent()
    {
        if (!prompt.gameObject.activeSelf)
        {
            prompt.gameObject.SetActive(true);
            if (isVideoPromptEvent)//没有计时器在跑，可以启动新的计时器
            {
                isVideoPromptEvent = false;
                StartCoroutine("VideoPromptEventController");
            }
        }
        else
        {
            //prompt出现
            //并且计时器在跑，那么让当前计时器重新开始
            if (!isVideoPromptEvent)
            {
                //停止当前计时器
                StopCoroutine("VideoPromptEventController");
                isVideoPromptEvent = false;
                StartCoroutine("VideoPromptEventController");
            }
            else//prompt出现，但是没有计时器在跑，那么启动新的计时器
            {
                if (isVideoPromptEvent)//没有计时器在跑，可以启动新的计时器
                {
                    isVideoPromptEvent = false;
                    StartCoroutine("VideoPromptEventController");
                }
            }
        }
    }
    private IEnumerator VideoPromptEventController()
    {
        yield return new WaitForSeconds(1f);
        promptTime.text = string.Empty;
        prompt.gameObject.SetActive(false);
        isVideoPromptEvent = true;
    }


    /// <summary>
    /// Shows a full bar and duration/duration directly, without relying on the last reported
    /// playing time.
    /// </summary>
    public void EndReached()
    {
        progressBar.value = 1;
        mTimefield.text = CommonTools.transferTimeToTimeText(VelbebexData.VideoDuration) + '/' + CommonTools.transferTimeToTimeText(VelbebexData.VideoDuration);

    }
    /// <summary>
    /// Looks up the changeVideoFormat object two levels up and only opens its settings panel. It
    /// sets isDataNetShow so the crosshair stays on while the panel is open.
    /// </summary>
    private void Changevideoformat(GameObject go)
    {
        Transform changvideo;
        changvideo = transform.parent.parent.FindChild("changeVideoFormat");
        VideoFormat formatConfig = changvideo.GetComponent<VideoFormat>();
        if (!formatConfig.SettingsPanel.activeSelf)
        {
            formatConfig.SettingsPanel.SetActive(true);
            _Controller360.isDataNetShow = true;
        }

    }

    /// <summary>
    /// Switches between the top-bottom and left-right 3D layouts. Any other current type is set to
    /// top-bottom. The button sprite is swapped to match.
    /// </summary>
    private void OnClickMode(GameObject go)
    {
		PlayerVideoScreen screen=_Controller360.videoPlayer.gameObject.GetComponent<PlayerVideoScreen>();
        if (screen==null)
        {
            VelbebexDebug.LogError("can not find the screen!");
            return;
        }
		 PlayerConstants.ScreenType type = screen.GetCurrentScreenType();
         VelbebexDebug.Log("Current Screen type is:" + type);
		if(type==PlayerConstants.ScreenType.ScreenType3603DTB)
		{
            screen.InitScreen(PlayerConstants.ScreenType.ScreenType3603DLR);
			mbtnMode.GetComponent<UIButton>().normalSprite="ic_up_down";
		}
		else
		{
            screen.InitScreen(PlayerConstants.ScreenType.ScreenType3603DTB);
			mbtnMode.GetComponent<UIButton>().normalSprite="ic_left_right";
		}
       
    }
    public void OnClickPlayAndPause(GameObject go)
    {
        _Controller360.PlayAndPause();
        AddAutoHideTimer();
    }

    //更新播放控制器（播放/暂停）icon
    public void UpdatePlayAndPauseState(bool ishover)
    {
        UIButton button = mbtnPlayAndPause.GetComponent<UIButton>();
        if (_Controller360.videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING)
        {
            button.normalSprite = "ic_pause_actionbar_360player";
            button.hoverSprite = "ic_pause_actionbar_360player_press";
        }
        else if (_Controller360.videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED || _Controller360.videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_ENDED)
        {
            button.normalSprite = "ic_play_actionbar_360player";
            button.hoverSprite = "ic_play_actionbar_360player_press";

        }
        UIButtonColor.State hoverState = ishover ? UIButtonColor.State.Hover : UIButtonColor.State.Normal;
        button.SetState(hoverState, true);
    }


    private void OnRight()
    {
        _Controller360.videoPlayer.RewindOrFastForward("fastforward");
    }
    public void OnClickReturn(GameObject go)
    {
        _returnevent();

    }

    public void OnBack()
    {
        // The delegate passed to the toast runs _returnevent, leaving the player.
        WingToastManager.Instance.Show("Launcher_Exit_message", _Controller360.mroot.transform.parent.parent.gameObject, 2, new Vector3(1, 50, 500), 1, delegate ()
          {
              _returnevent();
          }, false);
    }
    /// <summary>
    /// Order matters: input is detached first, the crosshair is restored, the player is released
    /// and unused assets are unloaded, and only then does the scene go back.
    /// </summary>
    public void _returnevent()
    {
        sceneM();
        VelbebexInput.SetCrosshairActive(true);
        _Controller360.videoPlayer.release();
        Resources.UnloadUnusedAssets();
        SceneManager.instance.BackToLast(SceneManager.SceneTypePrefabs.player);
    }
    private void sceneM()
    {
        if (sceneback)
        {
            HideEvent();
            SceneManager.ShowEvent -= ShowEvent;
            SceneManager.HideEvent -= HideEvent;
            sceneback = false;
        }
    }
    public void OnClickVolumeIncrease(GameObject go)
    {
    }
    /// <summary>
    /// Debounced to one action per 0.2 seconds. Example: presses at 1.00 and 1.15 run only the
    /// first.
    /// </summary>
    private void OnUp()
    {
        if (Time.time - onPuTime < 0.2f)
        {
            return;
        }
        OnClickVolumeIncrease(gameObject);
        onPuTime = Time.time;

    }
    public void OnClickmbtnVolumeDecrease(GameObject go)
    {
    }
    private void OnDown()
    {
        if (Time.time - OnDownTime < 0.2f)
        {
            return;
        }
        OnClickmbtnVolumeDecrease(gameObject);
        OnDownTime = Time.time;
    }
    /// <summary>
    /// Computes the world-space x of the collider's edges. Example: centre x 0 and bounds width 2
    /// give -1 and 1.
    /// </summary>
    public void InitProgressBar()
    {
        progressBarStartX = progressBar.transform.position.x - progressBar.GetComponent<Collider>().bounds.size.x / 2;
        progressBarEndX = progressBar.transform.position.x + progressBar.GetComponent<Collider>().bounds.size.x / 2;
    }
    /// <summary>
    /// Pressing locks the slider against playback updates. Releasing hides the prompt and seeks to
    /// duration times value truncated to an int (for example 0.5 × 125 gives 62), then unlocks.
    /// </summary>
    private void OnProgressBarPress(GameObject obj,bool isPressed)
    {
        if (isPressed==true)
        {
            mProgressBarValueLock = true;

        }
        else
        {
            prompt.gameObject.SetActive(false);
            float value = progressBar.value;
            int time = (int)(VelbebexData.VideoDuration * value);
            VelbebexDebug.Log("OnProgressBarChange:   current percentage is:" + value + ",video length is:" + VelbebexData.VideoDuration + ",time to set is:" + time);
            _Controller360.videoPlayer.setTime(time);
            mProgressBarValueLock = false;
        }

    }
    /// <summary>
    /// Adds the volume buttons to the grid. Mono 360 and 180 videos hide the mode button, while the
    /// four stereo layouts keep it. Reposition then lays out the visible children.
    /// </summary>
    public void InitControllerUI()
    {
        //添加音量按钮
        mGrid.AddChild(mbtnVolumeDecrease.transform);
        mGrid.AddChild(mbtnVolumeIncrease.transform);

        if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_DOWNUP || PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_LEFTRIGHT
            || PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_UPDOWN || PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_RIGHTLEFT)
        {
        }
        else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_360 || PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_180)
        {
            mbtnMode.SetActive(false);
        }
        mGrid.Reposition();
     
    }
}
