/*
 * Drives a pop-up settings panel, built on NGUI widgets, where the user picks a background scene
 * and a decoding mode and reaches the screenshot, calibration and controller-hand actions. Awake
 * shrinks the panel to zero scale and zero alpha and wires each button to a click or hover
 * handler. Show then tweens the panel open and enables or greys each option group based on the
 * scene prefab, movie provider, player type and headset model; Hide tweens it closed. Selection
 * state lives in currentCode and currentScene: getCodeStatus and getSceneStatus set the highlight
 * and those fields, while SelectScence loads the scene, stores its name for ShowScene and reports
 * the choice through BigDataManager.
 */
using DG.Tweening;
using UnityEngine;

public class MoreManage : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several instances wake, the last one assigned wins.
    /// </summary>
    public static MoreManage Instance;
    public Transform exitTran;
    public Transform showTran;
    /// <summary>
    /// Fetched only when both exitTran and showTran are assigned; Show and Hide skip the button
    /// swap when either of these two fields is null.
    /// </summary>
    private Button_Hide hideBtn;
    private Button_Show showBtn;
    /// <summary>
    /// The device stores the decoding mode as an integer: SmartHard is 0, Hard is 1 and Soft is 2,
    /// as written by CodeButtonOnClick and read back in ShowCode.
    /// </summary>
    public enum CodeType { SmartHard, Hard, Soft }
    /// <summary>
    /// SelectScence saves scenes by their ToString names, and ShowScene compares the stored string
    /// against those same names.
    /// </summary>
    public enum SceneType { Normal, Cinema, Beach }
    /// <summary>
    /// Starts as SmartHard, the enum's default value, until ShowCode or a code button sets it;
    /// OnHoverBack uses it to keep the selected code button highlighted.
    /// </summary>
    CodeType currentCode;
    public GameObject MovieGameObject;
    public GameObject LightGameObject;
    public GameObject FamilyGameObject;
    public UILabel SceneTitleLabel;
    [SerializeField]
    public Material SkyBoxMaterialNormal;
    public GameObject BackGameObject;
    public GameObject HardGameObject;
    public GameObject SoftGameObject;
    public GameObject SmartHardObject;
    public UILabel CodeTitleLabel;
    public GameObject ScreenshotObject;
    public GameObject CalibrationObject;
    public GameObject HandObject;
    //是否显示
    public bool isShow;
    public Texture LefthandTexture;
    public Texture RighthandTexture;
    public Texture CameraTexture;
    /// <summary>
    /// Original colour of the WholeScreen "foward" sprite, captured in initButtonEvent before
    /// anything greys it, so ShowWholeScreene can restore it.
    /// </summary>
    private Color temp;
    /// <summary>
    /// Starts as Cinema and is replaced by ShowScene only when the stored scene name matches one of
    /// the three enum names.
    /// </summary>
    public SceneType currentScene = SceneType.Cinema;
    public GameObject brightbar, voicebar;
    public static GameObject SceneBeach
    {
        get;
        set;
    }
    public static GameObject SceneCinima
    {
        get;
        set;
    }
    void Awake()
    {
        Instance = this;
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
        // Zero scale and zero alpha keep the panel invisible while active; Show tweens both back
        // to full over 0.3 seconds.
        transform.localScale = new Vector3(0, 0, 0);
        GetComponent<UIWidget>().alpha = 0;
        // Runs here so that temp is captured before Show can call HideWholeScreene and grey the
        // sprite.
        initButtonEvent();
        if (showTran != null && exitTran != null)
        {
            showBtn = showTran.GetComponent<Button_Show>();
            hideBtn = exitTran.GetComponent<Button_Hide>();
        }
    }
    /// <summary>
    /// Scene and code buttons share OnHoverBack, which also keeps the selection highlight; Back,
    /// Screenshot, Calibration and Hand use the simpler OnHoverCallBack. Every wired object must be
    /// assigned in the inspector.
    /// </summary>
    private void initButtonEvent()
    {
        UIEventListener.Get(MovieGameObject).onClick = SceneButtonOnClick;
        UIEventListener.Get(LightGameObject).onClick = SceneButtonOnClick;
        UIEventListener.Get(FamilyGameObject).onClick = SceneButtonOnClick;
        UIEventListener.Get(HardGameObject).onClick = CodeButtonOnClick;
        UIEventListener.Get(SmartHardObject).onClick = CodeButtonOnClick;
        UIEventListener.Get(SoftGameObject).onClick = CodeButtonOnClick;
        UIEventListener.Get(MovieGameObject).onHover = OnHoverBack;
        UIEventListener.Get(LightGameObject).onHover = OnHoverBack;
        UIEventListener.Get(FamilyGameObject).onHover = OnHoverBack;
        UIEventListener.Get(HardGameObject).onHover = OnHoverBack;
        UIEventListener.Get(SmartHardObject).onHover = OnHoverBack;
        UIEventListener.Get(SoftGameObject).onHover = OnHoverBack;
        UIEventListener.Get(BackGameObject).onClick = ButtonOnClick;
        UIEventListener.Get(ScreenshotObject).onClick = ButtonOnClick;
        UIEventListener.Get(CalibrationObject).onClick = ButtonOnClick;
        UIEventListener.Get(HandObject).onClick = ButtonOnClick;
        UIEventListener.Get(BackGameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(ScreenshotObject).onHover = OnHoverCallBack;
        UIEventListener.Get(CalibrationObject).onHover = OnHoverCallBack;
        UIEventListener.Get(HandObject).onHover = OnHoverCallBack;
        // Needs WholeScreen and its "foward" child to exist when Awake runs, or this lookup fails.
        temp = WholeScreen.transform.FindChild("foward").GetComponent<UISprite>().color;
    }
    /// <summary>
    /// Each button needs "BG" and "rect" children. Hovering a scene button calls SelectScence,
    /// which loads and stores that scene as a preview. On hover-out the scene buttons reload
    /// currentScene. Example: with Cinema selected, hovering Beach loads Beach and stores "Beach";
    /// leaving loads Cinema and stores "Cinema" again. SelectScence never changes currentScene, so
    /// the preview does not stick.
    /// </summary>
    protected void OnHoverBack(GameObject go, bool isHover)
    {
        GameObject bg = go.transform.FindChild("BG").gameObject;
        GameObject rect = go.transform.Find("rect").gameObject;
        if (isHover)
        {
            // Moves the button 50 units toward the viewer over 0.3 seconds; hover-out tweens it
            // back to z = 0.
            AnimationManager.DOLocalMoveZ(go, -50f, 0.3f);
            bg.SetActive(true);
            rect.SetActive(true);
            if (go == MovieGameObject)
            {
                SelectScence(SceneType.Cinema);
            }
            else if (go == LightGameObject)
            {
                SelectScence(SceneType.Normal);
            }
            else if (go == FamilyGameObject)
            {
                SelectScence(SceneType.Beach);
            }
        }
        else
        {
            AnimationManager.DOLocalMoveZ(go, 0, 0.3f);
            // BG is hidden first, then shown again only if this button is the current code or
            // scene choice, so the highlight survives the hover ending.
            bg.SetActive(false);
            if (go == SoftGameObject && currentCode == CodeType.Soft)
            {
                bg.SetActive(true);
            }
            else if (go == HardGameObject && currentCode == CodeType.Hard)
            {
                bg.SetActive(true);
            }
            else if (go == SmartHardObject && currentCode == CodeType.SmartHard)
            {
                bg.SetActive(true);
            }
            else if (go == FamilyGameObject && currentScene == SceneType.Beach)
            {
                bg.SetActive(true);
            }
            else if (go == LightGameObject && currentScene == SceneType.Normal)
            {
                bg.SetActive(true);
            }
            else if (go == MovieGameObject && currentScene == SceneType.Cinema)
            {
                bg.SetActive(true);
            }

            // Only the three scene buttons restore the scene; code buttons never load anything on
            // hover.
            if (go == MovieGameObject)
            {
                SelectScence(currentScene);
            }
            else if (go == LightGameObject)
            {
                SelectScence(currentScene);
            }
            else if (go == FamilyGameObject)
            {
                SelectScence(currentScene);
            }
            rect.SetActive(false);
        }
    }
    public GameObject WholeScreen;
    /// <summary>
    /// Greys the whole-screen control and disables its "bg" collider so it can no longer be
    /// clicked; ShowWholeScreene reverses each step.
    /// </summary>
    public void HideWholeScreene()
    {
        WholeScreen.GetComponent<UISprite>().color = Color.gray;
        WholeScreen.transform.FindChild("bg").GetComponent<UISprite>().enabled = false;
        WholeScreen.transform.FindChild("bg").GetComponent<BoxCollider>().enabled = false;
        WholeScreen.transform.FindChild("foward").GetComponent<UISprite>().color = Color.gray;
    }

    public void ShowWholeScreene()
    {
        WholeScreen.GetComponent<UISprite>().color = Color.white;
        WholeScreen.transform.FindChild("bg").GetComponent<UISprite>().enabled = true;
        WholeScreen.transform.FindChild("bg").GetComponent<BoxCollider>().enabled = true;
        WholeScreen.transform.FindChild("foward").GetComponent<UISprite>().color = temp;

    }
    /// <summary>
    /// Greys the three code buttons and their title, disables their colliders and clears every
    /// highlight, so no code option is shown as selected or can be clicked.
    /// </summary>
    public void HideCode()
    {
        HardGameObject.GetComponent<UILabel>().color = Color.gray;
        SoftGameObject.GetComponent<UILabel>().color = Color.gray;
        SmartHardObject.GetComponent<UILabel>().color = Color.gray;
        SoftGameObject.GetComponent<BoxCollider>().enabled = false;
        HardGameObject.GetComponent<BoxCollider>().enabled = false;
        SmartHardObject.GetComponent<BoxCollider>().enabled = false;
        CodeTitleLabel.color = Color.gray;
        HardGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        SoftGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        SmartHardObject.transform.FindChild("BG").gameObject.SetActive(false);
    }
    /// <summary>
    /// Same as HideCode, applied to the three scene buttons and the scene title.
    /// </summary>
    public void HideScene()
    {
        MovieGameObject.GetComponent<UILabel>().color = Color.gray;
        FamilyGameObject.GetComponent<UILabel>().color = Color.gray;
        LightGameObject.GetComponent<UILabel>().color = Color.gray;
        MovieGameObject.GetComponent<BoxCollider>().enabled = false;
        FamilyGameObject.GetComponent<BoxCollider>().enabled = false;
        LightGameObject.GetComponent<BoxCollider>().enabled = false;
        SceneTitleLabel.color = Color.gray;
        MovieGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        FamilyGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        LightGameObject.transform.FindChild("BG").gameObject.SetActive(false);
    }
    /// <summary>
    /// Re-enables all three code colliders before getCodeStatus disables the selected one again.
    /// </summary>
    public void ShowCode()
    {
        HardGameObject.GetComponent<UILabel>().color = Color.white;
        SoftGameObject.GetComponent<UILabel>().color = Color.white;
        SmartHardObject.GetComponent<UILabel>().color = Color.white;
        CodeTitleLabel.color = Color.white;
        SoftGameObject.GetComponent<BoxCollider>().enabled = true;
        HardGameObject.GetComponent<BoxCollider>().enabled = true;
        SmartHardObject.GetComponent<BoxCollider>().enabled = true;
        Debug.Log("debug getCode:" + SDKNative.DeviceAPI.getCodeType());
        // Device value 1 gives Hard, 2 gives Soft, and any other value, including 0, gives
        // SmartHard. getCodeStatus already sets currentCode, so the assignment after it has the
        // same effect.
        switch (SDKNative.DeviceAPI.getCodeType())
        {
            case 1: getCodeStatus(CodeType.Hard); currentCode = CodeType.Hard; break;
            case 2: getCodeStatus(CodeType.Soft); currentCode = CodeType.Soft; break;
            default: getCodeStatus(CodeType.SmartHard); currentCode = CodeType.SmartHard; break;
        }
    }
    public void ShowScene()
    {
        MovieGameObject.GetComponent<UILabel>().color = Color.white;
        FamilyGameObject.GetComponent<UILabel>().color = Color.white;
        LightGameObject.GetComponent<UILabel>().color = Color.white;
        SceneTitleLabel.color = Color.white;
        MovieGameObject.GetComponent<BoxCollider>().enabled = true;
        FamilyGameObject.GetComponent<BoxCollider>().enabled = true;
        LightGameObject.GetComponent<BoxCollider>().enabled = true;

        // Reads the scene saved by SelectScence under "3DPlayerScene", with Normal's name as the
        // second argument.
        string ss = SharedPreference.ReadValueandStoreNowValue("3DPlayerScene", SceneType.Normal.ToString());
        // If the string matches none of the three names, no branch runs: currentScene keeps its
        // old value and no highlight is updated.
        if (ss.Equals(SceneType.Normal.ToString()))
        {
            getSceneStatus(SceneType.Normal);
            currentScene = SceneType.Normal;
        }
        else if (ss.Equals(SceneType.Cinema.ToString()))
        {
            getSceneStatus(SceneType.Cinema);
            currentScene = SceneType.Cinema;
        }
        else if (ss.Equals(SceneType.Beach.ToString()))
        {
            getSceneStatus(SceneType.Beach);
            currentScene = SceneType.Beach;
        }
    }
    /// <summary>
    /// Turns all three colliders back on, then turns off only the selected button's collider, so
    /// clicking the active mode does nothing. The selected button gets its BG shown and a bold
    /// label; the other two get no BG and a normal label. Every value other than Hard and Soft
    /// falls to the default branch as SmartHard.
    /// </summary>
    public void getCodeStatus(CodeType _type)
    {
        SoftGameObject.GetComponent<BoxCollider>().enabled = true;
        HardGameObject.GetComponent<BoxCollider>().enabled = true;
        SmartHardObject.GetComponent<BoxCollider>().enabled = true;
        switch (_type)
        {
            case CodeType.Hard:
                {
                    SoftGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                    HardGameObject.transform.FindChild("BG").gameObject.SetActive(true);
                    SmartHardObject.transform.FindChild("BG").gameObject.SetActive(false);
                    HardGameObject.GetComponent<BoxCollider>().enabled = false;
                    HardGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Bold;
                    SoftGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Normal;
                    SmartHardObject.GetComponent<UILabel>().fontStyle = FontStyle.Normal;
                } break;
            case CodeType.Soft:
                {
                    SmartHardObject.transform.FindChild("BG").gameObject.SetActive(false);
                    HardGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                    SoftGameObject.transform.FindChild("BG").gameObject.SetActive(true);
                    SoftGameObject.GetComponent<BoxCollider>().enabled = false;
                    SoftGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Bold;
                    HardGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Normal;
                    SmartHardObject.GetComponent<UILabel>().fontStyle = FontStyle.Normal;
                } break;
            default:
                {
                    SmartHardObject.transform.FindChild("BG").gameObject.SetActive(true);
                    HardGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                    SoftGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                    SmartHardObject.GetComponent<BoxCollider>().enabled = false;
                    SmartHardObject.GetComponent<UILabel>().fontStyle = FontStyle.Bold;
                    HardGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Normal;
                    SoftGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Normal;
                } break;
        }
        currentCode = _type;
    }
    /// <summary>
    /// Unlike getCodeStatus, this leaves colliders alone, so the selected scene button can still be
    /// clicked. Any value other than Beach and Normal falls to the default branch, which highlights
    /// Cinema.
    /// </summary>
    public void getSceneStatus(SceneType _type)
    {
        switch (_type)
        {
            case SceneType.Beach:
                {
                    MovieGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                    FamilyGameObject.transform.FindChild("BG").gameObject.SetActive(true);
                    LightGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                    MovieGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Normal;
                    FamilyGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Bold;
                    LightGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Normal;
                }
                break;
            case SceneType.Normal:
                {
                    MovieGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                    FamilyGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                    LightGameObject.transform.FindChild("BG").gameObject.SetActive(true);
                    MovieGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Normal;
                    FamilyGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Normal;
                    LightGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Bold;
                }
                break;
            default:
                {
                    MovieGameObject.transform.FindChild("BG").gameObject.SetActive(true);
                    FamilyGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                    LightGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                    MovieGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Bold;
                    FamilyGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Normal;
                    LightGameObject.GetComponent<UILabel>().fontStyle = FontStyle.Normal;
                }
                break;
        }
        // Updating currentScene here is what lets OnHoverBack restore this scene after a hover
        // preview.
        currentScene = _type;
    }

    /// <summary>
    /// Same Z tween and "rect" toggle as OnHoverBack, with no BG or selection handling.
    /// </summary>
    protected void OnHoverCallBack(GameObject go, bool isHover)
    {
        GameObject rect = go.transform.Find("rect").gameObject;
        if (isHover)
        {
            AnimationManager.DOLocalMoveZ(go, -50f, 0.3f);
            rect.SetActive(true);
        }
        else
        {
            AnimationManager.DOLocalMoveZ(go, 0, 0.3f);
            rect.SetActive(false);
        }
    }

    void Update()
    {

    }
    public void Show()
    {
        isShow = true;
        // Inside the player prefab the panel registers with UIManager, and each option group is
        // enabled on its own rule. Outside it, all three groups are greyed and only Back and the
        // exit button work.
        if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
        {
            UIManager.Instance.panelType = UIManager.PanelType.More;
            // Code choice is offered only for local, seagull and third-party providers, and only
            // on Android; all other cases grey it out.
            if (SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL
                 || SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_SEAGULL
                 || SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_THIRD)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    ShowCode();
                }
                else
                {
                    HideCode();
                }
            }
            else
            {
                HideCode();
            }
            // Whole-screen and scene options are enabled together, only for the 3D player type.
            if (PlayerMain.playertype == PlayerType.Player3D)
            {
                ShowWholeScreene();
            }
            else
            {
                HideWholeScreene();
            }
            if (PlayerMain.playertype != PlayerType.Player3D)
            {
                HideScene();
            }
            else
            {
                ShowScene();
            }
            // Back is hidden inside the player; ButtonOnClick ignores Back there anyway.
            BackGameObject.SetActive(false);
        }
        else
        {
            HideCode();
            HideScene();
            HideWholeScreene();
            BackGameObject.SetActive(true);
            exitTran.GetComponent<BoxCollider>().enabled = true;
        }
        // lark2 enables the hand button with whatever texture it already has; lark1_1s also swaps
        // in the camera icon; every other headset greys the button and disables its collider.
        if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
        {
            HandObject.GetComponent<BoxCollider>().enabled = true;
            HandObject.transform.FindChild("icon").GetComponent<UITexture>().color = Color.white;
        }
        else if (VelbebexData.HMD == BaseAPI.hmdType.lark1_1s)
        {
            HandObject.GetComponent<BoxCollider>().enabled = true;
            HandObject.transform.FindChild("icon").GetComponent<UITexture>().color = Color.white;
            HandObject.transform.FindChild("icon").GetComponent<UITexture>().mainTexture = CameraTexture;
        }
        else
        {
            HandObject.GetComponent<BoxCollider>().enabled = false;
            HandObject.transform.FindChild("icon").GetComponent<UITexture>().color = Color.gray;
        }
        transform.DOScale(Vector3.one, 0.3f);
        // DOTween.To tweens the UIWidget alpha through the getter and setter lambdas, in step with
        // the scale tween above.
        DOTween.To(() => GetComponent<UIWidget>().alpha, x => GetComponent<UIWidget>().alpha = x, 1f, .3f);
        if (hideBtn != null && showBtn != null)
        {
            hideBtn.Enabled(true);
            showBtn.Enabled(false);
        }
        // Outside the player, the panel hides the current scene object and lets the back input
        // close it. Show and Hide must stay paired: each Show adds another Hide handler to OnBack,
        // and each Hide removes one.
        if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
        {

            SceneManager.instance.CurrentGameObject.SetActive(false);
            InputManager.OnBack += Hide;
        }
    }

    /// <summary>
    /// Mirrors Show. In the player it resets UIManager's panel type; elsewhere it disables the exit
    /// collider that Show enabled, then tweens scale and alpha to zero and restores the scene
    /// object.
    /// </summary>
    public void Hide()
    {
        isShow = false;
        if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
        {
            UIManager.Instance.panelType = UIManager.PanelType.None;
        }
        else
        {
            exitTran.GetComponent<BoxCollider>().enabled = false;
        }
        transform.DOScale(Vector3.zero, 0.3f);
        DOTween.To(() => GetComponent<UIWidget>().alpha, x => GetComponent<UIWidget>().alpha = x, 0f, .3f);
        if (hideBtn != null && showBtn != null)
        {
            hideBtn.Enabled(false);
            showBtn.Enabled(true);
        }

        if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
        {
            SceneManager.instance.CurrentGameObject.SetActive(true);
            InputManager.OnBack -= Hide;
        }
    }

    /// <summary>
    /// getSceneStatus runs first so currentScene already holds the new choice; the hover-out that
    /// follows then reloads this scene rather than the old one.
    /// </summary>
    public void SceneButtonOnClick(GameObject go)
    {
        if (go == MovieGameObject)
        {
            getSceneStatus(SceneType.Cinema);
            SelectScence(SceneType.Cinema);
        }
        else if (go == LightGameObject)
        {
            getSceneStatus(SceneType.Normal);
            SelectScence(SceneType.Normal);
        }
        else if (go == FamilyGameObject)
        {
            getSceneStatus(SceneType.Beach);
            SelectScence(SceneType.Beach);
        }

    }



    /// <summary>
    /// The integers sent to the device match the mapping ShowCode reads back: Hard 1, SmartHard 0,
    /// Soft 2. If go matches no code button, no mode changes but the analytics event below is still
    /// sent.
    /// </summary>
    public void CodeButtonOnClick(GameObject go)
    {
        if (go == HardGameObject)
        {
            getCodeStatus(CodeType.Hard);
            SDKNative.DeviceAPI.setCodeType(1);
            SingleTon<BigDataManager>.Instance.SetDecodeType("hard");
        }
        else if (go == SmartHardObject)
        {
            getCodeStatus(CodeType.SmartHard);
            SDKNative.DeviceAPI.setCodeType(0);
            SingleTon<BigDataManager>.Instance.SetDecodeType("smart");
        }
        else if (go == SoftGameObject)
        {
            getCodeStatus(CodeType.Soft);
            SDKNative.DeviceAPI.setCodeType(2);
            SingleTon<BigDataManager>.Instance.SetDecodeType("soft");
        }
        // For local movies the id is reported as "0"; otherwise the movie's Mid is sent, along
        // with its title.
        SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceDecode", new string[]
        {
            "mid", SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL ? "0" : SingletonForInstance<MovieData>.Instance.PlayModel.Mid,
            "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title
        });
    }

    /// <summary>
    /// Loads the scene, reports its name to BigDataManager and stores the enum name for ShowScene.
    /// Only Normal sets the camera background to black; the other scenes leave it as it is. The
    /// analytics event is sent for every type.
    /// </summary>
    public void SelectScence(SceneType type)
    {
        switch (type)
        {
            case SceneType.Normal:

                Camera.main.backgroundColor = Color.black;

                PlayerMain.instance.LoadScence(ScenceType.Normal);
                SingleTon<BigDataManager>.Instance.SetSceneSelect("empty");
                SharedPreference.StoreValueToSharedPreference("3DPlayerScene", SceneType.Normal.ToString());
                break;
            case SceneType.Cinema:
                PlayerMain.instance.LoadScence(ScenceType.Cinimal);
                SingleTon<BigDataManager>.Instance.SetSceneSelect("cinema");
                SharedPreference.StoreValueToSharedPreference("3DPlayerScene", SceneType.Cinema.ToString());
                break;
            case SceneType.Beach:
                PlayerMain.instance.LoadScence(ScenceType.Beach);
                SingleTon<BigDataManager>.Instance.SetSceneSelect("beach");
                SharedPreference.StoreValueToSharedPreference("3DPlayerScene", SceneType.Beach.ToString());
                break;
        }
        SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceBackground", new string[]
        {
            "mid", SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL ? "0" : SingletonForInstance<MovieData>.Instance.PlayModel.Mid,
            "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title
        });
    }

    public void ButtonOnClick(GameObject go)
    {
        if (go == ScreenshotObject)
        {
            // The countdown starts first, then the panel closes: inside the player through
            // UIManager using the current panel type, elsewhere through Hide.
            CountDown.Instance.showCountDown();
            if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
            {
                UIManager.Instance.HidePanel(UIManager.Instance.panelType);
            }
            else
            {
                Hide();
            }
        }
        else if (go == HandObject)
        {
            // On lark2 this toggles the controller's handedness, then shows the icon for the new
            // hand. On lark1_1s it calls BluetoothCamera. Other headsets do nothing; Show has
            // already disabled the collider for them.
            if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
            {
                SDKNative.instance.lark2pad.transform.parent.GetComponent<Pvr_Controller>().ChangeHandNess();
                if (SDKNative.instance.lark2pad.transform.parent.GetComponent<Pvr_Controller>().handness == HandNess.Left)
                {
                    HandObject.transform.FindChild("icon").GetComponent<UITexture>().mainTexture = LefthandTexture;
                }
                else
                {
                    HandObject.transform.FindChild("icon").GetComponent<UITexture>().mainTexture = RighthandTexture;
                }
            }
            else if (VelbebexData.HMD == BaseAPI.hmdType.lark1_1s)
            {
                InputManager.instance.BluetoothCamera();
            }
        }
        else if (go == BackGameObject)
        {
            if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
            {
                Hide();
            }
        }
        else if (go == CalibrationObject)
        {
            CalibrationOnClick();
        }
    }

    /// <summary>
    /// Prefab for the calibration overlay; mCalibrationScreen holds the live copy and is null while
    /// none is shown.
    /// </summary>
    public GameObject CalibrationScreen;
    private GameObject mCalibrationScreen;
    private void CalibrationOnClick()
    {
        // lark2 only gets a toast message; no overlay is created and the lock state is left alone.
        if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
        {
            SingleTon<WingToastManager>.Instance.Show(Localization.Get("Settings_Callibration_lark2_Info"), true);
        }
        else
        {
            // In the player, a locked view is reset before the lock flag is cleared; outside the
            // player the flag is left unchanged here.
            if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
            {
                if (VelbebexData.LockingState)
                {
                    lockingManage.Instance.ReSetView();
                }

                VelbebexData.LockingState = false;
            }
            if (mCalibrationScreen != null)
            {
                return;
            }
            // The overlay is parented to the head with zero local position and rotation, so it
            // stays fixed in front of the view while CalibrationBack runs.
            mCalibrationScreen = Instantiate(CalibrationScreen);
            GameObject head = SDKNative.instance.head;
            mCalibrationScreen.transform.parent = head.transform;
            mCalibrationScreen.transform.localPosition = new Vector3(0, 0, 0);
            mCalibrationScreen.transform.localRotation = Quaternion.identity;
            StartCoroutine(CalibrationBack());
        }
    }


    /// <summary>
    /// Two seconds after the calibration overlay appears, this removes it, resets the locked view,
    /// clears the lock flag and recenters. A press while the overlay is still shown is ignored,
    /// so only one overlay exists at a time.
    /// </summary>
    private System.Collections.IEnumerator CalibrationBack()
    {
        yield return new WaitForSeconds(2f);
        DestroyImmediate(mCalibrationScreen);
        // Clearing the field lets the null check in CalibrationOnClick pass, so the next press can
        // create an overlay again.
        mCalibrationScreen = null;
        lockingManage.Instance.ReSetView();
        VelbebexData.LockingState = false;
        // Recentering comes after the view reset and the cleared lock flag, so it acts on the
        // unlocked view.
        SDKNative.instance.Recenter();
    }
}
