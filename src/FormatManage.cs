/*
 * Runs a video-format picker panel. Awake hides the panel by zeroing its scale and widget alpha,
 * and wires click and hover handlers onto nine format buttons. Show and Hide tween scale and alpha
 * over 0.3 seconds, set the UI manager's panel type, and swap which of the show and hide buttons
 * is enabled. A click highlights the chosen button, stores the matching MovieType in
 * PlayerMediaInfo.VideoType, sets the lock icon and sometimes resets the UI root's parent
 * rotation. It then resets the player's init flag and screen material, and for two providers calls
 * the native player switch.
 */
using UnityEngine;
using DG.Tweening;


public class FormatManage : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so code that reads it before this component's Awake has run sees null.
    /// </summary>
    public static FormatManage Instance;

    public NewController _NewController;

    /// <summary>
    /// Awake reads Button_Hide from exitTran and Button_Show from showTran, and Show and Hide call
    /// Enabled on both.
    /// </summary>
    public Transform exitTran;
    public Transform showTran;
    
    private Button_Hide hideBtn;
    private Button_Show showBtn;

    //格式切换
    public GameObject _2DGameObject;
    public GameObject _360GameObject;
    public GameObject _180GameObject;
    public GameObject _3DlRGameObject;
    public GameObject _3DUDGameObject;
    public GameObject _360LRGameObject;
    public GameObject _360UDGameObject;
    public GameObject _1800LRGameObject;
    public GameObject _180UDGameObject;

    void Awake()
    {
        Instance = this;

        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        if (_NewController == null)
        {
            // Falls back to a child named "newUI". If that child is absent, Find returns null and
            // the GetComponent call throws.
            _NewController = transform.Find("newUI").GetComponent<NewController>();
        }

        // The panel starts invisible through zero scale and zero alpha rather than deactivation,
        // so Show only needs to tween these back.
        transform.localScale = new Vector3(0f, 0f, 0f);
		GetComponent<UIWidget> ().alpha = 0f;

        // Every one of the nine button references is used here, so any unassigned one throws
        // during Awake.
        initButtonEvent();
        
        showBtn = showTran.GetComponent<Button_Show>();
        hideBtn = exitTran.GetComponent<Button_Hide>();
	}

    void initButtonEvent()
    {
        // All nine buttons share one click handler, which tells them apart by comparing the
        // GameObject reference.
        UIEventListener.Get(_2DGameObject).onClick = ButtonOnClick;
        UIEventListener.Get(_360GameObject).onClick = ButtonOnClick;
        UIEventListener.Get(_180GameObject).onClick = ButtonOnClick;
        UIEventListener.Get(_3DlRGameObject).onClick = ButtonOnClick;
        UIEventListener.Get(_3DUDGameObject).onClick = ButtonOnClick;
        UIEventListener.Get(_360LRGameObject).onClick = ButtonOnClick;
        UIEventListener.Get(_360UDGameObject).onClick = ButtonOnClick;
        UIEventListener.Get(_1800LRGameObject).onClick = ButtonOnClick;
        UIEventListener.Get(_180UDGameObject).onClick = ButtonOnClick;

        UIEventListener.Get(_2DGameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(_360GameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(_180GameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(_3DlRGameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(_3DUDGameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(_360LRGameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(_360UDGameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(_1800LRGameObject).onHover = OnHoverCallBack;
        UIEventListener.Get(_180UDGameObject).onHover = OnHoverCallBack;
    }

    /// <summary>
    /// Each button needs a child named "rect". Hover pulls the button to local Z -50 over 0.3 s and
    /// shows the child; leaving returns it to Z 0 and hides the child.
    /// </summary>
    protected void OnHoverCallBack(GameObject go, bool isHover)
    {
        GameObject rectGo = go.transform.Find("rect").gameObject;
        if (isHover)
        {
            AnimationManager.DOLocalMoveZ(go, -50, 0.3f);
            rectGo.SetActive(true);
        }
        else
        {
            AnimationManager.DOLocalMoveZ(go, 0, 0.3f);
            rectGo.SetActive(false);
        }
    }

    void Update()
    {

    }

    public void Show()
    {
        transform.DOScale(Vector3.one, 0.3f);
		UIManager.Instance.panelType = UIManager.PanelType.Format;
		// The alpha tween goes through getter and setter lambdas that look up the UIWidget on each
		// call.
		DOTween.To(() => {return transform.GetComponent<UIWidget>().alpha;}, x => {transform.GetComponent<UIWidget>().alpha = x;}, 1.0f, 0.3f);

        // While the panel is open only the hide button is enabled; Hide reverses this.
        hideBtn.Enabled(true);
        showBtn.Enabled(false);
    }

    public void Hide()
    {
        transform.DOScale(Vector3.zero, 0.3f);
		UIManager.Instance.panelType = UIManager.PanelType.None;
		DOTween.To(() => {return transform.GetComponent<UIWidget>().alpha;}, x => {transform.GetComponent<UIWidget>().alpha = x;}, 0f, 0.3f);

        hideBtn.Enabled(false);
        showBtn.Enabled(true);
    }
    
    public void ButtonOnClick(GameObject go)
    {
        // Clearing all nine BG children before enabling the clicked one's leaves exactly one
        // button highlighted.
        _360UDGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        _360LRGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        _180UDGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        _1800LRGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        _360GameObject.transform.FindChild("BG").gameObject.SetActive(false);
        _180GameObject.transform.FindChild("BG").gameObject.SetActive(false);
        _2DGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        _3DUDGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        _3DlRGameObject.transform.FindChild("BG").gameObject.SetActive(false);
        go.transform.FindChild("BG").gameObject.SetActive(true);
        
        // Read before the branch, but only used by the native player call below.
        string url = SingletonForInstance<MovieData>.Instance.PlayModel.Playurl;



        // The 360 formats and the 180 up-down and left-right formats clear the lock icon, while 2D
        // and both 3D formats set it. The 360 formats leave the UI root rotation alone; every
        // other format resets it to identity.
        if (go == _360UDGameObject)
        {
            Home_Manager.Instance.setlockIcon(false);
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_UPDOWN; 
        }
        else if (go == _360LRGameObject)
        {
            Home_Manager.Instance.setlockIcon(false);
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_LEFTRIGHT;
        }
        else if (go == _180UDGameObject)
        {
            Home_Manager.Instance.setlockIcon(false);
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_3D180_UPDOWN;
            PlayerMain.instance.UIRoot.parent.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }
        else if (go == _1800LRGameObject)
        {
            Home_Manager.Instance.setlockIcon(false);
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_3D180_LEFTRIGHT; 
            PlayerMain.instance.UIRoot.parent.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }
        else if (go == _360GameObject)
        {
            Home_Manager.Instance.setlockIcon(false);
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_360; 
        }
        else if (go == _180GameObject)
        {
            Home_Manager.Instance.setlockIcon(false);
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_180;
            PlayerMain.instance.UIRoot.parent.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }
        else if (go == _2DGameObject)
        {
            Home_Manager.Instance.setlockIcon(true);
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_2D;
            PlayerMain.instance.UIRoot.parent.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }
        else if (go == _3DUDGameObject)
        {
            Home_Manager.Instance.setlockIcon(true);
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_3D_UPDOWN;
            PlayerMain.instance.UIRoot.parent.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }
        else if (go == _3DlRGameObject)
        {
            Home_Manager.Instance.setlockIcon(true);
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_3D;
            PlayerMain.instance.UIRoot.parent.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }

        // Runs whichever branch matched, even if go matched none of them, in which case VideoType
        // keeps its earlier value.
        _NewController.videoPlayer.IsInited = false;
		_NewController.videoPlayer.screen.mMaterial = null;
        // Only local and seagull providers get the native switch; other providers get only the
        // VideoType change and the recorded result.
        if (SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL || SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_SEAGULL)
        {
            SDKNative.DeviceAPI.changePlayerWithMovieType(url, (int)PlayerMediaInfo.VideoType);
        }

        // The manual choice is recorded on every click, whatever the provider.
        SingleTon<BigDataManager>.Instance.SetManualResult(PlayerMediaInfo.VideoType);
    }
}
