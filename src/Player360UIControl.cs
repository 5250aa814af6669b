/*
 * Shows and hides the 360 player's control panel by moving the UI Root object far up and back, and
 * refreshes a progress sprite with the played fraction once per second. A one-shot five-second
 * System.Timers.Timer drives auto-hide: its Elapsed handler runs off the main thread and only sets
 * a volatile flag, which Update consumes to hide the panel. Hovering any object with the
 * controller tag stops the timer, and leaving one restarts it when the controller allows
 * auto-hide. A click with nothing hovered while the panel is hidden shows it again and restarts
 * the countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;

public class Player360UIControl : MonoBehaviour
{

    private GameObject UIRootObj;
    private GameObject Progress_FG;
    private UIPanel UIPanelInstance;
    /// <summary>
    /// The hide position is the original raised 1000 units on y, e.g. (0, 2, 5) becomes (0, 1002,
    /// 5), so the panel is moved out of view rather than disabled.
    /// </summary>
    private Vector3 UIRootOriginalPosition, UIRootDisappearPosition;
    private PlayerVideoPlayer player;

    private bool Is360ControllerPanelVisible = true;

    /// <summary>
    /// AutoReset is false, so the timer fires once per Start, and each Start after an elapse or
    /// Stop begins a fresh 5000 ms count.
    /// </summary>
    private System.Timers.Timer ControlPanelAutoHideTimer;

    // Set by the timer thread and consumed in Update on Unity's main thread.
    private volatile bool autoHidePending = false;

    public static Player360UIControl Instance { get; private set; }

    void Awake()
    {
        // A second instance destroys its own game object and leaves Instance on the existing one.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
    }

    void Start()
    {
        UIRootObj = GameObject.Find("UI Root");
        Progress_FG = GameObject.Find("Progress_FG");
        // Start needs objects named UI Root and Player360SceneModel in the scene, since
        // GetComponent and transform are used on the Find results directly.
        player = GameObject.Find("Player360SceneModel").GetComponent<PlayerVideoPlayer>();
        UIRootOriginalPosition = UIRootObj.transform.position;
        UIRootDisappearPosition = new Vector3(UIRootOriginalPosition.x, UIRootOriginalPosition.y + 1000f, UIRootOriginalPosition.z);
        UIPanelInstance = UIRootObj.GetComponent<UIPanel>();
        StartCoroutine(UpdateProgress());
        InitAutoHideTimer();
        GameObject[] controlPanelObjs =  GameObject.FindGameObjectsWithTag(PlayerVideoPlayerConstants.ControllerBtnTag);
        if(controlPanelObjs != null)
        {
             foreach (GameObject controlPanelObj in controlPanelObjs)  
            {  
                if(controlPanelObj != null)
                {
                    UIEventListener.Get(controlPanelObj).onHover += OnControlPanelObjsHover;
                }
            }
        }

    }


    void Update()
    {
        if (autoHidePending)
        {
            // The flag is cleared before hiding so that one timer elapse produces exactly one
            // hide.
            autoHidePending = false;
            ApplyAutoHide();
        }

        if (Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.Mouse0))
        {
            Debug.Log("Player360UIControl Update");
            // A click reopens the panel only when it is hidden and no control is hovered; a click
            // on a shown panel leaves the timer untouched.
            if(!PlayerVideoPlayerController.IsObjectHover && !Is360ControllerPanelVisible)
            {
                Set360ControlPanelVisibility(true);
                if(ControlPanelAutoHideTimer != null)
                {
                    ControlPanelAutoHideTimer.Start();
                }
            }
         
        }
    }

    private void InitAutoHideTimer()
    {
        ControlPanelAutoHideTimer = new System.Timers.Timer(5000);
        ControlPanelAutoHideTimer.Elapsed += Timer_Elapsed;
        ControlPanelAutoHideTimer.AutoReset = false;
        ControlPanelAutoHideTimer.Start();
    }

    /// <summary>
    /// Runs on a thread-pool thread, so it only sets the flag and leaves all Unity calls to Update.
    /// </summary>
    private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        autoHidePending = true;
    }

    private void ApplyAutoHide()
    {
        if(Is360ControllerPanelVisible)
        {
            Set360ControlPanelVisibility(false);
            // Clearing the shared hover flag lets the next click pass the check in Update and
            // reopen the panel.
            PlayerVideoPlayerController.IsObjectHover = false;
        }
    }

    private void OnControlPanelObjsHover(GameObject obj, bool isOver)
    {
        Debug.Log("devuser ---360 OnControlPanelObjsHover");
        if(isOver)
        {
            Debug.Log("360 player timer ControlPanelAutoHideTimer----timer.Stop");
            if(ControlPanelAutoHideTimer != null)
            {
                ControlPanelAutoHideTimer.Stop();
            }
        }
        else
        {
            Debug.Log("360 player timer ControlPanelAutoHideTimer----timer.Start");
            // Leaving a control restarts the countdown only when the controller's IsTrigAutoHide
            // flag allows it.
            if(ControlPanelAutoHideTimer != null && PlayerVideoPlayerController.IsTrigAutoHide)
            {
                ControlPanelAutoHideTimer.Start();
            }
        }
        PlayerVideoPlayerController.IsObjectHover = isOver;


    }

    public void Set360ControlPanelVisibility(bool visible)
    {
        Debug.Log("Set360ControlPanelVisibility:" + visible);
        // Without a UIPanel the root is not moved, yet the visibility flag and the crosshair still
        // change.
        if (UIPanelInstance != null)
        {
            if (visible)
            {
                if(UIRootObj != null)
                {
                    UIRootObj.transform.position = UIRootOriginalPosition;
                }
            }
            else
            {
                if(UIRootObj != null)
                {
                    UIRootObj.transform.position = UIRootDisappearPosition;
                }
            }
        }
        
        Is360ControllerPanelVisible = visible;
        if(visible)
        {
            VelbebexInput.ShowCrosshair();
        }
        else
        {
            VelbebexInput.HideCrosshair();
        }
    }

    public void StopAutoHideTimer()
    {
        if(ControlPanelAutoHideTimer != null)
        {
            ControlPanelAutoHideTimer.Stop();
        }
    }

    IEnumerator UpdateProgress()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            if (Progress_FG != null)
            {
                // A zero length gives an empty bar instead of a division by zero; e.g. time 30000
                // of length 120000 sets fillAmount to 0.25.
                if (player.getLength() == 0)
                {
                    Progress_FG.GetComponent<UISprite>().fillAmount = 0;
                }
                else
                {
                    Progress_FG.GetComponent<UISprite>().fillAmount = (float)player.getTime() / (float)player.getLength();
                }
            }
            else
            {
                Debug.LogError("Progress_FG is null!!!");
            }
        }
    }

}
