/*
 * Builds the video player's objects at start-up from prefab tables set in the inspector, choosing
 * entries by the static player type and the runtime platform. Start creates a Video_Player object
 * that carries VideoPlayer and PlayerVideoScreen, then hands it, the player type and a common
 * prefab to the home_Panel controller under UIRoot. CreateScreen picks the screen entry that
 * matches playertype. The 360, 3D and 360-3D helpers add caching, parenting or per-eye layers, and
 * read PlayerMediaInfo.VideoType to decide when to use the 180-degree prefabs. LoadScence and
 * loadUserScene swap the skybox and show, hide or retexture one shared surrounding-scene object.
 */
using UnityEngine;
using Pvr_UnitySDKAPI;

public enum PlayerType
{
    Player360,
    Player3D,
    Player3603D
};

public enum PlayerMode
{
    Mono,
    Stereo
};

public enum ScenceType
{
    Normal,
    Beach,
    Cinimal,
    /// <summary>
    /// LoadScence has no branch for Random, so asking for it changes nothing.
    /// </summary>
    Random,
}
;

public class PlayerMain : MonoBehaviour
{

    public Transform UIRoot;

    [SerializeField]
    Material SkyBoxMaterialBeach;
    [SerializeField]
    Material SkyBoxMaterialBlack;
    [SerializeField]
    public GameObject Screen3D180Android;
    [SerializeField]
    public GameObject Screen3D180IOS;
    [SerializeField]
    public GameObject Screen180Android;
    [SerializeField]
    public GameObject Screen180IOS;
    [SerializeField]
    public GameObject DefaultScreenGameObject;

    [System.Serializable]
    public class Screen
    {
        [SerializeField]
        public PlayerType type;
        [SerializeField]
        public GameObject screen_android;
        [SerializeField]
        public GameObject screen_ios;
        [SerializeField]
        public Vector3 localposition;
        [SerializeField]
        public Vector3 localroatate;
        [SerializeField]
        public Vector3 localscale;
    }

    [System.Serializable]
    public class Scence
    {
        [SerializeField]
        public ScenceType type;
        [SerializeField]
        public GameObject scence;
        [SerializeField]
        public Vector3 localposition;
        [SerializeField]
        public Vector3 localroatate;
        [SerializeField]
        public Vector3 localscale;
    }

    [System.Serializable]
    public class UIControler
    {
        [SerializeField]
        public PlayerType type;
        [SerializeField]
        public GameObject controler;
        [SerializeField]
        public Vector3 localposition;
        [SerializeField]
        public Vector3 localroatate;
        [SerializeField]
        public Vector3 localscale;
    }

    [System.Serializable]
    public class commonPrefabs
    {
        [SerializeField]
        public PlayerType type;
        [SerializeField]
        public GameObject common;
        [SerializeField]
        public Vector3 localposition;
        [SerializeField]
        public Vector3 localroatate;
        [SerializeField]
        public Vector3 localscale;
    }

    [SerializeField]
    Screen[] _Screens;
    [SerializeField]
    Scence[] _Scences;
    [SerializeField]
    UIControler[] _UIControlers;
    [SerializeField]
    commonPrefabs[] _CommonPrefabs;
    /// <summary>
    /// This is a placeholder screen, made only for Player3D in CreateScreenAndPlayer. The first
    /// CreateScreen call or OnDestroy removes it.
    /// </summary>
    GameObject defaultGameObject;

    GameObject mPlayer;
    public GameObject mVideoPlayer;

    /// <summary>
    /// This is the single surrounding-scene object shared by Beach and Cinimal. It is created on
    /// first use and then reused.
    /// </summary>
    public GameObject sceneQiu;

    /// <summary>
    /// The value is static, so it outlives this component. SetPlayerType must run before Start for
    /// StartPlayer and CreateScreen to see the new value.
    /// </summary>
    public static PlayerType playertype = PlayerType.Player3D;

