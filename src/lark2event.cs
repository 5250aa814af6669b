/*
 * Maps the controller's swipes and keys to InputManager actions, volume changes, view resets and
 * scene returns. It polls once per frame and is skipped entirely in the lark2_guide scene. Up,
 * down and APP-release actions are throttled with Time.time stamps. A HOME release leaves the
 * current scene and rebuilds the movie scene, with different teardown on Android or the editor
 * than on iOS. Number and letter keys give keyboard equivalents for some inputs.
 */
using UnityEngine;
using Pvr_UnitySDKAPI;
using DG.Tweening;

public class lark2event : MonoBehaviour
{
    Vector2 start = new Vector2();
    Vector2 end = new Vector2();
    private bool Vector2end = true;
    public GameObject go;
    float appoldtime;
    float appnewtime;
    float upoldtime;
    float upnewtime;
    float downoldtime;
    float downnewtime;
    private void Start()
    {
        // Gives UICamera a static reference to the assigned object before this component's first
        // Update.
        UICamera.lark2 = go;
    }
    void Update()
    {
        if(SceneManager._sceneType != SceneManager.SceneTypePrefabs.lark2_guide)
        {
            if (Pvr_UnitySDKAPI.Controller.UPvr_GetSlipDirection(Pvr_SlipDirection.SlideUp))
            {
                upnewtime = Time.time;
                // Throttle: the stamp only moves when an action fires, so the 0.5 s window counts
                // from the last accepted swipe. A swipe at 3.0 after one accepted at 2.8 is
                // dropped, while one at 3.4 fires.
                if (upnewtime - upoldtime > 0.5f)
                {
                    InputManager.instance.lack2Up();
                    upoldtime = upnewtime;
                }
            }
            if (Pvr_UnitySDKAPI.Controller.UPvr_GetSlipDirection(Pvr_SlipDirection.SlideDown) || Input.GetKeyDown(KeyCode.Alpha2))
            {
                downnewtime = Time.time;
                if (downnewtime - downoldtime > 0.5f)
                {
                    InputManager.instance.lack2Down();
                    downoldtime = downnewtime;
                }
            }
            // Left and right swipes are not throttled and fire on every frame that reports them.
            if (Pvr_UnitySDKAPI.Controller.UPvr_GetSlipDirection(Pvr_SlipDirection.SlideLeft) || Input.GetKeyDown(KeyCode.Alpha1))
            {
                InputManager.instance.lack2Left();
            }
            if (Pvr_UnitySDKAPI.Controller.UPvr_GetSlipDirection(Pvr_SlipDirection.SlideRight))
            {
                InputManager.instance.lack2Right();
            }

            if (Pvr_UnitySDKAPI.Controller.UPvr_GetKeyDown(Pvr_KeyCode.VOLUMEUP))
            {
                VolumeAdjustment.AdjustVolume(true);
            }
            if (Pvr_UnitySDKAPI.Controller.UPvr_GetKeyDown(Pvr_KeyCode.VOLUMEDOWN))
            {
                VolumeAdjustment.AdjustVolume(false);
            }
            if (Pvr_UnitySDKAPI.Controller.UPvr_GetKeyDown(Pvr_KeyCode.TOUCHPAD) || Input.GetKeyDown(KeyCode.L))
            {
                InputManager.instance.lack2Click();
            }
            if (Pvr_UnitySDKAPI.Controller.UPvr_GetKeyLongPressed(Pvr_KeyCode.APP))
            {
                InputManager.instance.Setting();
            }
            // A release counts as back only while Pvr_ControllerManager.longPressclock is false;
            // outside the player scene back is throttled to once per 0.5 s.
            if ((Pvr_UnitySDKAPI.Controller.UPvr_GetKeyUp(Pvr_KeyCode.APP) && !Pvr_ControllerManager.longPressclock))
            {
                if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
                {
                    InputManager.instance.lack2back();
                }
                else
                {
                    appnewtime = Time.time;
                    if (appnewtime - appoldtime > 0.5f)
                    {
                        InputManager.instance.lack2back();
                        appoldtime = appnewtime;
                    }
                }
            }
            if (Pvr_UnitySDKAPI.Controller.UPvr_GetKeyLongPressed(Pvr_KeyCode.HOME))
            {
                if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
                {                 
                    lockingManage.Instance.ReSetView();
                    VelbebexData.LockingState = false;
                }
            }
             // HOME release or H undoes the view lock and closes the camera. It then returns to
             // the movie scene unless already there or in a guide or reset scene.
             if ((Pvr_UnitySDKAPI.Controller.UPvr_GetKeyUp(Pvr_KeyCode.HOME) && !Pvr_ControllerManager.longPressclock) || Input.GetKeyDown(KeyCode.H))
            {
                if (VelbebexData.LockingState)
                {
                    lockingManage.Instance.ReSetView();
                }
                if (SceneManager.instance.IsCameraOpen)
                {
                    SceneManager.instance.CameraBack();
                }
                if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.lark2_guide
                    && SceneManager._sceneType != SceneManager.SceneTypePrefabs.lark2_reset)
                {
                    // The player is destroyed natively when it is the current scene or when
                    // getHideObject reports the player scene.
                    if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player 
                        || SceneManager.instance.getHideObject(SceneManager.SceneTypePrefabs.player))
                    {
                        SDKNative.DeviceAPI.SetUnityDestory();
                    }
                    
                    if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
                    {
                        if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.movie)
                        {
                            SceneManager._sceneType = SceneManager.SceneTypePrefabs.movie;
                            SceneManager.instance.ClearVelbebexSceneStack();
                            // DestroyImmediate removes the MovieData singleton's object now,
                            // before CreatScenePrefab runs, not at the end of the frame as Destroy
                            // would.
                            DestroyImmediate((SingletonForInstance<MovieData>.Instance.gameObject));
                            SceneManager.instance.CreatScenePrefab();
                        }
                    }
                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.movie)
                        {
                            if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.movie)
                            {
                                if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
                                {
                                    // On iOS the player is released and unused assets unloaded
                                    // before switching; this branch does not destroy MovieData.
                                    SDKNative.DeviceAPI.Release();
                                    Resources.UnloadUnusedAssets();
                                }
                                SceneManager._sceneType = SceneManager.SceneTypePrefabs.movie;
                                SceneManager.instance.ClearVelbebexSceneStack();
                                SceneManager.instance.CreatScenePrefab();
                            }                          
                        }
                    }
                    
                }

            }
        }     
    }
}
