/*
 * Builds and swaps the app's scene views from prefabs assigned in the inspector, and keeps a
 * history stack for back navigation. The static _sceneType names the scene to build.
 * CreatScenePrefab instantiates the matching prefab, records it in ExistSenceObjects, pushes it on
 * VelbebexSceneStack and destroys the scene it replaces. Non-player scenes are parented under the
 * "UI Root" child of a shared Home common object. Common objects come from CreatCommonPrefab,
 * which builds one object per type named by the static _commonType, so that field must be set
 * before each call. The first Update picks the starting scene from the headset type, and
 * BackToLast pops the history to rebuild the previous scene or to quit.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SceneManager : MonoBehaviour
{
    /// <summary>
    /// Inspector table searched by type in CreatScenePrefab; if it is null, no scene can be created
    /// and an error is logged instead.
    /// </summary>
    [SerializeField]
    private VelbebexScenePrefabs[] _scenePrefabs;
    [SerializeField]
    private VelbebexCommonPrefabs[] _commonPrefabs;

    /// <summary>
    /// Explicit values give movie=1, player=2, main=5 and so on up to lark2_guide=10; unknown
    /// doubles as the value PopScene returns when the history is empty.
    /// </summary>
    public enum SceneTypePrefabs
    {
        movie = 1,
        player,
        main = 5,
        detail,
        search,
        unknown,
        lark2_reset,
        lark2_guide,
    }

    public enum CommonTypePrefabs
    {
        LarkVolume = 1,
        Home,
        VolumeAjust,
        Camera
    }

    /// <summary>
    /// Read by CreatCommonPrefab to choose which entry to build, so every caller (SetCommonType,
    /// CameraOnClick, CreatScenePrefab) assigns it first.
    /// </summary>
    private static CommonTypePrefabs _commonType = CommonTypePrefabs.Home;

    /// <summary>
    /// Static, so the chosen scene outlives any single SceneManager object; CreatScene and the
    /// first Update write it before CreatScenePrefab reads it.
    /// </summary>
    public static SceneTypePrefabs _sceneType = SceneTypePrefabs.movie;
    /// <summary>
    /// Holds the scene type that was requested before the first Update swapped in lark2_reset on a
    /// lark2 headset.
    /// </summary>
    public static SceneTypePrefabs _lark2sceneFirst = SceneTypePrefabs.movie;

    /// <summary>
    /// At most one live object per type is tracked here, because the dictionary key is the enum
    /// value.
    /// </summary>
    public Dictionary<SceneTypePrefabs, GameObject> ExistSenceObjects = new Dictionary<SceneTypePrefabs, GameObject>();
    public Dictionary<CommonTypePrefabs, GameObject> ExistCommonObjects = new Dictionary<CommonTypePrefabs, GameObject>();

    /// <summary>
    /// Type of the scene built most recently; CreatScenePrefab compares it with the new type to
    /// decide whether the old scene must be destroyed.
    /// </summary>
    public SceneTypePrefabs currentScene = SceneTypePrefabs.main;

    /// <summary>
    /// Cached "UI Root" transform inside the Home common object, used as the parent for every
    /// non-player scene.
    /// </summary>
    private Transform uiRoot;

    /// <summary>
    /// One inspector row: a scene type, its prefab, and the local position, rotation and scale
    /// passed to TransformExtendTools.InitGameObjectData after instantiation.
    /// </summary>
    [Serializable]
    public class VelbebexScenePrefabs
    {
        [SerializeField]
        public SceneTypePrefabs type;
        [SerializeField]
        public GameObject scenePrefabs;
        [SerializeField]
        public Vector3 localposition;
        [SerializeField]
        public Vector3 localroatate;
        [SerializeField]
        public Vector3 localscale;
    }

    /// <summary>
    /// Same layout as the scene row, but keyed by a common-object type and consumed by
    /// CreatCommonPrefab.
    /// </summary>
    [Serializable]
    public class VelbebexCommonPrefabs
    {
        [SerializeField]
        public CommonTypePrefabs type;
        [SerializeField]
        public GameObject commonPrefabs;
        [SerializeField]
        public Vector3 localposition;
        [SerializeField]
        public Vector3 localroatate;
        [SerializeField]
        public Vector3 localscale;
    }

    /// <summary>
    /// HideEvent fires once after HideScene, and ShowEvent fires once per object ShowScene
    /// reactivates; Release removes every subscriber.
    /// </summary>
    public static event System.Action HideEvent;
    public static event System.Action ShowEvent;

    private static SceneManager _instance = null;

    /// <summary>
    /// Lazy accessor that reuses a cached or scene-placed SceneManager and only as a last resort
    /// creates a new GameObject carrying the component.
    /// </summary>
    public static SceneManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<SceneManager>();
            }
            if (_instance == null)
            {
                GameObject go = new GameObject("SceneManager");
                _instance = go.AddComponent<SceneManager>();
                go.transform.localPosition = Vector3.zero;
            }
            return _instance;
        }
    }

    public static void SetCommonType(CommonTypePrefabs type)
    {
        _commonType = type;
    }

    /// <summary>
    /// Set by CameraOnClick and cleared by CameraBack.
    /// </summary>
    public bool IsCameraOpen;

    /// <summary>
    /// Makes the start-up scene selection in Update run on the first frame only.
    /// </summary>
    private bool isfirst = true;
    /// <summary>
    /// Seconds accumulated from Time.deltaTime before the battery check starts.
    /// </summary>
    private float batteryToastDelay;
    private bool isBatteryFirst = true;

    public GameObject CurrentGameObject;

    /// <summary>
    /// The history stack is created here, so PushScene and PopScene are only usable after Awake has
    /// run.
    /// </summary>
    void Awake()
    {
        VelbebexSceneStack = new Stack<SceneTypePrefabs>();

    }

    void OnDestroy()
    {
        Destroy(uiRoot);
        DestroyScene();
        DestroyCommonObjects();
    }

    /// <summary>
    /// Navigation history of scene types: CreatScenePrefab and ShowScene push onto it, while
    /// BackToLast, HideScene and PopScene take entries off it.
    /// </summary>
    private Stack<SceneTypePrefabs> VelbebexSceneStack;


    // Update is called once per frame
    void Update()
    {
        // Start-up runs on the first frame: it reads the headset type, rewrites _sceneType for
        // lark2 headsets, then builds that scene.
        if (isfirst)
        {
            isfirst = false;
            VelbebexData.HMD = SDKNative.DeviceAPI.GethmdType();
            if (_sceneType == SceneTypePrefabs.movie)
            {
                if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
                {
                    // GetInt returns 0 when the key has never been stored, so the guide scene
                    // appears on the first launch only; storing 1 sends later launches to
                    // lark2_reset.
                    int num = PlayerPrefs.GetInt("gaze11");
                    if (num == 0)
                    {
                        _sceneType = SceneTypePrefabs.lark2_guide;
                        SDKNative.instance.setHamingBirdShow(true);
                        PlayerPrefs.SetInt("gaze11", 1);

                    }
                    else
                    {
                        _lark2sceneFirst = _sceneType;
                        _sceneType = SceneTypePrefabs.lark2_reset;
                        SDKNative.instance.lark2recent.SetActive(true);
                        SDKNative.instance.setHamingBirdShow(true);

                    }
                }
            }
            else
            {
                _lark2sceneFirst = _sceneType;
                if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
                {
                    _sceneType = SceneTypePrefabs.lark2_reset;
                    SDKNative.instance.lark2recent.SetActive(true);
                    SDKNative.instance.setHamingBirdShow(false);
                }
            }


            CreatScenePrefab();

        }

        if (isBatteryFirst)
        {
            // Returns early every frame until about one second has passed, e.g. roughly 60 frames
            // at 60 fps.
            if (batteryToastDelay < 1)
            {
                batteryToastDelay += Time.deltaTime;
                return;
            }

            if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
            {
                // The guide and reset scenes never show the toast. isBatteryFirst stays true until
                // the level reads 0, so the check repeats every frame until then and the toast
                // appears once.
                if (_sceneType != SceneTypePrefabs.lark2_guide && _sceneType != SceneTypePrefabs.lark2_reset)
                {
                    if (Pvr_UnitySDKAPI.Controller.BatteryLevel == 0)//电池提示
                    {
                        isBatteryFirst = false;
                        if (_sceneType != SceneTypePrefabs.player)
                        {
                            SingleTon<WingToastManager>.Instance.Show(Localization.Get("Lark2_batteryLevel"), true);
                        }
                        else
                        {

                            // In the player scene the toast uses the positioned overload, with one
                            // placement when the head sits at the world origin and another
                            // otherwise.
                            if (SDKNative.instance.head.transform.position == Vector3.zero)
                            {
                                SingleTon<WingToastManager>.Instance.Show(Localization.Get("Lark2_batteryLevel"), new Vector3(1.0f, 40f, 8900f), 15, null, true);
                            }
                            else
                            {
                                SingleTon<WingToastManager>.Instance.Show(Localization.Get("Lark2_batteryLevel"), new Vector3(1.0f, 90f, 2804f), 1.7f, null, true);
                            }
                        }
                    }
                }
            }
        }

    }



    /// <summary>
    /// _sceneType is overwritten even if the creation that follows fails.
    /// </summary>
    public void CreatScene(SceneTypePrefabs _type)
    {
        _sceneType = _type;
        CreatScenePrefab();
    }

    /// <summary>
    /// Drops the whole history and every scene object but keeps common objects such as Home.
    /// </summary>
    public void ClearVelbebexSceneStack()
    {
        Debug.Log("ClearVelbebexSceneStack");
        VelbebexSceneStack.Clear();
        DestroyScene();
        currentScene = SceneTypePrefabs.main;

    }

    /// <summary>
    /// Full reset: history, scene objects, common objects and all event subscribers are cleared.
    /// </summary>
    public void Release()
    {
        ShowEvent = null;
        HideEvent = null;
        VelbebexSceneStack.Clear();
        DestroyScene();
        DestroyCommonObjects();
        currentScene = SceneTypePrefabs.main;
    }


    /// <summary>
    /// Callers treat the unknown result as "no previous scene".
    /// </summary>
    public SceneTypePrefabs PopScene()
    {

        if (VelbebexSceneStack.Count > 0)
        {
            Debug.Log("PopScene:" + VelbebexSceneStack.Peek());
            return VelbebexSceneStack.Pop();
        }


        return SceneTypePrefabs.unknown;

    }

    /// <summary>
    /// Pushes _sceneType, not currentScene, so it must follow the assignment of the scene being
    /// recorded.
    /// </summary>
    public void PushScene()
    {
        VelbebexSceneStack.Push(_sceneType);

    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the objects still exist in the hierarchy
    /// this frame although they are no longer tracked.
    /// </summary>
    public void DestroyScene()
    {
        int Count_scene = ExistSenceObjects.Count;
        for (int i = 0; i < Count_scene; i++)
        {
            foreach (KeyValuePair<SceneTypePrefabs, GameObject> node in ExistSenceObjects)
            {
                Destroy(node.Value);
            }
        }

        ExistSenceObjects.Clear();
    }

    public void DestroyCommonObjects()
    {
        int Count_comm = ExistCommonObjects.Count;

        for (int i = 0; i < Count_comm; i++)
        {

            foreach (KeyValuePair<CommonTypePrefabs, GameObject> node in ExistCommonObjects)
            {
                Destroy(node.Value);
            }
        }

        ExistCommonObjects.Clear();
    }

    /// <summary>
    /// Does nothing when no object of that type is tracked.
    /// </summary>
    public void DestroyCommon(CommonTypePrefabs CommonType)
    {
        GameObject common;
        if (ExistCommonObjects.TryGetValue(CommonType, out common))
        {
            Destroy(common);
            ExistCommonObjects.Remove(CommonType);
        }
    }

    /// <summary>
    /// The entry is removed before DestroyImmediate so the dictionary never holds a destroyed
    /// object. Unity's == null treats destroyed objects as null, so the second call and the log run
    /// only if the first call did not take effect.
    /// </summary>
    public void DestroyScene(SceneTypePrefabs SceneType)
    {
        GameObject desGameObject;
        if (ExistSenceObjects.TryGetValue(SceneType, out desGameObject))
        {
            ExistSenceObjects.Remove(SceneType);
            DestroyImmediate(desGameObject);

            if (desGameObject != null)
            {
                DestroyImmediate(desGameObject);
                if (desGameObject != null)
                {
                    VelbebexDebug.Log("desGameObject is no destroy");
                }
            }
        }
    }

    /// <summary>
    /// Returns true whenever an object of that type is tracked, whether it is active or hidden.
    /// </summary>
    public bool getHideObject(SceneTypePrefabs SceneType)
    {
        GameObject hidesene;
        if (ExistSenceObjects.TryGetValue(SceneType, out hidesene))
        {
            return true;
        }
        return false;
    }



    /// <summary>
    /// Deactivates the tracked scene objects without destroying them, so ShowScene can reactivate
    /// the same instances; HideEvent fires after the loops.
    /// </summary>
    public void HideScene()
    {
        int Count_scene = ExistSenceObjects.Count;
        for (int i = 0; i < Count_scene; i++)
        {
            foreach (KeyValuePair<SceneTypePrefabs, GameObject> node in ExistSenceObjects)
            {
                PopScene();
                node.Value.SetActive(false);
            }

        }

        if (HideEvent != null)
        {
            HideEvent();
        }
    }

    /// <summary>
    /// Each reactivated object becomes the current scene and is pushed onto the history. When that
    /// object is the player scene, the Home common object is destroyed immediately, matching what
    /// CreatScenePrefab does for player.
    /// </summary>
    public void ShowScene()
    {
        int Count_scene = ExistSenceObjects.Count;
        for (int i = 0; i < Count_scene; i++)
        {
            foreach (KeyValuePair<SceneTypePrefabs, GameObject> node in ExistSenceObjects)
            {
                currentScene = node.Key;
                _sceneType = node.Key;

                if (currentScene == SceneTypePrefabs.player)
                {
                    GameObject home;

                    if (ExistCommonObjects.TryGetValue(CommonTypePrefabs.Home, out home))
                    {
                        DestroyImmediate(home);
                        ExistCommonObjects.Remove(CommonTypePrefabs.Home);
                    }
                }
                VelbebexSceneStack.Push(currentScene);
                node.Value.SetActive(true);
                if (ShowEvent != null)
                {
                    ShowEvent();
                }

            }

        }
    }

    /// <summary>
    /// Returns null when the table is missing, no entry matches _commonType, or instantiation
    /// throws. The object is parented under this object's parent.
    /// </summary>
    public GameObject CreatCommonPrefab()
    {
        GameObject commonView = null;
        if (_commonPrefabs == null)
        {
            VelbebexDebug.LogError("SceneManager.cs   there is no any CommonPrefab");
            return commonView;
        }

        try
        {
            for (int i = 0; i < _commonPrefabs.Length; i++)
            {
                if (_commonPrefabs[i].type == _commonType)
                {

                    // Only the first request creates an object. A later request, or a second table
                    // row with the same type, returns the object already tracked.
                    if (!ExistCommonObjects.ContainsKey(_commonType))
                    {


                        commonView = Instantiate(_commonPrefabs[i].commonPrefabs);
                        ExistCommonObjects.Add(_commonType, commonView);


                        TransformExtendTools.InitGameObjectData(commonView, transform.parent, _commonPrefabs[i].localposition, _commonPrefabs[i].localroatate,
                                                        _commonPrefabs[i].localscale);

                    }
                    else
                    {
                        GameObject destroy_common;
                        if (ExistCommonObjects.TryGetValue(_commonType, out destroy_common))
                        {
                            return destroy_common;
                        }
                    }

                }
            }
        }
        catch (Exception)
        {
            VelbebexDebug.LogError("common prefab create failure");
            return null;
        }

        return commonView;
    }

    /// <summary>
    /// Goes back from whatever scene _sceneType currently names.
    /// </summary>
    public void BackToLast()
    {
        BackToLast(_sceneType);
    }

    public void BackToLast(SceneTypePrefabs type)
    {
        Debug.Log("BackToLast:" + type);

        // Discards the history entry of the scene being left. Example: after movie then detail the
        // stack is [movie, detail]; this pop removes detail, the next PopScene in the detail case
        // returns movie, and CreatScene(movie) pushes it again, leaving [movie].
        PopScene();

        switch (type)
        {
            case SceneTypePrefabs.player:
                // Leaving the player scene: the next pop yields the scene that was shown before
                // playback.
                VelbebexData.ResetPlayerData();
                SceneTypePrefabs last_play = PopScene();
                if (last_play == SceneTypePrefabs.unknown || last_play == SceneTypePrefabs.lark2_reset)
                {
                    VelbebexData.HMD = SDKNative.DeviceAPI.GethmdType();
                    isConnectBluetooth = false;

                    VelbebexDebug.Log("BLE GetBLESwitchWhetherOn     " + VelbebexData.HMD);
                    // With no earlier scene, lark1_1s and lark2 headsets return to the movie
                    // scene; any other headset quits the activity, and iPhone builds also reload
                    // level 0.
                    if (VelbebexData.HMD == BaseAPI.hmdType.lark1_1s || VelbebexData.HMD == BaseAPI.hmdType.lark2)
                    {
                        isConnectBluetooth = true;
                    }
                    if (isConnectBluetooth == true)
                    {
                        CreatScene(SceneTypePrefabs.movie);
                        DestroyScene(SceneTypePrefabs.player);
                    }
                    else
                    {
                        VelbebexDebug.Log("[dawn  BaseNativeInterfaces.QUIT_ACTIVITY]");
                        SDKNative.DeviceAPI.SetInputManagerObject(null);
                        SDKNative.DeviceAPI.QuitActivity();
                        if (Application.platform == RuntimePlatform.IPhonePlayer)
                        {
                            Application.LoadLevel(0);
                        }
                    }
                }
                else
                {
                    if (last_play == SceneTypePrefabs.lark2_reset)
                    {
                        CreatScene(SceneTypePrefabs.movie);
                        DestroyScene(SceneTypePrefabs.player);
                        return;
                    }
                    else
                    {
                        CreatScene(last_play);
                        // The earlier scene is rebuilt before the player is destroyed. Brightness
                        // goes back to InitMovieSceneBrightness, or to InitPlayerSceneBrightness
                        // when that value is 0.
                        if (VelbebexData.InitMovieSceneBrightness != 0f)
                        {
                            SDKNative.DeviceAPI.SetBrightness(VelbebexData.InitMovieSceneBrightness);
                        }
                        else
                        {
                            SDKNative.DeviceAPI.SetBrightness(VelbebexData.InitPlayerSceneBrightness);
                        }

                        DestroyScene(SceneTypePrefabs.player);
                    }
                }
                break;

            case SceneTypePrefabs.movie:
                // Back from the movie scene: lark1_1s and lark2 headsets stay put. Otherwise an
                // iPhone build reloads level 0 and other platforms quit the activity.
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    VelbebexData.HMD = SDKNative.DeviceAPI.GethmdType();
                    isConnectBluetooth = false;

                    VelbebexDebug.Log("BLE GetBLESwitchWhetherOn     " + VelbebexData.HMD);
                    if (VelbebexData.HMD == BaseAPI.hmdType.lark1_1s || VelbebexData.HMD == BaseAPI.hmdType.lark2)
                    {
                        isConnectBluetooth = true;
                    }
                    if (isConnectBluetooth == true)
                    {
                        return;
                    }

                    Application.LoadLevel(0);
                }
                else
                {

                    VelbebexData.HMD = SDKNative.DeviceAPI.GethmdType();
                    VelbebexDebug.Log("BLE GetBLESwitchWhetherOn     " + VelbebexData.HMD);
                    if (VelbebexData.HMD == BaseAPI.hmdType.lark1_1s || VelbebexData.HMD == BaseAPI.hmdType.lark2)
                    {
                        isConnectBluetooth = true;
                    }
                    if (isConnectBluetooth == true)
                    {
                        return;
                    }
                    VelbebexDebug.Log("[dawn  BaseNativeInterfaces.QUIT_ACTIVITY]");
                    SDKNative.DeviceAPI.SetInputManagerObject(null);
                    SDKNative.DeviceAPI.QuitActivity();

                }
                break;

            case SceneTypePrefabs.detail:
                // Rebuilds the scene the detail view was opened from, then removes the detail
                // object if CreatScenePrefab has not already destroyed it.
                SceneTypePrefabs last_movie = PopScene();
                CreatScene(last_movie);
                DestroyScene(type);
                break;

            case SceneTypePrefabs.search:
                // Search always returns to a fresh movie scene with an empty history, not to the
                // scene it was opened from.
                DestroyScene(type);
                ClearVelbebexSceneStack();

                CreatScene(SceneTypePrefabs.movie);
                break;

        }
    }

    /// <summary>
    /// Destroys the previous scene's object so that only the newly built scene stays tracked.
    /// </summary>
    void RecordState(SceneTypePrefabs last, SceneTypePrefabs current)
    {
        DestroyScene(last);
    }

    private bool isConnectBluetooth;

    /// <summary>
    /// Returns the new scene object, or null if the table is missing, no entry matches _sceneType,
    /// or an exception is caught; CurrentGameObject is left unchanged on an exception.
    /// </summary>
    public GameObject CreatScenePrefab()
    {
        Debug.Log("CreatScenePrefab1" + _sceneType);
        GameObject _scenePrefab = null;
        if (_scenePrefabs == null)
        {
            VelbebexDebug.LogError("SceneManager.cs   there is no any scenePrefab");
            return _scenePrefab;
        }
        try
        {

            Transform parent = transform.parent;
            if (_sceneType != SceneTypePrefabs.player)
            {
                #region 创建 Common/home/comment   为了统一添加到home中  player特殊处理
                // Home is built only once; later non-player scenes reuse it and the uiRoot cached
                // then.
                if (!ExistCommonObjects.ContainsKey(CommonTypePrefabs.Home))
                {
                    _commonType = CommonTypePrefabs.Home;
                    CreatCommonPrefab();
                    GameObject Uiroot;

                    ExistCommonObjects.TryGetValue(CommonTypePrefabs.Home, out Uiroot);
                    // If Home could not be created, Uiroot is null and the exception is caught
                    // below, so the method returns null.
                    uiRoot = Uiroot.transform.FindChild("UI Root");

                }
                #endregion
            }
            else
            {
                // The player scene runs without Home, so Home is destroyed immediately and
                // brightness is initialised for playback.
                GameObject home = null;

                if (ExistCommonObjects.TryGetValue(CommonTypePrefabs.Home, out home))
                {
                    DestroyImmediate(home);
                    ExistCommonObjects.Remove(CommonTypePrefabs.Home);
                }
                VelbebexInitData.InitBrightness();
            }
            for (int i = 0; i < _scenePrefabs.Length; i++)
            {
                if (_scenePrefabs[i].type == _sceneType)
                {

                    _scenePrefab = Instantiate(_scenePrefabs[i].scenePrefabs);

                    if (_sceneType != SceneTypePrefabs.player)
                    {
                        if (uiRoot != null)
                        {
                            parent = uiRoot;
                        }
                    }

                    TransformExtendTools.InitGameObjectData(_scenePrefab, parent, _scenePrefabs[i].localposition, _scenePrefabs[i].localroatate,
                                                                    _scenePrefabs[i].localscale);
                    // First object of this type: track it, push it on the history, and destroy the
                    // scene being left so only one scene stays live.
                    if (!ExistSenceObjects.ContainsKey(_sceneType))
                    {
                        ExistSenceObjects.Add(_sceneType, _scenePrefab);
                        PushScene();
                        if (currentScene != _sceneType)
                        {
                            RecordState(currentScene, _sceneType);
                        }
                    }
                    else
                    {
                        // A second player object replaces the previous one, and its history entry
                        // is popped and pushed again so the stack does not hold two player entries
                        // at the top.
                        if (_sceneType == SceneTypePrefabs.player)
                        {
                            if (ExistSenceObjects.ContainsKey(_sceneType))
                            {
                                GameObject playerlatest;
                                if (ExistSenceObjects.TryGetValue(SceneTypePrefabs.player, out playerlatest))
                                {
                                    PopScene();
                                    DestroyImmediate(playerlatest);
                                    ExistSenceObjects.Remove(SceneTypePrefabs.player);
                                }
                                ExistSenceObjects.Add(_sceneType, _scenePrefab);
                                PushScene();

                            }

                        }
                        else
                        {
                            // Other scene types are swapped in place without a new history entry.
                            GameObject oldScene;
                            if (ExistSenceObjects.TryGetValue(_sceneType, out oldScene))
                            {
                                DestroyImmediate(oldScene);
                                ExistSenceObjects[_sceneType] = _scenePrefab;
                            }
                        }
                    }

                    currentScene = _sceneType;
                }
            }
            // Runs only if nothing above threw, because an exception skips straight to the catch
            // block.
            SDKNative.instance.setHamingBirdShow(true);
        }
        catch (Exception e)
        {
            VelbebexDebug.LogError("Scene create failure:" + e.Message);
            return null;
        }

        // Activated explicitly in case the prefab was saved inactive.
        if (_scenePrefab != null)
        {
            _scenePrefab.SetActive(true);
        }

        Debug.Log("CreatScenePrefab2" + _sceneType);

        CurrentGameObject = _scenePrefab;
        return _scenePrefab;

    }

    /// <summary>
    /// Camera common object while the camera view is open; null after CameraBack.
    /// </summary>
    public GameObject camera;

    /// <summary>
    /// Builds (or reuses) the Camera common object and re-parents it under the head. Local rotation
    /// becomes identity and scale becomes 0.8 by 0.8 by 1.
    /// </summary>
    public void CameraOnClick()
    {
        var head = SDKNative.instance.head;
        _commonType = CommonTypePrefabs.Camera;
        camera = CreatCommonPrefab();
        camera.transform.SetParent(head.transform);
        camera.transform.localRotation = new Quaternion(0, 0, 0, 1);
        camera.transform.localScale = new Vector3(0.8f, 0.8f, 1f);

        camera.GetComponent<CameraManager>().ShowCamera();

        IsCameraOpen = true;

        //打开创建模式时, 播放界面正常运行的物体应该暂停, 比如视频播放器, 时钟

        if (_sceneType == SceneTypePrefabs.player)
        {
            // Only the player scene is sent this message.
            SingleTon<MsgManager>.Instance.SendMsg(MsgID.CameraOnClick, null);
        }

        // The crosshair stays hidden until CameraBack turns it on again.
        VelbebexInput.SetCrosshairActive(false);

    }

    /// <summary>
    /// Must follow CameraOnClick, because camera is dereferenced before it is set to null.
    /// </summary>
    public void CameraBack()
    {
        camera.GetComponent<CameraManager>().HideCamera();
        // Destroy is deferred, so the object only disappears at the end of the frame even though
        // its entry is removed now.
        DestroyCommon(CommonTypePrefabs.Camera);
        IsCameraOpen = false;
        camera = null;

        VelbebexInput.SetCrosshairActive(true);

        if (_sceneType == SceneTypePrefabs.player)
        {
            SingleTon<MsgManager>.Instance.SendMsg(MsgID.CameraBack, null);
        }
    }
}
