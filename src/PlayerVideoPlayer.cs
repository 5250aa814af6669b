/*
 * Drives an Android media player through three Java objects (surface, player, event callback) and
 * shows its frames on a Unity external texture. Start reads the URI from the activity intent,
 * creates the Java objects and runs RunCoroutineQueue, which loads media info, asks Java whether a
 * non-360 video is 3D, initialises the player and texture, waits for the 3D answer, builds the
 * screen and controller, then plays. While mPlay is true, Update refreshes the texture each frame.
 * release sets ShouldReInit so the next play rebuilds the player, texture and material before
 * resuming from the stored played time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 播放器控制，统一管理
/// </summary>
public class PlayerVideoPlayer : MonoBehaviour
{
    protected AndroidJavaObject mVRPlayer;
    protected AndroidJavaObject mVRSurface;
    protected AndroidJavaObject mMediaPlayerEvent;
    protected string mUri;
    protected Texture2D mTexture;
    /// <summary>
    /// Gates the per-frame texture refresh in Update; every playback call that starts or resumes
    /// playback sets it true.
    /// </summary>
    protected bool mPlay; //正在播放状态
    /// <summary>
    /// Set by release and cleared by InnerPlay after it has rebuilt the player and material.
    /// </summary>
    protected bool ShouldReInit;

    public Texture2D CinemaLightOnTexture;
    public Texture2D CinemaLightOffTexture;

    protected bool Is360Player;

    private GameObject Player360ScreenObj;

    /// <summary>
    /// Holds the string sent back by Java through VideoTypeDetectorReceiver; it stays null until
    /// that reply arrives and is read with bool.Parse.
    /// </summary>
    private string is3DVideo;

    void Awake()
    {
        Debug.Log("Parent Awake!!!");
		gameObject.AddComponent<PlayerMediaInfo>();
        gameObject.AddComponent<PlayerSystemInfoDisplay>();
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("Is360Player:" + Is360Player);
        if(Is360Player)
        {
            Player360ScreenObj = GameObject.Find(PlayerVideoPlayerConstants.ScreenObjNameFor360);
        }
        GetUriFromIntent();
        mVRSurface = new AndroidJavaObject("com.dralavik.picowing.VRSurface");
        mVRPlayer = new AndroidJavaObject("com.dralavik.picowing.VRPlayerInMediaPlayer");
        mMediaPlayerEvent = new AndroidJavaObject("com.dralavik.picowing.MediaPlayerEvent");

        StartCoroutine(RunCoroutineQueue());
    }

    IEnumerator Init()
    {
        // Waits one frame before touching the Java objects.
        yield return 0;
        mVRSurface.Call("init");
        mVRPlayer.Call("initMediaPlayer", getActivity(), mUri.ToString(), mVRSurface);
        mMediaPlayerEvent.Call("initEventCallback");
        // The Java player is given the name of the object showing the video: the 360 model or the
        // cinema screen quad.
        mVRPlayer.Call("setPositionObject", Is360Player ? PlayerVideoPlayerConstants.ScreenObjNameFor360 : PlayerVideoPlayerConstants.ScreenObjName); //use object as stereo info
        int textureId = mVRSurface.Call<System.Int32>("getTextureId");
        // Wraps the GL texture id owned by the Java surface, sized from the media info loaded
        // earlier, without mipmaps and in linear space.
        mTexture = Texture2D.CreateExternalTexture(PlayerMediaInfo.MediaWidth, PlayerMediaInfo.MediaHeight, TextureFormat.RGBA32, false, true, new System.IntPtr(textureId));

    }

    // Update is called once per frame
    void Update()
    {
        if (mPlay)
        {
            mVRSurface.Call("updateTexImage");
        }
    }

    public int GetPlayState()
    {
        return mVRPlayer.Call<int>("getPlayerState");
    }

    public long getLength()
    {
        return mVRPlayer.Call<long>("getLength");
    }

    public void setTime(long time)
    {
        mVRPlayer.Call("setTime", time);
    }

    public long getTime()
    {
        return mVRPlayer.Call<long>("getTime");
    }

    public void play()
    {
        StartCoroutine(InnerPlay());
    }

    IEnumerator InnerPlay()
    {
        yield return 0;
        Debug.Log("ShouldReInit is:" + ShouldReInit);
        // After a release the player and texture are rebuilt, so the screen material must be
        // recreated to point at the new texture.
        if (ShouldReInit)
        {
            yield return StartCoroutine(Init());
            if(Is360Player)
            {
                if(Player360ScreenObj != null)
                {
                    Player360ScreenObj.GetComponent<Renderer>().material = new Material(Shader.Find("Player_360_Video_Texture_Shader")) { mainTexture = mTexture };
                }
            }
            else
            {
                gameObject.GetComponent<PlayerVideoScreen>().SetMaterial(new Material(Shader.Find("Player_Video_Texture_Shader")) { mainTexture = mTexture });
            }
            
            ShouldReInit = false;
        }
        mVRPlayer.Call("play");

        // ShouldReInit is false at this point on every path, so each play seeks to the stored
        // played time.
        if(!ShouldReInit)
        {
            // Stays -1 unless Java returns a value; only positive values seek, scaled by 1000, so
            // 90 becomes setTime(90000).
            long playedTime = -1;
            if(Is360Player)
            {
                PicoUnityActivity.CallObjectMethod(ref playedTime, "getPlayedTimeFor360");
            }
            else
            {
                PicoUnityActivity.CallObjectMethod(ref playedTime, "getPlayedTime");
            }
            if(playedTime > 0)
            {
                Debug.Log("playedTime is:" +  playedTime + ",Is360Player:" + Is360Player);
                setTime(playedTime * 1000);
            } 
        }
        mPlay = true;
    }

	/// <summary>
	/// Seeks to the stored played time in the same way as InnerPlay, without starting playback or
	/// touching mPlay.
	/// </summary>
	public void SeekToPlay()
	{
		long playedTime = -1;
        if(Is360Player)
        {
            PicoUnityActivity.CallObjectMethod(ref playedTime, "getPlayedTimeFor360");
        }
        else
        {
            PicoUnityActivity.CallObjectMethod(ref playedTime, "getPlayedTime");
        }
		if(playedTime > 0)
		{
			Debug.Log("playedTime is:" +  playedTime + ",Is360Player:" + Is360Player);
			setTime(playedTime * 1000);
		}
	}

    public void pause()
    {
        mVRPlayer.Call("pause");
        mPlay = false;
    }

    public void resume()
    {
        mVRPlayer.Call("resume");
        mPlay = true;
    }

    /// <summary>
    /// Sets mPlay so texture updates continue after the jump; backward does the same.
    /// </summary>
    public void forward(long time)
    {
        mVRPlayer.Call("forward", time);
        mPlay = true;
    }

    public void backward(long time)
    {
        mVRPlayer.Call("backward", time);
        mPlay = true;
    }

    public void stop()
    {
        mVRPlayer.Call("stop");
        mPlay = false;
    }

    /// <summary>
    /// Releases all three Java objects; ShouldReInit makes the next play call run Init again before
    /// playing.
    /// </summary>
    public void release()
    {
        mVRPlayer.Call("releaseMediaPlayer");
        mVRSurface.Call("releaseVRSurface");
        mMediaPlayerEvent.Call("releaseEventCallback");
        mPlay = false;

        ShouldReInit = true;
    }

    protected void GetUriFromIntent()
    {
        PicoUnityActivity.CallObjectMethod(ref mUri, "getUriStringFromIntent");
        // The URI is unescaped only for the log message; mUri itself stays as returned.
        Debug.Log("mUri is null:" + (mUri == null) + ",mUri is:" + WWW.UnEscapeURL(mUri));
    }

    /// <summary>
    /// The 360 path puts the texture on the scene model; the flat path checks the shader, adds a
    /// screen sized and typed from the media info and the 3D answer, and both then add the
    /// controller.
    /// </summary>
    IEnumerator CreateScreen(PlayerConstants.ScreenType screenType)
    {
        yield return 0;
        if(Is360Player)
        {
            if (Player360ScreenObj != null)
            {
                Player360ScreenObj.GetComponent<Renderer>().material = new Material(Shader.Find("Player_360_Video_Texture_Shader")) { mainTexture = mTexture };
            }
        }
        else
        {
            Debug.Log("shader IsSupported:" + Shader.Find("Player_Video_Texture_Shader").isSupported + "," + Shader.Find("Player_Video_Texture_Shader").ToString());
            if (!Shader.Find("Player_Video_Texture_Shader").isSupported)
            {
                Debug.LogError("shader is not supported!!!!");
                // Leaving here also skips adding the controller component.
                yield break;
            }
            
            PlayerVideoScreen screen = gameObject.AddComponent<PlayerVideoScreen>();

            screen.SetScreenRatio(getVideoRatio());

            // bool.Parse accepts "true" or "false" in any case; the queue waits for a non-null
            // value before this runs on the flat path.
            screen.InitScreen(bool.Parse(is3DVideo) ? PlayerConstants.ScreenType.ScreenType3D : PlayerConstants.ScreenType.ScreenType2D);

            screen.SetMaterial(new Material(Shader.Find("Player_Video_Texture_Shader")) { mainTexture = mTexture });

        }

        gameObject.AddComponent<PlayerVideoPlayerController>();

    }

    protected float getVideoRatio()
    {
        if (PlayerMediaInfo.MediaHeight == 0 || PlayerMediaInfo.MediaWidth == 0)
        {
            Debug.LogWarning("Either MediaHeight or MediaWidth is 0,Screen size is 0!User cannot see video frames!");
        }
        // Returns height over width, e.g. 1080 / 1920 = 0.5625; a zero size only logs, and the
        // float division then yields 0, infinity or NaN.
        return (float)PlayerMediaInfo.MediaHeight / (float)PlayerMediaInfo.MediaWidth;
    }

    public void RunOnUIThread(AndroidJavaRunnable r)
    {
        AndroidJavaObject activity = getActivity();

        // Posts the runnable to the Android UI thread of the current Unity activity.
        activity.Call("runOnUiThread", r);
    }

    public AndroidJavaObject getActivity()
    {
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        return unity.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public Texture2D GetCinemaTexture(bool isLightOn)
    {
        if (isLightOn)
        {
            return CinemaLightOnTexture;
        }
        else
        {
            return CinemaLightOffTexture;
        }
    }

    public bool GetIs360Player()
    {
        return Is360Player;
    }
    
    public void Is3DVideo(string uri, int videoWidth, int videoHeight)
    {
        Debug.Log("is3DVideo Unity player uri is:" + uri + ", videoWidth is:" + videoWidth + ", videoHeight is:" + videoHeight);
        PicoUnityActivity.CallObjectMethod("is3DVideo", uri, videoWidth, videoHeight);
    }

    public void VideoTypeDetectorReceiver(string is3DType)
    {
        this.is3DVideo = is3DType;
        Debug.Log("is3DVideo :" + is3DVideo);
    }

    public bool GetIs3DVideo()
    {
        // Throws if the 3D answer has not arrived yet or is not a boolean string.
        return bool.Parse(is3DVideo);
    }

    IEnumerator RunCoroutineQueue()
    {
		// Media info comes first because its width and height feed the 3D query, Init and the
		// screen ratio.
		yield return StartCoroutine(gameObject.GetComponent<PlayerMediaInfo>().UpdateMediaInfo());

        if(!Is360Player)
        {
            Is3DVideo(mUri, PlayerMediaInfo.MediaWidth, PlayerMediaInfo.MediaHeight);
        }

        yield return StartCoroutine(Init());

        if(!Is360Player)
        {
            // Polls every frame until VideoTypeDetectorReceiver stores the Java reply.
            while (is3DVideo == null)
            {
                yield return 0;
            }
        }

        yield return StartCoroutine(CreateScreen(PlayerConstants.ScreenType.ScreenType3D));

		if(PlayerUtils.IsFirstTimeEnterCinema() && !Is360Player)
		{
			PlayerDescriptionPanelController.IsFirstTimeEnterCinemaRequestPlay = true;
			yield break;
		}

        yield return StartCoroutine(InnerPlay());
    }
    
    void OnDestroy()
    {
        // Stops playback, then releases the Java objects, when the component is destroyed.
        stop();
        release();
    }
}
