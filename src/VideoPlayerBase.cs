/*
 * Base behaviour for the native-backed video player: it subscribes to MsgManager player messages
 * in Awake, initialises the native side in a coroutine started by BaseStart, and on the next
 * Update tells native that Unity is ready. On MediaPlayerNotReady it loads history, title and
 * video type, builds the UI and screen, and sends MediaInfoReady and CreateExtraScreenReady. While
 * playing or paused, Update polls native for new frames and calls the overridable
 * UpdateVideoTexture. Texture creation, screen choice by video type, clamped seeking, episode
 * navigation and PNG frame capture are forwarded to DeviceAPI or Unity.
 */
using LitJson;
using static SDKNative;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class VideoPlayerBase : MonoBehaviour, IMsgHandle
{

    /// <summary>
    /// Direction strings accepted by RewindOrFastForward; any other value only logs a warning.
    /// </summary>
    private const string                  Rewind = "rewind";

    private const string                  FastForward = "fastforward";

    public PlayerVideoScreen screen;
    protected PlayerMediaInfo mediainfo;
    protected Texture2D m_VideoTexture;
    /// <summary>
    /// Changed only by the Playing, Paused and EndReached messages; Update reads it to decide
    /// whether to poll for frames.
    /// </summary>
    public int m_CurrentState = PlayerConstants.PLAY_STATE_NOT_READYL;
    private bool CreateTextureIsfirst = false;
    public bool IsInited = false;

    /// <summary>
    /// Time.time of the last press counted by RewindOrFastForward, or -1 once a seek has been
    /// issued.
    /// </summary>
    private float  previousPositionAdjustTime = -1;

    private bool isInit = false;

    /// <summary>
    /// Press count and busy flag shared between RewindOrFastForward and the recordClickNum
    /// coroutine.
    /// </summary>
    private int clickNum = 0;
    private bool iswhile = false;

    /// <summary>
    /// Must be true before SaveImage writes any file.
    /// </summary>
    public bool iscansave = false;




    private void Awake()
    {
        VelbebexDebug.Log("[dawn] player start");
        // Registration happens in Awake, ahead of BaseStart's native initialisation; OnDestroy
        // removes the same ten IDs.
        RegistCurrentMsg();
    }


    public void RegistCurrentMsg()
    {
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerNotReady, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerLoad, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerReady, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerPlaying, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerPaused, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerStopped, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerTimeChanged, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerEndReached, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaInfoReady, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.VideoTextrueChange, this);
    }


    protected void BaseStart()
    {
        VelbebexDebug.Log("[dawn] BaseStart()");

        // Reuses an assigned PlayerMediaInfo, otherwise adds one to this GameObject; the media
        // fields read elsewhere are its static members.
        if (mediainfo == null)
        {
            mediainfo = this.gameObject.AddComponent<PlayerMediaInfo>();
        }
        StartCoroutine(BaseInit());
    }



    private IEnumerator BaseInit()
    {
        VelbebexDebug.Log("[dawn] *********Start Update Media Info*********");
        yield return StartCoroutine(Init());
        // Set only after Init finishes; Update consumes it on the following frame to call
        // SetUnityReady once per initialisation.
        isInit = true;
    }

    private IEnumerator Init()
    {
        // Waits one frame, so the native calls below never run inside BaseStart itself.
        yield return 0;
        VelbebexDebug.Log("[dawn] Init");
        DeviceAPI.InitNative();
        DeviceAPI.SetUnityActivity();

        DeviceAPI.InitJniManager();


        VelbebexDebug.Log("[dawn] Init success");
    }






    public void HandleMessage(MsgID id, Bundle bundle)
    {
     
        switch (id)
        {


            case MsgID.MediaPlayerNotReady:
                // The history model arrives from native as a JSON string and is parsed into
                // MovieData's PlayModel, whose Provider the checks below read.
                SingletonForInstance<MovieData>.Instance.PlayModel = HistoryModel.ParseLocalHistoryVideo(JsonMapper.ToObject(DeviceAPI.getHistoryModel()));
                PlayerMediaInfo.MediaName = DeviceAPI.Title();
                PlayerMediaInfo.VideoType = (MovieType)DeviceAPI.VideoType();
                if (SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL)
                {
                    SingleTon<BigDataManager>.Instance.SetSmartResult(PlayerMediaInfo.VideoType);
                }
                VelbebexDebug.Log("[dawn player]" + PlayerMediaInfo.VideoType);
                // The UI flag is true only for the LOCAL and SEAGULL providers.
                Home_Manager.Instance.InitUI(
                    SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL ||
                    SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_SEAGULL
                                          );
                SingleTon<MsgManager>.Instance.SendMsg(MsgID.MediaInfoReady, null);

                // StartCoroutine runs AfterInit up to its yield at once, so the extra screen
                // exists and CreateExtraScreenReady is sent while this message is handled.
                StartCoroutine(AfterInit());
                break;



            case MsgID.MediaPlayerPlaying:

                m_CurrentState = PlayerConstants.PLAY_STATE_PLAYING;
                // Start time in milliseconds since the Unix epoch: the epoch is converted to local
                // time so both tick counts are local, and 100-ns ticks divided by 10000 give
                // milliseconds.
                DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                startTime = startTime.ToLocalTime();

                SingleTon<BigDataManager>.Instance.
                SetStartTime((DateTime.Now.Ticks -
                        startTime.Ticks) / 10000);


                break;


            case MsgID.MediaPlayerPaused:

                m_CurrentState = PlayerConstants.PLAY_STATE_PAUSED;

                break;


            case MsgID.MediaPlayerEndReached:

                m_CurrentState = PlayerConstants.PLAY_STATE_ENDED;


                break;

            case MsgID.VideoTextrueChange:
                ChangeTextrueSize();
                break;

            default:
                break;

        }
    }


    public IEnumerator AfterInit()
    {
        VelbebexDebug.Log("[dawn] AfterInit");

        CreateExtraScreen();
        SingleTon<MsgManager>.Instance.SendMsg(MsgID.CreateExtraScreenReady, null);
        yield return 0;
    }

    public void ChangeTextrueSize()
    {
        VelbebexDebug.Log("dawn player ChangeTextrueSize");

        // The previous texture is destroyed before a new one is made at the current
        // PlayerMediaInfo size; on platforms other than Android and iOS no new texture is created.
        if (m_VideoTexture != null)
        {
            Destroy(m_VideoTexture);
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            VelbebexDebug.Log("[dawn] android CreateTexture");
            m_VideoTexture = new Texture2D(
                                           PlayerMediaInfo.MediaWidth,
                                           PlayerMediaInfo.MediaHeight,
                                           TextureFormat.RGBA32,
                                           false
                                          );
            m_VideoTexture.filterMode = FilterMode.Bilinear;
            m_VideoTexture.wrapMode = TextureWrapMode.Clamp;

            // Every pixel is set to transparent black and uploaded without mipmaps, so the texture
            // starts as transparent black.
            Color[] color = m_VideoTexture.GetPixels(
                                                   0,
                                                   0,
                                                   PlayerMediaInfo.MediaWidth,
                                                   PlayerMediaInfo.MediaHeight
                                                     );
            for (int i = 0; i < color.Length; i++)
                color[i] = new Color(0, 0, 0, 0);
            m_VideoTexture.SetPixels(color);
            m_VideoTexture.Apply(false);

            // Native receives this texture's GPU handle, and SetWindowSize is called once the
            // handle has been passed.
            DeviceAPI.SetUnityTexture((int)m_VideoTexture.GetNativeTexturePtr());
            DeviceAPI.SetWindowSize();
            VelbebexDebug.Log("[dawn] android CreateTexture success");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            VelbebexDebug.Log("[dawn] ios CreateTexture");
            // On iOS the texture wraps a native texture returned by IOSAPI.UpdateVideoTexture
            // instead of allocating pixels in Unity.
            m_VideoTexture = Texture2D.CreateExternalTexture(
                                                             PlayerMediaInfo.MediaWidth,
                                                             PlayerMediaInfo.MediaHeight,
                                                             TextureFormat.ARGB32,
                                                             false,
                                                             false,
                                                             IOSAPI.UpdateVideoTexture()
                                                            );

            VelbebexDebug.Log("[dawn] ios CreateTexture success");
        }

    }

    void Update()
    {
        if (isInit)
        {
            // Cleared before the call, so SetUnityReady runs once per completed BaseInit.
            isInit = false;
            VelbebexDebug.Log("dawn init player");
            DeviceAPI.SetUnityReady();
        }

        if (m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING ||
           m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED)
        {
            // Frames are pulled only when native reports a new one; the base UpdateVideoTexture is
            // empty, so a subclass must override it to show anything.
            if (DeviceAPI.isFrameUpdate())
            {
                UpdateVideoTexture();
            }

        }

    }

    protected virtual void testVideo()
    {
    }
    /// <summary>
    /// 这个方法是virtual方法，可以提供其他的填充texture的方法
    /// </summary>
    protected virtual void UpdateVideoTexture()
    {
    }
    /// <summary>
    /// 更新视频wenli
    /// </summary>
    public void BaseUpdateVideoTexture()
    {

        // PlayerVideoScreen is added lazily; CreateExtraScreen makes the same check, so this class
        // adds one screen component at most.
        if (screen == null)
        {
            screen = this.gameObject.AddComponent<PlayerVideoScreen>();
        }
        if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_DOWNUP ||
            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_UPDOWN ||
            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_DOWNUP ||
            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_UPDOWN
           )
        {
            // Top-bottom layouts, including the 3D180 ones, get the 3D top-bottom screen with
            // player type Player3603D.
            PlayerMain.playertype = PlayerType.Player3603D;
            screen.InitScreen(PlayerConstants.ScreenType.ScreenType3603DTB);
        }

        else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_LEFTRIGHT ||
                PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_RIGHTLEFT ||
                PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_RIGHTLEFT ||
                PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_LEFTRIGHT
               )
        {
            // Left-right layouts, including the 3D180 ones, get the 3D left-right screen with the
            // same player type.
            PlayerMain.playertype = PlayerType.Player3603D;
            screen.InitScreen(PlayerConstants.ScreenType.ScreenType3603DLR);
        }
        else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_DOWNUP ||
                 PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D ||
                 PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_RIGHTLEFT ||
                 PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_UPDOWN
                )
        {

            //这个playertype是类型指示               
            PlayerMain.playertype = PlayerType.Player3D;
            //创建屏幕
            screen.InitScreen(PlayerConstants.ScreenType.ScreenType3D);
        }
        else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_2D)
        {

            // 2D video shares player type Player3D with the 3D formats but gets the 2D screen.
            PlayerMain.playertype = PlayerType.Player3D;
            screen.InitScreen(PlayerConstants.ScreenType.ScreenType2D);
        }
        else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_180)
        {
            PlayerMain.playertype = PlayerType.Player360;
            screen.InitScreen(PlayerConstants.ScreenType.ScreenType180); 
        }
        else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_360)
        {
            // 180 and 360 share Player360; a type not listed in any branch leaves playertype and
            // the screen untouched.
            PlayerMain.playertype = PlayerType.Player360;
            screen.InitScreen(PlayerConstants.ScreenType.ScreenType360);    
        }
    }
    public virtual void CreateExtraScreen()
    {

        if (screen == null)
        {
            Debug.Log("[dawn] CreateExtraScreen ");
            screen = this.gameObject.AddComponent<PlayerVideoScreen>();
        }   
    }

    //方法概述:设置播放时间
    public void setTime(int time)
    {

        // The value goes straight to native. RewindOrFastForward sends positions in the same unit
        // as VelbebexData.PlayingTime.
        DeviceAPI.SetSeekPosition(time);
    }


    //方法概述:播放
    public void play()
    {
        VelbebexDebug.Log("[dawn player] play");
        DeviceAPI.Play();
    }

    //方法概述:暂停
    public void pause()
    {
        VelbebexDebug.Log("[dawn player] pause");
        DeviceAPI.Pause();
    }


    //方法概述:释放
    public void release()
    {
        // Native teardown is requested before the texture that native was given is destroyed.
        DeviceAPI.SetUnityDestory();
        UnityEngine.Object.Destroy(m_VideoTexture);
    }



    //方法概述:快进
    public void forward()
    {
        DeviceAPI.Forward();
    }


    //方法概述:快退
    public void backward()
    {
        DeviceAPI.Backward();
    }


    //方法概述:下一集
    public void NextEpisode()
    {
        DeviceAPI.NextEpisode();
    }


    //方法概述:上一集
    public void PreEpisode()
    {
        DeviceAPI.PreEpisode();
    }

    //方法概述:是否有下一集
    public bool isNextEpisode()
    {
        return DeviceAPI.IsNextEpisode();
    }

    //方法概述:是否有上一集
    public bool isPreEpisode()
    {
        return DeviceAPI.IsPreEpisode();
    }

    protected float getVideoRatio(bool ishalf)
    {
        // Height over width, times 1.5 when ishalf: 1920×1080 gives 0.5625, or 0.84375 with
        // ishalf.
        float ratio = (PlayerMediaInfo.MediaHeight / (float)PlayerMediaInfo.MediaWidth);
        if (ishalf)
        {
            ratio *= 1.5f;
        }
        return ratio;
    }

    public bool GetIs3DVideo()
    {
        // True only for the four PVR_MOVIE_3D* layouts; the DOWNUP, UPDOWN, LEFTRIGHT, RIGHTLEFT
        // and 3D180 types return false even though BaseUpdateVideoTexture gives them Player3603D.
        switch (PlayerMediaInfo.VideoType)
        {
            case MovieType.PVR_MOVIE_3D_UPDOWN:
            case MovieType.PVR_MOVIE_3D_DOWNUP:
            case MovieType.PVR_MOVIE_3D_RIGHTLEFT:
            case MovieType.PVR_MOVIE_3D:
                return true;

            default:
                break;
        }
        return false;
    }


    private void OnDestroy()
    {
        // Removes the 'urinull' timer if one is registered, then unregisters the ten message IDs
        // RegistCurrentMsg added.
        if (Ftimer.HasTimer("urinull"))
        {
            Ftimer.Remove("urinull");
        }

        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerNotReady, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerLoad, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerReady, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerPlaying, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerPaused, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerStopped, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerTimeChanged, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerEndReached, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaInfoReady, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.VideoTextrueChange, this);

        Debug.Log("player base destroy");
    }
    public void RewindOrFastForward(string rewindOrFastForward)
    {

        // A press while nothing is pending starts recordClickNum, which runs synchronously up to
        // its first yield, so its seek is issued during this call.
        if (!iswhile)
        {
            iswhile = true;
            previousPositionAdjustTime = UnityEngine.Time.time;
            clickNum = 1;
            StartCoroutine("recordClickNum", rewindOrFastForward);
           
        }
        else {
            // A further press is counted at most once per frame, since Time.time does not change
            // within a frame.
            if (previousPositionAdjustTime != UnityEngine.Time.time)
            {
                previousPositionAdjustTime = UnityEngine.Time.time;
                clickNum = clickNum + 1;
            }
        }
        


    }

  

    private IEnumerator recordClickNum(string rewindOrFastForwar)
    {
        while (iswhile)
        {
            // Caps the step at 3 presses, so one seek moves at most 10 × 3 = 30 units of
            // VelbebexData.PlayingTime.
            if (clickNum > 3)
            {
                clickNum = 3;
            }
            RewindOrFastForward(10 * clickNum, rewindOrFastForwar);
            // Resets the shared state before the one-second wait, so the next press starts a fresh
            // coroutine through the first branch of RewindOrFastForward.
            previousPositionAdjustTime = -1;
            clickNum = 0;
            iswhile = false;
            yield return new WaitForSeconds(1);
        }

    }
    /// <summary>
    /// 快进快退
    /// </summary>
    /// <param name="time">秒</param>
    /// <param name="rewindOrFastForward"></param>
    private void RewindOrFastForward(long time, string rewindOrFastForward)
    {
        long playtime = VelbebexData.PlayingTime;
        long duration =  VelbebexData.VideoDuration;

        // Rewind clamps at 0: playtime 25 with a step of 30 seeks to 0, while playtime 100 seeks
        // to 70.
        if (rewindOrFastForward.Equals(Rewind))
        {
            if (playtime <= time)
            {

                Debug.Log("Rewind:0");
                setTime(0);
            }
            else
            {
                Debug.Log("Rewind:" + time);
                setTime((int)(playtime - time));
            }

        }
        else if (rewindOrFastForward.Equals(FastForward))
        {
            // Fast-forward clamps at the duration: with duration 600 and playtime 580 a step of 30
            // seeks to 600, while playtime 500 seeks to 530.
            if (duration - playtime <= time)
            {
                Debug.Log("forward:" + (duration - playtime));
                setTime((int)duration);
            }
            else
            {
                Debug.Log("forward:" + time);
                setTime((int)(time+ playtime));
            }
        }
        else
        {
            Debug.LogWarning("RewindOrFastForward Unexpected argument!");
        }
    }


    //方法概述:保存帧
    public void SaveImage(Texture saveTexture,string mask)
    {
        // Needs both a texture and iscansave; otherwise only a log line is written.
        if (saveTexture != null&&iscansave)
        {
            VelbebexDebug.Log("RenderTexture ok ok ");
            // The source is blitted into a temporary RenderTexture so ReadPixels can copy it from
            // the active render target into a CPU-side RGB24 texture.
            RenderTexture rt = new RenderTexture(saveTexture.width, saveTexture.height, 0, RenderTextureFormat.Default);
            VelbebexDebug.Log("RenderTexture width" + saveTexture.width + "RenderTexture height" + saveTexture.height);
            Graphics.Blit(saveTexture, rt);
            RenderTexture orginRT = RenderTexture.active;
            RenderTexture.active = rt;
            Texture2D myTexture2D = new Texture2D(saveTexture.width, saveTexture.height, TextureFormat.RGB24, false);
            myTexture2D.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
            byte[] bytes = myTexture2D.EncodeToPNG();
            // The file name is the local time as yyyy-MM-dd_HH-mm-ss followed by mask and .png,
            // under the sdcard DCIM folder.
            string path = "//sdcard//DCIM//" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + mask+".png";
            System.IO.File.WriteAllBytes(path, bytes);
            UnityEngine.Object.DestroyImmediate(myTexture2D);
            myTexture2D = null;
            // Restores the previous active render target, so rendering after this call goes where
            // it did before, then releases the temporary RenderTexture.
            RenderTexture.active = orginRT;
            rt.Release();
            UnityEngine.Object.DestroyImmediate(rt);
            VelbebexDebug.Log("RenderTexture width2" + saveTexture.width + "RenderTexture height2" + saveTexture.height);
               
        }
        else
        {
            VelbebexDebug.Log("RenderTexture not ok ");

        }

    }


}
