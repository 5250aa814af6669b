/*
 * Base MonoBehaviour for a video player's controller. In Start it subscribes itself to a long list
 * of MsgManager ids, and destroy drops them again; HandleMessage and the other virtual hooks are
 * empty here, for subclasses to fill. Shared UI controls are described by Inspector entries of
 * commonPlayer. CreateCommonContrrolbase instantiates the entry matching a commonPlayerController
 * value and caches it through setObject, so later calls get the same object back from getObject
 * until a DestroyCommonContrrol overload removes it. InitVideoPlayer hands over the screen object,
 * its VideoPlayerBase and, for 3D playback, a projector that SwitchLigth turns off when light is
 * switched on.
 */
using UnityEngine;
using Pvr_UnitySDKAPI;
 public class PlayerControllerBase : MonoBehaviour,IMsgHandle
 {
    /// <summary>
    /// Parent for every control made by CreateCommonContrrolbase: its transform is passed to
    /// InitGameObjectData, so it must be assigned before any control is created or that call throws
    /// a NullReferenceException.
    /// </summary>
    public GameObject UIRoot;
    /// <summary>
    /// Overwritten by InitVideoPlayer with the VideoPlayerBase found on the screen object, which is
    /// null if the screen carries none.
    /// </summary>
    public VideoPlayerBase  videoPlayer;
   /// <summary>
   /// Screen object handed in by InitVideoPlayer; videoPlayer is read from it there.
   /// </summary>
   protected GameObject mscreen;
    /// <summary>
    /// Unity does not save this field, so it never shows in the Inspector; it only holds the
    /// PlayerType given to InitVideoPlayer.
    /// </summary>
    [System.NonSerialized]
    public PlayerType controllerType;
   
    /// <summary>
    /// Inspector entry pairing one commonPlayerController value with the prefab to instantiate for
    /// it, plus the local position, rotation and scale passed to InitGameObjectData;
    /// CreateCommonContrrolbase scans an array of these by type.
    /// </summary>
    [System.Serializable]
    public class commonPlayer
    {
        [SerializeField]
        public commonPlayerController type;
        [SerializeField]
        public GameObject _commonPlayerController;
        [SerializeField]
        public Vector3 localposition;
        [SerializeField]
        public Vector3 localroatate;
        [SerializeField]
        public Vector3 localscale;
    }
    #region commonPlayerControllerType
    /// <summary>
    /// Keys for the shared controls. Unity stores enum fields by their integer, so renumbering
    /// these values changes which type existing commonPlayer entries point at. player_erro has no
    /// backing field: setObject drops it and getObject returns null for it.
    /// </summary>
    public enum commonPlayerController
    {
        FirstTime = 0,
        Loading = 1,
        NetworkStatus = 2,
        SettingPanel = 3,
        ViewLock = 4,
        VolumeAjust = 5,
        ShowfileName = 6,
        ShowFileInfo = 7,
        player_erro=8,
        restart=9,
        reload=10,
        format_not_recognition=11,
        Try_Recontent = 12,
    };

    #endregion

    

    public bool isButtering = false;

    /// <summary>
    /// Object toggled by SwitchLigth; set by InitVideoPlayer for 3D players, otherwise looked up by
    /// name on first use.
    /// </summary>
    GameObject _projector;
    #region ControllerBase

    public  bool showInput = false;
    public bool isDataNetShow;
   
    /// <summary>
    /// One cached instance per commonPlayerController value, written only by setObject and read
    /// through getObject. After DestroyImmediate the field still holds the destroyed object, which
    /// Unity's == reports as null, so it counts as absent.
    /// </summary>
    protected GameObject mSettingPage;
    protected GameObject mNetworkTips;
    protected GameObject mPlayerViewLock;
  
    protected GameObject VolumeAjust;
    protected GameObject FirstTime;
    protected GameObject MFileName;
    protected GameObject MFileStatus;
    protected GameObject MRestart;
    protected GameObject MReload;
    protected GameObject MLoading;
    protected GameObject Mformat_not_recognition;
    protected GameObject MTry_Recontentding;
   
    //------------------------------------------------------
    //ui Methods
    //------------------------------------------------------
    protected bool FirstPlaying = true;
    /// <summary>
    /// Last value passed to SwitchLigth, stored even when no projector is found. Inside
    /// InitVideoPlayer a GameObject parameter of the same name hides this field.
    /// </summary>
    public bool _SwitchLigth;
    // Use this for initialization
    protected void Start()
    {
        // Each RegistMsg call subscribes this object to one MsgID, and destroy removes every id
        // registered here, so a new id needs a matching RemoveMsg there. A subclass that declares
        // its own Start must call this one, or none of these subscriptions happen.
        NetConstant.setWebServer();
        InputManager.instance.Recenter();
       
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.ControlPlayerPlayAndPause, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.VideoCacheValue, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.CreateExtraScreenReady, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.VideoScreenCreated, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.VolumeChanged, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.BrightnessChanged, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.LarkVolumeChanged, this);


        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaInfoReady, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerEndReached, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerPlaying, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerPaused, this);
        //------------------------------

        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PSonserFar, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PSonserNear, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PauseIsOn, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PlayIsOn, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.CameraBack, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.BLEMenu, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.CameraOnClick, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.VideoRefeshTime, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.VideoNetSpeed, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.isEpisodeShow, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PlayerInitNetNotify, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.FilmCodeInfo_Open, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.FilmCodeInfo_Close, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PlayerInitNetNotify, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PVR_CODEC_ERROR_NONE, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PVR_CODEC_ERROR_MALFORMED, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PVR_CODEC_ERROR_RECONTENT, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PVR_CODEC_ERROR_URL_DECODE, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PVR_CODEC_ERROR_WLAN, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerParseURL, this);
        // FilmCodeInfo_Open, FilmCodeInfo_Close and ChangeVideoFormat are registered here and are
        // among the removals in destroy.
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MedaiPlayerRecontentIsOK, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerPrepareing, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MedaiPlayerBufferingEnd, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaPlayerReady,this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.ChangeVideoFormat, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PVR_CODEC_ERROR_VIDEO_NOT_EXIST,this);

        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PVR_CODEC_ERROR_SEAGULL_PC_OFF, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.PVR_CODEC_ERROR_66P_SOFT4K, this);



    }

    /// <summary>
    /// Stores go in the field for its type, replacing any earlier reference without destroying the
    /// old object. A type with no case, such as player_erro, is ignored.
    /// </summary>
    public void setObject(commonPlayerController typeController, GameObject go)
    {
        switch (typeController)
        {
            case commonPlayerController.FirstTime:
                this.FirstTime = go;
                break;
            case commonPlayerController.NetworkStatus:
                mNetworkTips = go;
                break;
            case commonPlayerController.ViewLock:
                mPlayerViewLock = go;
                break;
            case commonPlayerController.VolumeAjust:
                VolumeAjust = go;
                break;
            case commonPlayerController.SettingPanel:
                mSettingPage = go;
                break;
            case commonPlayerController.ShowfileName:
                MFileName = go;
                break;
            case commonPlayerController.ShowFileInfo:
                MFileStatus = go;
                break;
            case commonPlayerController.restart:
                MRestart = go;
                break;
            case commonPlayerController.reload:
                MReload = go;
                break;
            case commonPlayerController.Loading:
                MLoading = go;
                break;
            case commonPlayerController.Try_Recontent:
                MTry_Recontentding = go;
                break;
            case commonPlayerController.format_not_recognition:
                Mformat_not_recognition = go;
                break;
        }
    }


    /// <summary>
    /// Reverse of setObject. Any type without a field yields null, and callers read null as not
    /// created yet.
    /// </summary>
    public GameObject getObject(commonPlayerController typeController)
    {
        switch (typeController)
        {
            case commonPlayerController.FirstTime:
                return this.FirstTime;
            case commonPlayerController.NetworkStatus:
                return mNetworkTips;
            case commonPlayerController.ViewLock:
                return mPlayerViewLock;
            case commonPlayerController.VolumeAjust:
                return VolumeAjust;
            case commonPlayerController.SettingPanel:
                return mSettingPage;
            case commonPlayerController.ShowfileName:
                return MFileName;
            case commonPlayerController.ShowFileInfo:
                return MFileStatus;
            case commonPlayerController.restart:
                return MRestart;
            case commonPlayerController.reload:
                return MReload;
            case commonPlayerController.Try_Recontent:
                return MTry_Recontentding;
            case commonPlayerController.format_not_recognition:
               return Mformat_not_recognition;
            case commonPlayerController.Loading:
              return MLoading;
            default:
                return null;
        }
    }

    /// <summary>
    /// 销毁所有的通用控件
    /// </summary>
    public  void DestroyCommonContrrol() {
        // Destroys ten of the controls, but not FirstTime or ViewLock. destroy does cover those
        // two, but not format_not_recognition or Try_Recontent.
        DestroyCommonContrrol(commonPlayerController.SettingPanel );
        DestroyCommonContrrol(commonPlayerController.VolumeAjust );
        DestroyCommonContrrol(commonPlayerController.NetworkStatus );
        DestroyCommonContrrol(commonPlayerController.Loading );
        DestroyCommonContrrol(commonPlayerController.reload );
        DestroyCommonContrrol(commonPlayerController.restart );
        DestroyCommonContrrol(commonPlayerController.ShowFileInfo );
        DestroyCommonContrrol(commonPlayerController.ShowfileName );
        DestroyCommonContrrol(commonPlayerController.format_not_recognition);
        DestroyCommonContrrol(commonPlayerController.Try_Recontent);
    }

    /// <summary>
    /// 销毁对应的通用控件
    /// </summary>
    /// <param name="typeController"></param>
    public  void DestroyCommonContrrol(commonPlayerController typeController)
    {
        // DestroyImmediate removes the object at once rather than at the end of the frame, so the
        // caller sees it gone right away. The field is left pointing at the destroyed object,
        // which then compares equal to null, so a repeat call skips it and a later
        // CreateCommonContrrolbase builds a new one.
        switch (typeController)
        {
            case commonPlayerController.FirstTime:
                if (FirstTime != null)
                {
                    DestroyImmediate(FirstTime);
                }
                break;
            case commonPlayerController.NetworkStatus:
                if (mNetworkTips != null)
                {
                    DestroyImmediate(mNetworkTips);
                }
                break;
            case commonPlayerController.ViewLock:
                if (mPlayerViewLock != null)
                {
                    DestroyImmediate(mPlayerViewLock);
                }
                break;
            case commonPlayerController.VolumeAjust:
                if (VolumeAjust != null)
                {
                    DestroyImmediate(VolumeAjust);
                }
                break;
            case commonPlayerController.SettingPanel:
                if (mSettingPage != null)
                {
                    DestroyImmediate(mSettingPage);
                }
                break;
            case commonPlayerController.ShowfileName:
                if (MFileName != null)
                {
                    DestroyImmediate(MFileName);
                }
                break;
            case commonPlayerController.ShowFileInfo:
                if (MFileStatus != null)
                {
                    DestroyImmediate(MFileStatus);
                }
                break;
            case commonPlayerController.restart:
                if (MRestart != null)
                {
                    DestroyImmediate(MRestart);
                }
                break;
            case commonPlayerController.reload:
                if (MReload != null)
                {
                    DestroyImmediate(MReload);
                }
                break;
            case commonPlayerController.Loading:
                if (MLoading != null)
                {
                    DestroyImmediate(MLoading);
                }
                break;
            case commonPlayerController.Try_Recontent:
                if(MTry_Recontentding!=null)
                {
                    DestroyImmediate(MTry_Recontentding);
                }
                break;
            case commonPlayerController.format_not_recognition:
                if(Mformat_not_recognition!=null)
                {
                    DestroyImmediate(Mformat_not_recognition);
                }
                break;
            default:break;
        }
    }


    /// <summary>
    /// 生成UIRoot通用空间
    /// </summary>
    /// <param name="typeController"></param>
    /// <param name="_commonPlayer"></param>
    /// <returns></returns>
    public GameObject CreateCommonContrrolbase(commonPlayerController typeController, commonPlayer[] _commonPlayer)
    {
        // Returns the cached control while it is alive. Otherwise it scans the entries, and each
        // one whose type matches is instantiated, cached and placed under UIRoot. With two
        // matching entries both are created, and the second is kept and returned. A null array
        // logs an error and returns null; no match also returns null. Example: asking for Loading
        // twice instantiates once and returns that same object the second time. player_erro is
        // never cached, so each call for it makes a fresh copy.
        if (getObject(typeController) !=null) {
            return getObject(typeController);
        }

        GameObject go = null;
        if (_commonPlayer == null)
        {
            VelbebexDebug.LogError("there is no any CommonContrrol!");
            return go;
        }
        for (var i = 0; i < _commonPlayer.Length; i++)
        {
            if (_commonPlayer[i].type == typeController)
            {
                // The copy, not the prefab, is what setObject caches and DestroyCommonContrrol
                // later destroys.
                go = GameObject.Instantiate(_commonPlayer[i]._commonPlayerController);
                setObject(typeController, go);
                go.InitGameObjectData( UIRoot.transform,  _commonPlayer[i].localposition, _commonPlayer[i].localroatate,  _commonPlayer[i].localscale);
            }
        }
        return go;

    }

    /// <summary>
    /// go must not be null, since GetComponent is called on it. A projector is taken only when the
    /// object is non-null and the type is Player3D. Otherwise _projector keeps its old value, and
    /// SwitchLigth falls back to finding ForProjector by name.
    /// </summary>
    public void InitVideoPlayer(GameObject go, PlayerType type,GameObject _SwitchLigth)
    {
        mscreen = go;
        controllerType = type;
        videoPlayer = mscreen.GetComponent<VideoPlayerBase>();
        if(_SwitchLigth!=null && type == PlayerType.Player3D)
        {
            //指定影片需要开启环境光
            _projector = _SwitchLigth;
        }
    }

    protected void RestartPlayer()
    {
        
    }

    /// <summary>
    /// RefreshProgressBar, OnVideoPause and ShowToast have no effect on a base instance; their
    /// behaviour comes only from subclass overrides.
    /// </summary>
    public virtual void RefreshProgressBar()
    {

    }

    public virtual void OnVideoPause(bool isPause)
    {
        
    }
    public virtual void ShowToast(string key)
    {

    }

    /// <summary>
    /// Records the flag, then resolves the projector lazily. GameObject.Find only sees active
    /// objects, so an already inactive ForProjector is not found unless _projector was set earlier;
    /// in that case the method logs an error and returns. For a 3D player the projector's active
    /// state is the inverse of islight: true hides it, false shows it. The check reads the static
    /// PlayerMain.playertype, not controllerType, and for other player types only the log line
    /// runs.
    /// </summary>
    public  void SwitchLigth(bool islight)
    {
        _SwitchLigth = islight;
        if (_projector == null)
        {
            _projector = GameObject.Find("ForProjector");
            if (_projector == null)
            {
                VelbebexDebug.LogError("can not find the projector!");
                return;
            }
        }

        if (PlayerMain.playertype == PlayerType.Player3D)
        {
            _projector.SetActive(!islight);
        }
        VelbebexDebug.Log("set projector " + islight);
    }

    /// <summary>
    /// 判断是否是，vr的信号是否打开。并且控制播放。
    /// </summary>
    /// <param name="ispress"></param>
    public virtual void UpdatePlayAndPauseState(bool ispress)
    {
       
    }
    #endregion


    #region MSgHandler
    /// <summary>
    /// Empty in the base, so the messages subscribed in Start are ignored unless a subclass
    /// overrides this and decides how each MsgID and its Bundle are handled.
    /// </summary>
    public virtual void HandleMessage(MsgID id, Bundle bundle)
    {
      
    }
    #endregion

    /// <summary>
    /// Counterpart to Start: unsubscribes every id Start registers, then destroys the cached
    /// controls. It is protected and not a Unity message, so nothing here runs unless a subclass
    /// calls it, for example from its own OnDestroy.
    /// </summary>
    protected void destroy()
    {
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.ControlPlayerPlayAndPause, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.VideoCacheValue, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.CreateExtraScreenReady, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.VideoScreenCreated, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.VolumeChanged, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.BrightnessChanged, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.LarkVolumeChanged, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaInfoReady, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerEndReached, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerPlaying, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerPaused, this);
        //---------------------------------

        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PSonserFar, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PSonserNear, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PauseIsOn, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PlayIsOn, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.CameraBack, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.BLEMenu, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.CameraOnClick, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.VideoRefeshTime, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.VideoNetSpeed, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.isEpisodeShow, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PlayerInitNetNotify, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerParseURL, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerPrepareing, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MedaiPlayerBufferingEnd, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PVR_CODEC_ERROR_NONE, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PVR_CODEC_ERROR_MALFORMED, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PVR_CODEC_ERROR_RECONTENT, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PVR_CODEC_ERROR_URL_DECODE, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PVR_CODEC_ERROR_WLAN, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MedaiPlayerRecontentIsOK, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaPlayerReady, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PVR_CODEC_ERROR_VIDEO_NOT_EXIST, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PVR_CODEC_ERROR_SEAGULL_PC_OFF, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.PVR_CODEC_ERROR_66P_SOFT4K, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.FilmCodeInfo_Open, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.FilmCodeInfo_Close, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.ChangeVideoFormat, this);




        // Destroys ten controls, including FirstTime and ViewLock but not format_not_recognition
        // or Try_Recontent, which the parameterless DestroyCommonContrrol handles.
        DestroyCommonContrrol(commonPlayerController.FirstTime);
        DestroyCommonContrrol(commonPlayerController.NetworkStatus);
        DestroyCommonContrrol(commonPlayerController.SettingPanel);
        DestroyCommonContrrol(commonPlayerController.ShowFileInfo);
        DestroyCommonContrrol(commonPlayerController.ShowfileName);
        DestroyCommonContrrol(commonPlayerController.ViewLock);
        DestroyCommonContrrol(commonPlayerController.VolumeAjust);
        DestroyCommonContrrol(commonPlayerController.restart);
        DestroyCommonContrrol(commonPlayerController.reload);
        DestroyCommonContrrol(commonPlayerController.Loading);
        
     
        VelbebexDebug.Log("palyer ccontroller base  destroy ");
    }

}
