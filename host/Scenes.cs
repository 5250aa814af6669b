// The scenes of the app as the engine would load them: scene 0 holds `start`, "Main" holds `Main`, "Home"
// holds the managers and the headset rig, with the scene prefabs that SceneManager instantiates. Only the
// objects and components that the code looks up are made; there is no layout.
using System.Reflection;
using com.unity3d.player;
using Device;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Boots the app on the Android platform with the launcher's action.</summary>
    public static void Start(string action)
    {
        Engine.platform = RuntimePlatform.Android;
        VelbebexDebug.EnableLog = true;
        UnityPlayer.currentActivity.launchAction = action;
        Register();
        Engine.LoadScene(0);
    }

    public static void Register()
    {
        Engine.RegisterScene("start", () => new GameObject("start").AddComponent<start>());
        Engine.RegisterScene("Main", () => new GameObject("Main").AddComponent<Main>());
        Engine.RegisterScene("Home", BuildHome);
        RegisterConfirmScreen();
        // The toast that WingToastManager loads: its label and background box.
        Engine.resources["UI/ToastScreen"] = Engine.Prefab("ToastScreen", go =>
        {
            ToastScreen toast = go.AddComponent<ToastScreen>();
            toast.mLabel = Child(go, "Label").AddComponent<UILabel>();
            toast.box = Child(go, "box");
            toast.box.AddComponent<UISprite>();
        });
    }

    static void BuildHome()
    {
        GameObject root = new GameObject("Home");
        SceneManager manager = Child(root, "SceneManager").AddComponent<SceneManager>();
        Serialize(manager, "_scenePrefabs", new SceneManager.VelbebexScenePrefabs[]
        {
            ScenePrefab(SceneManager.SceneTypePrefabs.movie, Engine.Prefab("MovieScreen", BuildLobby)),
            ScenePrefab(SceneManager.SceneTypePrefabs.player, Engine.Prefab("Main", BuildPlayer)),
            ScenePrefab(SceneManager.SceneTypePrefabs.detail, Engine.Prefab("Details", BuildDetail)),
            ScenePrefab(SceneManager.SceneTypePrefabs.search, Engine.Prefab("SearchScreen", BuildSearch)),
            ScenePrefab(SceneManager.SceneTypePrefabs.lark2_reset, Engine.Prefab("lark2_reset", BuildLark2Reset)),
            ScenePrefab(SceneManager.SceneTypePrefabs.lark2_guide, Engine.Prefab("lark2_guide", BuildLark2Guide)),
        });
        Serialize(manager, "_commonPrefabs", new SceneManager.VelbebexCommonPrefabs[]
        {
            CommonPrefab(SceneManager.CommonTypePrefabs.Home, Engine.Prefab("Home", go => BuildMore(Child(go, "UI Root"), null, null, null))),
            CommonPrefab(SceneManager.CommonTypePrefabs.LarkVolume, Engine.Prefab("LarkVolume", go => LarkHeadSet(go))),
            CommonPrefab(SceneManager.CommonTypePrefabs.VolumeAjust, Engine.Prefab("VolumeAjust", BuildVolumeAjust)),
            CommonPrefab(SceneManager.CommonTypePrefabs.Camera, Engine.Prefab("Camera", BuildCamera)),
        });
        Child(root, "VelbebexInitData").AddComponent<VelbebexInitData>();
        // The device sends the voice recognizer's result to the receiver it registered, as GetVoiceResultFromAndroid.
        Child(root, "VelbebexMsgReciver").AddComponent<VelbebexMsgReciver>().gameObject.AddComponent<GetVoiceResult>();
        Child(root, "InputManager").AddComponent<InputManager>();
        BuildRig(Child(root, "SDKNative"));
    }

    // The volume overlays: the phone's volume bar and the lark headset's volume steps.
    static void BuildVolumeAjust(GameObject go)
    {
        VolumeStatusChange change = go.AddComponent<VolumeStatusChange>();
        change.shoujiAjust = Child(go, "shoujiAjust");
        change.shoujiAjust.AddComponent<UIPanel>();
        change.shoujiAjust.AddComponent<volumeManager>();
        Child(change.shoujiAjust, "bar").AddComponent<UISprite>();
        change.larkHeadSet = LarkHeadSet(go);
    }

    static GameObject LarkHeadSet(GameObject parent)
    {
        GameObject go = Child(parent, "LarkHeadSet");
        larkVolumeAjust lark = go.AddComponent<larkVolumeAjust>();
        lark.LarkHeadSetPic = Child(go, "LarkHeadSetPic");
        lark.LarkHeadSetPic.AddComponent<UIPanel>();
        lark.bgTexture = Child(lark.LarkHeadSetPic, "bg");
        lark.bgTexture.AddComponent<UITexture>();
        lark.dot = Child(lark.LarkHeadSetPic, "dot");
        return go;
    }

    // The headset rig: the head camera (with the UI camera) carries the gaze dot; the lark2 controller
    // model hangs under the controller.
    static void BuildRig(GameObject go)
    {
        SDKNative rig = go.AddComponent<SDKNative>();
        rig.head = Child(go, "Head");
        rig.head.AddComponent<Camera>();
        rig.head.AddComponent<UICamera>();
        rig.sdk = rig.head.AddComponent<Pvr_UnitySDKEyeManager>();
        rig.dot = Child(rig.head, "Dot");
        rig.dot.AddComponent<SpriteRenderer>();
        rig.dot.AddComponent<VelbebexCross>();
        rig.point = Child(rig.head, "Point");
        rig.lark2recent = Child(go, "lark2recent");
        rig.lark2recent.SetActive(false);
        GameObject controller = Child(go, "Controller");
        controller.AddComponent<Pvr_Controller>();
        rig.lark2pad = Child(controller, "lark2pad");
        // The controller's swipes and keys, as InputManager's actions.
        controller.AddComponent<lark2event>().go = rig.lark2pad;
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static SceneManager.VelbebexScenePrefabs ScenePrefab(SceneManager.SceneTypePrefabs type, GameObject prefab)
    {
        SceneManager.VelbebexScenePrefabs p = new SceneManager.VelbebexScenePrefabs();
        p.type = type;
        p.scenePrefabs = prefab;
        p.localscale = Vector3.one;
        return p;
    }

    static SceneManager.VelbebexCommonPrefabs CommonPrefab(SceneManager.CommonTypePrefabs type, GameObject prefab)
    {
        SceneManager.VelbebexCommonPrefabs p = new SceneManager.VelbebexCommonPrefabs();
        p.type = type;
        p.commonPrefabs = prefab;
        p.localscale = Vector3.one;
        return p;
    }

    // What the engine's deserializer does for a [SerializeField] private field.
    static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
