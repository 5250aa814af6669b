using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pvr_UnitySDKAPI;

/// <summary>
/// Switches the headset menu panels on and off; AddPanel and HidePanel also toggle the back
/// objects, the crosshair and the controller model, so a panel shown another way leaves those in
/// their old state. In the launcher it is the screen manager: the screen in front, the UI camera and
/// GoToScreen.
/// </summary>
public class UIManager : MonoBehaviour
{
    public GameObject[] panels;
    public PanelType panelType;
    public GameObject BackGameObjects;
    /// <summary>
    /// The launcher screen in front, set by the screen that comes forward.
    /// </summary>
    public VelbebexScreen currentScreenId;
    /// <summary>
    /// The launcher's UI camera: the screens take events only on the layers of its mask.
    /// </summary>
    public UICamera uiCamera;

    public enum PanelType
    {
        None,
        Home,
        More,
        Definition,
        Format,
        Episode,
        Lock,
        back,
        Art,
        Local
    }

  
    #region CLICK BUTTON TO SHOW PANEL
    //----------------------
    public static UIManager Instance;
    public  PUI_ButtonBase currentBtn;
    public Queue<PUI_ButtonBase> btnQue;
   
    /// <summary>
    /// Starts true, so Button_ShowOnclick does nothing until HidePanel's delayed reset clears it.
    /// </summary>
    public bool isShowPanel = true;
    //----------------------
    void OnAwake()
    {
        Instance = this;
        btnQue = new Queue<PUI_ButtonBase>();
        isShowPanel = true;
    }

    private void OnStart()
    {
     
    }
    
    public void AddPanel(PanelType panelType)
    {
        // Every show first brings the home object back to its visible spot, whichever panel was
        // asked for.
        Home_Manager.Instance.transform.localPosition = new Vector3(0, -280, 0);
        switch (panelType)
        {
            case PanelType.None:
                Home_Manager.Instance.Show();
                break;
            case PanelType.Home:
                Home_Manager.Instance.Show1();    
                break;

            case PanelType.More:
                MoreManage.Instance.Show();
                break;

            case PanelType.Definition:
                DefinitionManage.Instance.Show();
                break;

            case PanelType.Format:
                FormatManage.Instance.Show();
                break;
            case PanelType.Episode:
                EpisodeManager.Instance.Show();
                break;
            case PanelType.Art:
                ArtManager.Instance.Show();
                break;
            case PanelType.Local:
                LocalManager.Instance.Show();
                break;
            // Lock returns early: the back objects, crosshair and controller model are left as
            // they were.
            case PanelType.Lock:
                lockingManage.Instance.Show();
                return;
            default:
                break;
        }

        if (!BackGameObjects.activeSelf)
        {
            BackGameObjects.SetActive(true);
        }

        VelbebexInput.SetCrosshairActive(true);
        SDKNative.instance.setHamingBirdShow(true);
    }

    public void HidePanel(PanelType panelType)
    {
        // Hiding any panel moves the home object far off to the side, out of view.
        Home_Manager.Instance.transform.localPosition = new Vector3(10000, 0, 0);
        switch (panelType)
        {
            case PanelType.Home:
                Home_Manager.Instance.Hide();
                break;

            case PanelType.More:
                MoreManage.Instance.Hide();
                break;

            case PanelType.Definition:
                DefinitionManage.Instance.Hide();
                break;

            case PanelType.Format:
                FormatManage.Instance.Hide();
                break;
            case PanelType.Episode:
                EpisodeManager.Instance.Hide();
                break;
            case PanelType.Art:
                ArtManager.Instance.Hide();
                break;
            case PanelType.Local:
                LocalManager.Instance.Hide();
                break;
            case PanelType.Lock:
                lockingManage.Instance.Hide();
                break;
            default:
                break;
        }

        if (BackGameObjects.activeSelf)
        {
            BackGameObjects.SetActive(false);
        }
        VelbebexInput.SetCrosshairActive(false);
        SDKNative.instance.setHamingBirdShow(false);

        // Started by name, so renaming showflag breaks this call without a compile error.
        StartCoroutine("showflag");
    }

    /// <summary>
    /// The 0.2 second wait keeps the click that closed a panel from reopening it right away; the
    /// flag is cleared only when the controller is shown.
    /// </summary>
    IEnumerator showflag()
    {
        yield return new WaitForSeconds(0.2f);
        if (VelbebexData.showController)
        {
            Instance.isShowPanel = false;
        }
    }

    public void Button_ShowOnclick()
    {
        if(isShowPanel)
        {
            return;
        }
        isShowPanel = true;
        
        VelbebexInput.SetCrosshairActive(true);
        VelbebexInput.isshowcontroller = true;
        if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
        {
            // Outside 3D playback, the menu's parent is reset and then turned by the head's yaw
            // alone, so the menu faces the viewer but stays upright.
            if(PlayerMain.playertype!=PlayerType.Player3D)
            {
                PlayerMain.instance.UIRoot.parent.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);
                PlayerMain.instance.UIRoot.parent.Rotate(new Vector3(0, SDKNative.instance.head.transform.localRotation.eulerAngles.y, 0));
            }
          
        }
        AddPanel(panelType);
        SDKNative.instance.setHamingBirdShow(true);
    }

    #endregion


    /// <summary>
    /// Brings a launcher screen forward: the one in front is hidden and the panel holding the
    /// screen of that id is made active.
    /// </summary>
    public void GoToScreen(VelbebexScreen screen, bool withTransition)
    {
        foreach (GameObject panel in panels)
        {
            BaseScreen s = panel.GetComponent<BaseScreen>();
            if (s != null && s.id == currentScreenId && s.id != screen)
            {
                s.SetState(VelbebexElementState.HIDDEN, withTransition);
            }
        }
        foreach (GameObject panel in panels)
        {
            BaseScreen s = panel.GetComponent<BaseScreen>();
            if (s != null && s.id == screen)
            {
                s.SetState(VelbebexElementState.ACTIVE, withTransition);
            }
        }
    }

    void Awake()
    {
        OnAwake();
    }
    // Use this for initialization
    void Start()
    {

    }
}
