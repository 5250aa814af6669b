/*
 * Resolution picker panel. InitSupportResolutions reads a comma-separated string from the device
 * API, greys out and disables unsupported options, records them in supportResolutionType, and
 * highlights the current resolution. Clicking one of the five options moves the BG highlight to
 * it. If that option is supported, the click also tells Home_Manager, the device API and
 * BigDataManager the new choice. Either way, it closes the active panel after 0.1 s and logs the
 * click. Hover and selection check supportResolutionType, which is all zero until
 * InitSupportResolutions runs, so before that they do nothing beyond the highlight.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

using System.Collections;

public class DefinitionManage : MonoBehaviour
{
    public static DefinitionManage Instance;
    public NewController _NewController;
    public Transform exitTran, showTran;
    Button_Hide hideBtn;
    Button_Show showBtn;
    public GameObject _4KGameObject, _2KGameObject, _1KGameObject, _480pGameObject, _720pGameObject, _AutoGameObject;
    private static Dictionary<string, int> et;
    /// <summary>
    /// Indexed in the order of the device string: 0 SD/480p, 1 HD/720p, 2 FHD/1K, 3 2K, 4 4K.
    /// </summary>
    private int[] supportResolutionType = new int[5];//0不支持，1支持
    void Awake()
    {
        Instance = this;
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);


        // Falls back to the child named "newUI" when nothing was assigned in the Inspector.
        if (_NewController == null)
        {
            _NewController = transform.Find("newUI").GetComponent<NewController>();
        }

        // The panel starts at zero scale and alpha 0, so it stays hidden until Show tweens both
        // back.
        transform.localScale = new Vector3(0, 0, 0);
        GetComponent<UIWidget>().alpha = 0;

        // showTran and exitTran must be assigned and carry Button_Show and Button_Hide, because
        // Show and Hide call Enabled on these.
        showBtn = showTran.GetComponent<Button_Show>();
       hideBtn = exitTran.GetComponent<Button_Hide>();

     
        initButtonEvent();
    }
    /// <summary>
    /// Wires click and hover for the five resolution options; every handler receives the clicked
    /// GameObject and tells the options apart by reference.
    /// </summary>
    void initButtonEvent() {
        UIEventListener.Get(_1KGameObject).onClick = ButtonOnClick;
        UIEventListener.Get(_2KGameObject).onClick = ButtonOnClick;
        UIEventListener.Get(_480pGameObject).onClick = ButtonOnClick;
        UIEventListener.Get(_4KGameObject).onClick = ButtonOnClick;
        UIEventListener.Get(_720pGameObject).onClick = ButtonOnClick;

        UIEventListener.Get(_1KGameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(_2KGameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(_480pGameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(_4KGameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(_720pGameObject).onHover = OnHoverCallBack;
    }
    /// <summary>
    /// Unsupported options ignore hover: for example, hovering 4K while supportResolutionType[4] is
    /// 0 returns before the rect or position is touched. Each option checks its own index from the
    /// table order, not the order of these branches.
    /// </summary>
    protected void OnHoverCallBack(GameObject go, bool isHover)
    {
        if (go == _1KGameObject && supportResolutionType[2] == 0)
        {
            return;
        }
        else if (go == _480pGameObject && supportResolutionType[0] == 0)
        {
            return;
        }
        else if (go == _4KGameObject && supportResolutionType[4] == 0)
        {
            return;
        }
        else if (go == _720pGameObject && supportResolutionType[1] == 0)
        {
            return;
        }
        else if (go == _2KGameObject && supportResolutionType[3] == 0)
        {
            return;
        }

        // Every option needs a child named "rect", the hover marker shown on hover-in and hidden
        // on hover-out.
        GameObject rect = go.transform.Find("rect").gameObject;
        if (isHover)
        {
            // Hover-in passes local Z -50 with 0.3 s to AnimationManager; hover-out passes 0, so
            // the option returns to its resting depth.
            AnimationManager.DOLocalMoveZ(go, -50, 0.3f);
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
        // Setting panelType to Definition matters because waitSecond later hides whichever panel
        // panelType names.
        UIManager.Instance.panelType = UIManager.PanelType.Definition;
        transform.DOScale(Vector3.one, .3f);
        DOTween.To(() => { return GetComponent<UIWidget>().alpha; }, x => { GetComponent<UIWidget>().alpha = x; }, 1f, 0.3f);
        hideBtn.Enabled(true);
        showBtn.Enabled(false);
    }

    /// <summary>
    /// Hide reverses Show: scale and alpha go to zero over 0.3 s, panelType becomes None, and the
    /// show/hide buttons swap back.
    /// </summary>
    public void Hide()
    {
        transform.DOScale(Vector3.zero, 0.3f);
        UIManager.Instance.panelType = UIManager.PanelType.None;
        DOTween.To(() => { return GetComponent<UIWidget>().alpha; }, x => { GetComponent<UIWidget>().alpha = x; }, 0f, .3f);
        hideBtn.Enabled(false);
        showBtn.Enabled(true);
    }

    public void ButtonOnClick(GameObject go)
    {
        // Clears BG on all five options first, so that among them only the clicked one is
        // highlighted afterwards.
        _1KGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        _480pGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        _4KGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        _720pGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        _2KGameObject.transform.FindChild("BG").gameObject.SetActive(false);

        // The highlight moves even when the branch below does nothing because the option is
        // unsupported.
        go.transform.FindChild("BG").gameObject.SetActive(true);

        // Each branch checks the option's own support index and sends the matching enum. For
        // example, 1K checks index 2 and sends PVR_RESOLUTION_FHD, which is 3, one more than its
        // index.
        if (go == _1KGameObject && supportResolutionType[2] == 1)
        {
            Home_Manager.Instance.setCurrentResolutions("1K");
            SDKNative.DeviceAPI.setPlayVideoResolution((int)VideoResolutionType.PVR_RESOLUTION_FHD);
            SingleTon<BigDataManager>.Instance.SetClarityType("FHD");
        }
        else if (go == _480pGameObject && supportResolutionType[0] == 1)
        {
            // SD and HD are passed to Home_Manager as Chinese labels ("标准", "高清"); the other three
            // use "1K", "2K" and "4K".
            Home_Manager.Instance.setCurrentResolutions("标准");
            SDKNative.DeviceAPI.setPlayVideoResolution((int)VideoResolutionType.PVR_RESOLUTION_SD);
            SingleTon<BigDataManager>.Instance.SetClarityType("SD");
        }
        else if (go == _4KGameObject && supportResolutionType[4] == 1)
        {
            Home_Manager.Instance.setCurrentResolutions("4K");
            SDKNative.DeviceAPI.setPlayVideoResolution((int)VideoResolutionType.PVR_RESOLUTION_4K);
            SingleTon<BigDataManager>.Instance.SetClarityType("4K");
        }
        else if (go == _720pGameObject && supportResolutionType[1] == 1)
        {
            Home_Manager.Instance.setCurrentResolutions("高清");
            SDKNative.DeviceAPI.setPlayVideoResolution((int)VideoResolutionType.PVR_RESOLUTION_HD);
            SingleTon<BigDataManager>.Instance.SetClarityType("HD");
        }
        else if (go == _2KGameObject && supportResolutionType[3] == 1)
        {
            Home_Manager.Instance.setCurrentResolutions("2K");
            SDKNative.DeviceAPI.setPlayVideoResolution((int)VideoResolutionType.PVR_RESOLUTION_2K);
            SingleTon<BigDataManager>.Instance.SetClarityType("2K");
        }
        else if (go == _AutoGameObject)
        {

        }
        // The panel closes 0.1 s after any click, whether or not a resolution was applied.
        StartCoroutine("waitSecond");

        // Logs the click for analytics; mid is sent as "0" for locally provided movies and as the
        // movie's Mid otherwise.
        SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceClarity",
            "mid", SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL ? "0" : SingletonForInstance<MovieData>.Instance.PlayModel.Mid,
            "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title);
    }

    /// <summary>
    /// Reads panelType only when it runs, so whatever panel is current after the 0.1 s delay is the
    /// one hidden.
    /// </summary>
    IEnumerator waitSecond()
    {
        yield return new WaitForSeconds(0.1f);
        UIManager.Instance.HidePanel(UIManager.Instance.panelType);
    }

    /// <summary>
    /// Expects five support flags followed by a current-resolution code, for example "1,1,1,0,0,3".
    /// That string enables SD, HD and FHD, greys and disables 2K and 4K, and highlights FHD. With
    /// fewer fields, only those present are applied; fields past the sixth are ignored; a null or
    /// empty string changes nothing.
    /// </summary>
    public void InitSupportResolutions()//初始化分辨率
    {

        string currentProtocol = SDKNative.DeviceAPI.getSupportAndCurrentPlayResolutions();
        if (currentProtocol != null && currentProtocol != string.Empty)
        {
            string[] values = currentProtocol.Split(',');

            for (int i = 0; i < values.Length; i++)
            {
                switch (i)
                {
                    case 0://标准
                        // Only the exact text "0" means unsupported; any other value, including
                        // "", counts as supported.
                        if (values[i] == "0")
                        {//不支持
                            _480pGameObject.transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
                            _480pGameObject.GetComponent<BoxCollider>().enabled = false;
                            supportResolutionType[0] = 0;
                        }
                        else
                        {
                            _480pGameObject.transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
                            _480pGameObject.GetComponent<BoxCollider>().enabled = true;
                            supportResolutionType[0] = 1;
                        }
                        break;
                    case 1://高清
                        if (values[i] == "0")
                        {//不支持
                            _720pGameObject.transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
                            _720pGameObject.GetComponent<BoxCollider>().enabled = false;
                            supportResolutionType[1] = 0;
                        }
                        else
                        {
                            _720pGameObject.transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
                            _720pGameObject.GetComponent<BoxCollider>().enabled = true;
                            supportResolutionType[1] = 1;
                        }
                        break;
                    case 2://FHD
                        if (values[i] == "0")
                        {//不支持
                            _1KGameObject.transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
                            _1KGameObject.GetComponent<BoxCollider>().enabled = false;
                            supportResolutionType[2] = 0;
                        }
                        else
                        {
                            _1KGameObject.transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
                            _1KGameObject.GetComponent<BoxCollider>().enabled = true;
                            supportResolutionType[2] = 1;
                        }
                        break;
                    case 3://2K
                        if (values[i] == "0")
                        {//不支持
                            _2KGameObject.transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
                            _2KGameObject.GetComponent<BoxCollider>().enabled = false;
                            supportResolutionType[3] = 0;
                        }
                        else
                        {
                            _2KGameObject.transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
                            _2KGameObject.GetComponent<BoxCollider>().enabled = true;
                            supportResolutionType[3] = 1;
                        }
                        break;
                    case 4://4K
                        if (values[i] == "0")
                        {//不支持
                            _4KGameObject.transform.FindChild("Label").GetComponent<UILabel>().color = Color.gray;
                            _4KGameObject.GetComponent<BoxCollider>().enabled = false;
                            supportResolutionType[4] = 0;
                        }
                        else
                        {
                            _4KGameObject.transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
                            _4KGameObject.GetComponent<BoxCollider>().enabled = true;
                            supportResolutionType[4] = 1;
                        }
                        break;
                    // The sixth field uses the enum numbering 1 to 5 (SD to 4K), not the array
                    // index. Because it comes after the flags, disabling the current option's
                    // collider overrides the enable set just above, so the current choice cannot
                    // be clicked again. An unknown code leaves every BG off.
                    case 5://当前分辨率
                        _1KGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                        _480pGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                        _4KGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                        _720pGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                        _2KGameObject.transform.FindChild("BG").gameObject.SetActive(false);
                        switch (values[i])
                        {
                            case "1":
                                Home_Manager.Instance.setCurrentResolutions("标准");
                                _480pGameObject.transform.FindChild("BG").gameObject.SetActive(true);
                                _480pGameObject.GetComponent<BoxCollider>().enabled = false;
                                SingleTon<BigDataManager>.Instance.SetClarityType("SD");
                                break;
                            case "2":
                                Home_Manager.Instance.setCurrentResolutions("高清");
                                _720pGameObject.transform.FindChild("BG").gameObject.SetActive(true);
                                _720pGameObject.GetComponent<BoxCollider>().enabled = false;
                                SingleTon<BigDataManager>.Instance.SetClarityType("HD");
                                break;
                            case "3":
                                Home_Manager.Instance.setCurrentResolutions("1K");
                                _1KGameObject.transform.FindChild("BG").gameObject.SetActive(true);
                                _1KGameObject.GetComponent<BoxCollider>().enabled = false;
                                SingleTon<BigDataManager>.Instance.SetClarityType("FHD");
                                break;
                            case "4":
                                Home_Manager.Instance.setCurrentResolutions("2K");
                                _2KGameObject.transform.FindChild("BG").gameObject.SetActive(true);
                                _2KGameObject.GetComponent<BoxCollider>().enabled = false;
                                SingleTon<BigDataManager>.Instance.SetClarityType("2K");
                                break;
                            case "5":
                                Home_Manager.Instance.setCurrentResolutions("4K");
                                _4KGameObject.transform.FindChild("BG").gameObject.SetActive(true);
                                _4KGameObject.GetComponent<BoxCollider>().enabled = false;
                                SingleTon<BigDataManager>.Instance.SetClarityType("4K");
                                break;
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// These values are what setPlayVideoResolution receives, and they match the current-resolution
    /// codes parsed in InitSupportResolutions.
    /// </summary>
    public enum VideoResolutionType//视频分辨率
    {
        PVR_RESOLUTION_NULL = 0,
        PVR_RESOLUTION_SD = 1,
        PVR_RESOLUTION_HD = 2,
        PVR_RESOLUTION_FHD = 3,
        PVR_RESOLUTION_2K = 4,
        PVR_RESOLUTION_4K = 5
    }
}
