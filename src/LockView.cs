/*
 * Locks and unlocks the player's view: locking passes the inverse flag to
 * SDKNative.instance.SetLock, marks Controller3D as locked, hides the crosshair and drops the
 * frame rate to 30, and a full-screen lock also moves the camera parent and blackens the cinema
 * mesh. While locked, each A press goes to DoublecLick, which shows an unlock button and unlocks
 * on a second press within two seconds. SetLockState is the only place that changes IsViewLocked,
 * and it ignores calls within 0.1 seconds of the last accepted change.
 */
using static SDKNative;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LockView : MonoBehaviour
{

    //方法概述:玩家视角锁定状态
    private enum LockState
    {
        Lock,
        Unlock

    }

    [SerializeField]
    private GameObject                    UnlockScreenButton;

    private LockState                     CurrentLockState;

    // 大屏模式下渲染贴图

    public Material                       SkyboxMaterialBeach;


    private float                         lastTime = -1;

    /// <summary>
    /// World position given to the head's parent while a full-screen lock is active.
    /// </summary>
    private Vector3                       FullScreenCameraPosition = new Vector3(0, 0, 6);

    /// <summary>
    /// Colour written back to the cinema mesh's material on unlock after a full-screen lock turned
    /// it black.
    /// </summary>
    private Color                         OriginalTextureColor = new Color(0.612f, 0.612f, 0.612f, 1f);


    // Full Screen View setting
    public Controller3D                 _Controller3D;
    /// <summary>
    /// Set by Lock; decides whether locking and unlocking also move the camera and change the
    /// scene's look.
    /// </summary>
    public bool                           IsFullScreenViewLock = false;

    private Quaternion                    QuaternionForReset;
    private bool                          IsViewLocked = false;
    private bool                          onReturn = false;
    private float                         returntime = 0;
    private bool                          iscounting = false;


    //方法概述:开始
    private void Start()
    {
        QuaternionForReset = Quaternion.identity;

        InputManager.OnPressA += OnPressA;
    }

    private void OnDestroy()
    {
        // Unlocking here restores camera, crosshair and frame rate, but it still passes through
        // the 0.1-second gate in SetLockState.
        unLock();
        InputManager.OnPressA -= OnPressA;
        if (Ftimer.HasTimer("lockAutoHide"))
        {
            Ftimer.Remove("lockAutoHide");
        }
    }

    public void OnPressA()
    {
        if (IsViewLocked)
        {
            DoublecLick();
        }
    }




    //方法概述:双击解锁屏幕
    private void DoublecLick()
    {
        // A second press is timed against the first: presses at 10.0 and 11.5 unlock, while a
        // second press at 13.0 counts as a new first press and restarts the window from 13.0.
        if (onReturn)
        {
            onReturn = false;
            if (Time.time - returntime < 2)
            {
                SetLockState(false, LockState.Unlock);
              
            }
            else
            {
                iscounting = true;
                setUnlockScreenButton();
                onReturn = true;
                returntime = Time.time;

            }
        }
        else
        {
            onReturn = true;
            returntime = Time.time;
            setUnlockScreenButton();
            iscounting = true;
        }
    }

    private void setUnlockScreenButton()
    {
        UnlockScreenButton.SetActive(true);
        // The sprite shows which lock is being released: the magnify-close icon for a full-screen
        // lock, the lock-screen icon otherwise.
        UnlockScreenButton.GetComponent<UISprite>().spriteName = IsFullScreenViewLock ? "play_magnify_close" : "play_lockscreen_pressed";

        //在一秒钟后自动隐藏解锁按钮
        if (Ftimer.HasTimer("lockAutoHide"))
        {
            // Reuses the existing 'lockAutoHide' timer through Reset instead of adding a second
            // event under the same key; the button hides one second after the latest press, though
            // a second press still unlocks up to two seconds after the first.
            Ftimer.Reset("lockAutoHide");
        }
        else {
            Ftimer.AddEvent("lockAutoHide", 1, () => {
                UnlockScreenButton.SetActive(false);
            });
        }
    }

    //方法概述:锁定屏幕
    public void Lock(bool isFullScreen)
    {
        IsFullScreenViewLock = isFullScreen;
        SetLockState(true, LockState.Lock);
        // Runs even when SetLockState returned early, so the head's rotation is set to identity
        // either way.
        ResetHead();

    }
    public void unLock()
    {
        if (IsViewLocked)
        {
            SetLockState(false, LockState.Unlock);
        }

    }

    //方法概述:设置屏幕锁定状态
    private void SetLockState(bool isLock, LockState lockState)
    {

        // lastTime starts at -1, so the first call passes; it is updated only after the SDK check,
        // so a rejected call does not extend the gate.
        if (Time.time - lastTime < 0.1f)
        {
            return;
        }
        if (SDKNative.instance.sdk == null)
        {

            VelbebexDebug.LogError("[dawn] sdk Head is null!");
            return;
        }
        IsViewLocked = isLock;

        lastTime = Time.time;
        // The SDK receives the inverse of isLock: false when locking and true when unlocking.
        SDKNative.instance.SetLock(!isLock);
        _Controller3D.IsViewLocked = isLock;
        SetButtonsVisibility(lockState);

        if (isLock)
        {
            Application.targetFrameRate = 30;
        }
        else
        {
            Application.targetFrameRate = 60;
        }
    }



    public bool getLockStatus()
    {
        return IsViewLocked;
    }

    //方法概述:复位Head
    private void ResetHead()
    {
        SDKNative.instance.head.transform.rotation = QuaternionForReset;
    }


    //方法概述:设置UI状态
    private void SetButtonsVisibility(LockState lockstate)
    {
        if (UnlockScreenButton == null)
        {
            VelbebexDebug.LogError("[PlayerViewLock] UnlockScreenButton is null,please check it!");
            return;
        }
        switch (lockstate)
        {
            case LockState.Lock:
                {

                    UnlockScreenButton.SetActive(false);
                    VelbebexInput.HideCrosshair();
                    CurrentLockState = LockState.Lock;
                    if (IsFullScreenViewLock)
                    {
                        if (SDKNative.instance.head != null)
                        {
                            // Moves the head's parent rather than the head, so the head's own
                            // rotation stays as ResetHead left it.
                            SDKNative.instance.head.transform.parent.position = FullScreenCameraPosition;
                            if (GameObject.Find("Cinema Player_MeshPart0") != null)
                            {

                                GameObject.Find("Cinema Player_MeshPart0").GetComponent<Renderer>().material.color = Color.black;
                            }

                          
                            string scene = PlayerPrefs.GetString(PlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_DEFAULT);
                            if (PlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_BEACH.Equals(scene))
                            {
                                // In the beach scene the skybox is removed during a full-screen
                                // lock; the unlock branch puts SkyboxMaterialBeach back.
                                RenderSettings.skybox = null;
                            }
                        }
                    }
                }
                break;
            case LockState.Unlock:
                {
                    UnlockScreenButton.SetActive(false);
                    VelbebexInput.ShowCrosshair();
                    CurrentLockState = LockState.Unlock;
                    if (IsFullScreenViewLock)
                    {
                        if (SDKNative.instance.sdk != null)
                        {

                            string scene = PlayerPrefs.GetString(PlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_DEFAULT);

                            // The beach camera position is used only when the beach scene object
                            // exists and the cinema one does not; any other combination uses the
                            // cinema position.
                            if (PlayerSettingPage.SceneBeach !=null && PlayerSettingPage.SceneCinima==null)
                            {
                                SDKNative.instance.head.transform.parent.position = PlayerConstants.OriginalCameraPositionForBeach;

                                RenderSettings.skybox = SkyboxMaterialBeach;
                            }
                            else
                            {
                                SDKNative.instance.head.transform.parent.position = PlayerConstants.OriginalCameraPositionForCinema;

                            }
                            if (GameObject.Find("Cinema Player_MeshPart0") != null)
                            {

                                GameObject.Find("Cinema Player_MeshPart0").GetComponent<Renderer>().material.color = OriginalTextureColor;

                            }
                            // Cleared only when the SDK is present, so a later plain unlock skips
                            // the full-screen restore.
                            IsFullScreenViewLock = false;
                        }
                        if (_Controller3D != null)
                        {
                            _Controller3D.mHoverOnCollider.SetActive(true);
                        }
                        else
                        {

                            VelbebexDebug.Log("[dawn] ViewLock no getted _Controller3D");
                        }


                    }


                    // Cancels any pending Invoke of disableUnlock on this component when leaving
                    // the locked state.
                    if (base.IsInvoking("disableUnlock"))
                    {
                        base.CancelInvoke("disableUnlock");
                    }
                }
                break;
            default:
                break;
        }
    }
}