    //设置属性
    private static PlayerMain _instance;
    public static PlayerMain instance
    {
        get
        {
            // The getter returns the cached instance, then any PlayerMain found in the scene, and
            // otherwise creates a new GameObject holding one.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(PlayerMain)) as PlayerMain;
            }

            if (_instance == null)
            {
                GameObject player = new GameObject("PlayerMain");
                _instance = player.AddComponent<PlayerMain>();
            }

            return _instance;
        }
    }


    void Awake()
    {
        // Whichever PlayerMain wakes last replaces the cached instance.
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
        StartPlayer();
    }

    private void StartPlayer()
    {
        // All three known types take the same path. Any other value skips creation and leaves
        // mVideoPlayer unset when it is passed on below.
        switch (playertype)
        {
            case PlayerType.Player360:
                CreateScreenAndPlayer();
                break;
            case PlayerType.Player3D:
                CreateScreenAndPlayer();
                break;
            case PlayerType.Player3603D:
                CreateScreenAndPlayer();
                break;
            default:
                break;
        }
        // CreateCommonPre runs as an argument, before InitVideoPlayer is entered. mVideoPlayer has
        // to be created above before this point.
        UIRoot.transform.FindChild("home_Panel").GetComponent<PlayerControllerBase>().InitVideoPlayer(mVideoPlayer, playertype, CreateCommonPre());
    }

    static public void SetPlayerType(PlayerType type)
    {
        playertype = type;
    }

    void CreateScreenAndPlayer360()
    {
        mPlayer = new GameObject("Video_Player");
        mPlayer.name = "Video_Player_360";
        mPlayer.AddComponent<VideoPlayer360>();
        mPlayer.transform.SetParent(transform);
    }

    GameObject _360go = null;
    /// <summary>
    /// The screen is cached, so only the first call builds it. A PVR_MOVIE_360 video gets the
    /// playertype screen. Every other type gets the 180 prefab, using the Android one on Android
    /// and the iOS one on all other platforms. The result is then parented under this object.
    /// </summary>
    public GameObject CreateScreen360()
    {
        if (_360go == null)
        {
            if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_360)
            {
                _360go = CreateScreen();
            }
            else
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    _360go = Instantiate(Screen180Android, Screen180Android.transform.localPosition, Screen180Android.transform.localRotation) as GameObject;
                }
                else
                {
                    _360go = Instantiate(Screen180IOS, Screen180IOS.transform.localPosition, Screen180IOS.transform.localRotation) as GameObject;
                }
            }
            _360go.transform.SetParent(transform);
        }
        return _360go;
    }

    /// <summary>
    /// This needs mVideoPlayer to exist, so it only works after StartPlayer has run. The new screen
    /// becomes a child of the player object and replaces mPlayer.
    /// </summary>
    public GameObject CreateScreenAndPlayer3D()
    {
        GameObject player = CreateScreen();
        mPlayer = player;
        mPlayer.transform.SetParent(mVideoPlayer.transform);
        return player;
    }

    void CreateScreenAndPlayer()
    {
        if (playertype == PlayerType.Player3D)
        {
            // The placeholder is parented beside this object, not under it, so it is removed only
            // through CreateScreen or OnDestroy.
            defaultGameObject = Instantiate(DefaultScreenGameObject, DefaultScreenGameObject.transform.localPosition, DefaultScreenGameObject.transform.localRotation) as GameObject;
            defaultGameObject.transform.SetParent(transform.parent);
        }
        mVideoPlayer = new GameObject("Video_Player");
        mVideoPlayer.name = "Video_Player";
        mVideoPlayer.AddComponent<VideoPlayer>();
        mVideoPlayer.transform.SetParent(gameObject.transform);
        mVideoPlayer.AddComponent<PlayerVideoScreen>();
        // The two components added just above are linked here, so VideoPlayer draws into the
        // PlayerVideoScreen on the same object.
        mVideoPlayer.GetComponent<VideoPlayer>().screen = mVideoPlayer.GetComponent<PlayerVideoScreen>();
    }


    public void CreateScreenFor3603D()
    {
        GameObject left;
        GameObject right;
        // The four 3D180 layouts use one prefab that already holds "left" and "right" children.
        // Every other type gets two separate screens from CreateScreen.
        if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_DOWNUP ||
                PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_UPDOWN ||
                PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_LEFTRIGHT ||
                PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_RIGHTLEFT)
        {
            GameObject _180go;
            if (Application.platform == RuntimePlatform.Android)
            {
                _180go = Instantiate(Screen3D180Android, Screen3D180Android.transform.localPosition, Screen3D180Android.transform.localRotation) as GameObject;
            }
            else
            {
                _180go = Instantiate(Screen3D180IOS, Screen3D180IOS.transform.localPosition, Screen3D180IOS.transform.localRotation) as GameObject;
            }
            _180go.transform.SetParent(transform);
            left = _180go.transform.FindChild("left").gameObject;
            right = _180go.transform.FindChild("right").gameObject;
        }
        else
        {
            left = CreateScreen();
            right = CreateScreen();
        }
        left.name = "Video_Player_3603D_Left";
        // Each eye's screen is given its own layer from PlayerConstants, so the two eyes can be
        // told apart.
        left.layer = PlayerConstants.ScreenLayerForLeft;
        right.name = "Video_Player_3603D_Right";
        right.layer = PlayerConstants.ScreenLayerForRight;
    }


    /// <summary>
    /// This hides the shared scene object if it is showing, but still applies the beach skybox.
    /// </summary>
    public void setlock()
    {
        if (sceneQiu != null && sceneQiu.activeSelf == true)
        {
            sceneQiu.SetActive(false);
        }
        RenderSettings.skybox = SkyBoxMaterialBeach;
    }

    public void LoadScence(ScenceType _type)
    {

        if (_Scences == null)
        {
            VelbebexDebug.LogError("LoadScence : there is no any scences!!!");
            return;
        }

        // The Beach and Cinimal branches need a row of the requested type. The Normal branch does
        // not check the row's type, so it runs once for every row, and an empty array does nothing
        // at all.
        for (int i = 0; i < _Scences.Length; i++)
        {

            if (_Scences[i].type == _type && _type == ScenceType.Beach)
            {
                // The scene object is created only once. If Beach is loaded first it is named
                // "Scene_Beach". A later Cinimal request reuses that same object under the same
                // name and only switches its texture to player3D1.
                if (sceneQiu == null)
                {
                    GameObject _go = Instantiate(_Scences[i].scence) as GameObject;
                    _go.name = "Scene_Beach";
                    _go.InitGameObjectData(transform.parent, _Scences[i].localposition, _Scences[i].localroatate, _Scences[i].localscale);
                    sceneQiu = _go;


                }
                RenderSettings.skybox = SkyBoxMaterialBeach;
                if (!sceneQiu.activeSelf)
                {
                    sceneQiu.SetActive(true);
                }
                sceneQiu.GetComponent<sceneChange>().SetSceneTexture(sceneChange.SceneTexture.player3D2);
            }
            else if (_Scences[i].type == _type && _type == ScenceType.Cinimal)
            {
                if (sceneQiu == null)
                {
                    GameObject _go = Instantiate(_Scences[i].scence) as GameObject;
                    _go.name = "Scene_Cinimal";
                    _go.InitGameObjectData(transform.parent, _Scences[i].localposition, _Scences[i].localroatate, _Scences[i].localscale);
                    sceneQiu = _go;
                }
                // Cinimal uses the beach skybox too. Only the sceneChange texture tells the two
                // scenes apart.
                RenderSettings.skybox = SkyBoxMaterialBeach;
                if (!sceneQiu.activeSelf)
                {
                    sceneQiu.SetActive(true);
                }
                sceneQiu.GetComponent<sceneChange>().SetSceneTexture(sceneChange.SceneTexture.player3D1);
            }
            else if (_type == ScenceType.Normal)
            {
                RenderSettings.skybox = SkyBoxMaterialBlack;
                if (sceneQiu != null && sceneQiu.activeSelf == true)
                {
                    sceneQiu.SetActive(false);
                }
            }

        }
    }

    public void loadUserScene()
    {
        // The stored scene name is read under "3DPlayerScene", with Normal's name as the fallback
        // argument. A string matching none of the three names loads nothing and reports nothing.
        string scene = SharedPreference.ReadValueandStoreNowValue("3DPlayerScene", MoreManage.SceneType.Normal.ToString());
        if (scene.Equals(MoreManage.SceneType.Cinema.ToString()))
        {
            LoadScence(ScenceType.Cinimal);
            SingleTon<BigDataManager>.Instance.SetSceneSelect("cinimal");
        }
        else if (scene.Equals(MoreManage.SceneType.Beach.ToString()))
        {
            LoadScence(ScenceType.Beach);
            SingleTon<BigDataManager>.Instance.SetSceneSelect("beach");
        }
        else if (scene.Equals(MoreManage.SceneType.Normal.ToString()))
        {
            LoadScence(ScenceType.Normal);
            SingleTon<BigDataManager>.Instance.SetSceneSelect("empty");
        }
    }

    GameObject CreateScreen()
    {

        // The placeholder from CreateScreenAndPlayer is shrunk to zero and destroyed at once,
        // before the real screen is made.
        if (defaultGameObject != null)
        {
            defaultGameObject.transform.localScale = Vector3.zero;
            DestroyImmediate(defaultGameObject);
        }

        GameObject _go = null;
        if (_Screens == null)
        {
            VelbebexDebug.LogError("there is no any screens!");
            return _go;
        }

        // Every row whose type matches is instantiated and placed, and the last match is returned.
        // iPhone and the macOS editor use the iOS prefab. Android and the Windows editor use the
        // Android prefab. On any other platform no prefab is picked.
        for (int i = 0; i < _Screens.Length; i++)
        {
            if (_Screens[i].type == playertype)
            {
                if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
                {
                    _go = Instantiate(_Screens[i].screen_ios) as GameObject;
                }
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    _go = Instantiate(_Screens[i].screen_android) as GameObject;
                }

                _go.InitGameObjectData(transform.parent, _Screens[i].localposition, _Screens[i].localroatate, _Screens[i].localscale);

            }
        }
        return _go;
    }

    private void OnDestroy()
    {
        // If no screen was ever created, the Player3D placeholder is still around, so it is
        // removed together with this component.
        if (defaultGameObject != null)
        {
            defaultGameObject.transform.localScale = Vector3.zero;
            DestroyImmediate(defaultGameObject);
        }
    }

    GameObject CreateCommonPre()
    {

        GameObject _go = null;
        if (_CommonPrefabs == null)
        {
            VelbebexDebug.LogError("there is no any CommonPrefabs!");
            return _go;
        }

        // As in CreateScreen, the last matching row wins. The method returns null when the array
        // is missing or no row matches playertype.
        for (int i = 0; i < _CommonPrefabs.Length; i++)
        {
            if (_CommonPrefabs[i].type == playertype)
            {
                _go = Instantiate(_CommonPrefabs[i].common) as GameObject;
                _go.InitGameObjectData(transform.parent, _CommonPrefabs[i].localposition, _CommonPrefabs[i].localroatate, _CommonPrefabs[i].localscale);
            }
        }
        return _go;
    }

}
