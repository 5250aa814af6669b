/*
 * Drives the player's home control bar: a top group of mode buttons plus the play/pause and
 * previous/next-episode controls. Awake stores the static Instance, greys the episode button and
 * runs Init, which collapses every mode button to zero scale at y = 140 and resolves their
 * Button_Home components. Show or Show1 then tweens the buttons in, and Hide tweens them out, each
 * swapping which of the hide and show buttons is enabled. Start wires NGUI click and hover
 * listeners to the transport buttons. Episode switches go through NewController's video player for
 * online titles and through LocalManager for local ones, then lock both episode buttons for 2.5 s.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class Home_Manager : MonoBehaviour, IMsgHandle
{
    /// <summary>
    /// Assigned in Awake, so each instance that wakes overwrites it.
    /// </summary>
    public static Home_Manager Instance;
    public NewController _NewController;
    public GameObject typeBtnGo;
    public GameObject lockBtnGo;
    public GameObject episodeBtnGo;
    public GameObject moreBtnGo;
    public GameObject DefinitionBtnGo;
    public GameObject mbtnPlayAndPause;
    public GameObject PreEpisode;
    public GameObject NextEpisode;
    public GameObject topGo;
    public Transform exitTran;
    public Transform showTran;
    public GameObject volumeChanged;
    private Button_Hide hideBtn;
    private Button_Show showBtn;
    [HideInInspector]
    public bool on;
    /// <summary>
    /// Resolved from the matching *BtnGo objects in Init; all are driven through their Button_Home
    /// Show and Hide overrides.
    /// </summary>
    private Button_Home typeBtn;
    private Button_Home lockBtn;
    private Button_Home episodeBtn;
    private Button_Home moreBtn;
    private Button_Home DefinitionBtn;
    private Transform mTran;
    public MovieProvider Provider;

    /// <summary>
    /// Unlike Show1, this snaps topGo to full scale at once and only fades its alpha in over 0.3 s.
    /// </summary>
    public void Show()
    {
        UIManager.Instance.panelType = UIManager.PanelType.Home;
        topGo.transform.localScale = new Vector3(1f, 1f, 1f);
        DOTween.To(() => topGo.transform.GetComponent<UIWidget>().alpha, x => topGo.transform.GetComponent<UIWidget>().alpha = x, 1f, 0.3F);
        DefinitionBtn.Show();
        // Each button's Show has its own delay (type 0 s, lock 0.2 s, episode 0.4 s, more 0.6 s),
        // so they drop in left to right across the slots at x = -237, -79, 79 and 237.
        typeBtn.Show();
        lockBtn.Show();
        episodeBtn.Show();
        moreBtn.Show();
        hideBtn.Enabled(true);
        showBtn.Enabled(false);
    }

    /// <summary>
    /// A grey icon also stops Button_Lock.Show from re-enabling the collider, so passing false
    /// keeps the lock button off through later Show calls.
    /// </summary>
    public void setlockIcon(bool _istrue)
    {
        if (!_istrue)
        {
            lockBtn.GetComponent<BoxCollider>().enabled = false;
            lockBtn.transform.FindChild("icon").GetComponent<UISprite>().color = Color.gray;
        }
        else
        {
            lockBtn.GetComponent<BoxCollider>().enabled = true;
            lockBtn.transform.FindChild("icon").GetComponent<UISprite>().color = Color.white;
        }
    }

    /// <summary>
    /// Same as Show, except topGo scales up over 0.3 s instead of jumping to full size.
    /// </summary>
    public void Show1()
    {
        UIManager.Instance.panelType = UIManager.PanelType.Home;
        topGo.transform.DOScale(Vector3.one, 0.3F);
        DOTween.To(() => topGo.transform.GetComponent<UIWidget>().alpha, x => topGo.transform.GetComponent<UIWidget>().alpha = x, 1f, 0.3F);
        DefinitionBtn.Show();
        typeBtn.Show();
        lockBtn.Show();
        episodeBtn.Show();
        moreBtn.Show();
        hideBtn.Enabled(true);
        showBtn.Enabled(false);
    }
    /// <summary>
    /// The type and definition buttons share the slot at x = -237, so only one is activated: the
    /// type button for local playback, the definition button otherwise.
    /// </summary>
    public void InitUI(bool isloacal)
    {
        if (isloacal)
        {
            typeBtnGo.SetActive(true);
            typeBtnGo.transform.localScale = Vector3.one;
        }
        else
        {
            DefinitionBtnGo.SetActive(true);
            DefinitionBtnGo.transform.localScale = Vector3.one;
        }
    }

    public void Hide()
    {
        // Marks no panel as current before collapsing the bar.
        UIManager.Instance.panelType = UIManager.PanelType.None;
        topGo.transform.DOScale(Vector3.zero, 0.3F);
        DOTween.To(() => topGo.transform.GetComponent<UIWidget>().alpha, x => topGo.transform.GetComponent<UIWidget>().alpha = x, 0f, 0.3F);
        typeBtn.Hide();
        lockBtn.Hide();
        episodeBtn.Hide();
        moreBtn.Hide();
        DefinitionBtn.Hide();
        hideBtn.Enabled(false);
        showBtn.Enabled(true);
    }
    /// <summary>
    /// Must run before any Show or Hide call, because it resolves the button references those
    /// methods use; Awake runs it. Buttons start at zero scale, 140 units above their row, and Show
    /// tweens them down to y = 0.
    /// </summary>
    private void Init()
    {
        mTran = transform;
        typeBtnGo.transform.localScale = Vector3.zero;
        lockBtnGo.transform.localScale = Vector3.zero;
        episodeBtnGo.transform.localScale = Vector3.zero;
        moreBtnGo.transform.localScale = Vector3.zero;
        DefinitionBtnGo.transform.localScale = Vector3.zero;

        typeBtnGo.transform.localPosition = new Vector3(-237f, 140f, 0f);
        lockBtnGo.transform.localPosition = new Vector3(-79f, 140f, 0f);
        episodeBtnGo.transform.localPosition = new Vector3(79f, 140f, 0f);
        moreBtnGo.transform.localPosition = new Vector3(237f, 140f, 0f);
        DefinitionBtnGo.transform.localPosition = new Vector3(-237f, 140f, 0f);
        topGo.transform.localScale = Vector3.zero;
        topGo.GetComponent<UIWidget>().alpha = 0f;
        DefinitionBtn = DefinitionBtnGo.GetComponent<Button_Definition>();
        typeBtn = typeBtnGo.GetComponent<Button_Type>();
        lockBtn = lockBtnGo.GetComponent<Button_Lock>();
        episodeBtn = episodeBtnGo.GetComponent<Button_Episode>();
        moreBtn = moreBtnGo.GetComponent<Button_More>();
        hideBtn = exitTran.GetComponent<Button_Hide>();
        showBtn = showTran.GetComponent<Button_Show>();

    }

    /// <summary>
    /// Online titles enable the episode button only for art, cartoon or TV media; any other type
    /// leaves the grey, disabled state set in Awake.
    /// </summary>
    public void setButton_Show()
    {
        // The lock button is offered only for 3D playback.
        if(PlayerMain.playertype != PlayerType.Player3D){
            lockBtn.GetComponent<BoxCollider>().enabled = false;
            lockBtn.transform.FindChild("icon").GetComponent<UISprite>().color = Color.gray;
        }
        if (SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL)
        {
            episodeBtnGo.GetComponent<BoxCollider>().enabled = true;
            episodeBtnGo.transform.FindChild("icon").GetComponent<UISprite>().color = Color.white;
        }
        else
        {
            // Also caches the device media type in VelbebexData as a side effect.
            VelbebexData.MediaType = (MediaType)SDKNative.DeviceAPI.MediaType();
            if (VelbebexData.MediaType == MediaType.PVR_MEDIA_ART || VelbebexData.MediaType == MediaType.PVR_MEDIA_CARTOON || VelbebexData.MediaType == MediaType.PVR_MEDIA_TV)
            {
                episodeBtnGo.GetComponent<BoxCollider>().enabled = true;
                episodeBtnGo.transform.FindChild("icon").GetComponent<UISprite>().color = Color.white;
            }
        }
    }


    private void Awake()
    {
        Instance = this;
        if (_NewController == null)
        {
            // Falls back to the newUI child when no controller was assigned in the inspector.
            _NewController = transform.Find("newUI").GetComponent<NewController>();
        }
        // The episode button starts grey and unclickable until setButton_Show decides whether it
        // applies.
        episodeBtnGo.GetComponent<BoxCollider>().enabled = false;
        episodeBtnGo.transform.FindChild("icon").GetComponent<UISprite>().color = Color.grey;
  
        Init();
    }

    public void setCurrentResolutions(string content)
    {
        // On the definition button the icon child is a label that shows the resolution text, not a
        // sprite.
        DefinitionBtnGo.transform.FindChild("icon").GetComponent<UILabel>().text = content;
    }

    private void Start()
    {
        // Assigning with = replaces any handler already set on the listener rather than adding
        // another one.
        UIEventListener.Get(mbtnPlayAndPause).onClick = OnClickPlayAndPause;
        UIEventListener.Get(PreEpisode).onClick = OnClickPreEpisode;
        UIEventListener.Get(NextEpisode).onClick = OnNextEpisode;

        UIEventListener.Get(mbtnPlayAndPause).onHover = OnHoverCallBack;
        UIEventListener.Get(PreEpisode).onHover = OnHoverCallBack;
        UIEventListener.Get(NextEpisode).onHover = OnHoverCallBack;
    }
    protected void OnHoverCallBack(GameObject go, bool isHover)
    {
        // Only the child named sprite is moved, so the button object itself stays in place.
        GameObject tempGo = go.transform.FindChild("sprite").gameObject;
        if (isHover)
        {
            tempGo.DOLocalMoveZ(-50, 0.3F);
            // Hovering sets isProgressBar and swaps the SDK dot sprite for its point object on
            // every headset, not only on lark2.
            SDKNative.instance.isProgressBar = true;
            SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = false;
            SDKNative.instance.point.SetActive(true);
        }
        else
        {
            tempGo.DOLocalMoveZ(0, 0.3F);
            SDKNative.instance.isProgressBar = false;
        }
    }

    void Update()
    {

    }
    public void OnClickPlayAndPause(GameObject go)
    {
        _NewController.PlayAndPause();
    }
    public void OnClickPreEpisode(GameObject go)
    {
        if (_NewController.videoPlayer == null)
        {
            VelbebexDebug.LogError("video player is null!");
            return;
        }
        // Clicks are ignored while the player is not ready.
        if (_NewController.videoPlayer.m_CurrentState != PlayerConstants.PLAY_STATE_NOT_READYL)
        {

            if (SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL)
            {
                // For local playback, PlayPre returning false shows the TV_series_is_first toast
                // and nothing else happens.
                bool result = LocalManager.Instance.PlayPre();
                if (!result)
                {
                    _NewController.ShowToast(Localization.Get("TV_series_is_first"));
                    return;
                }
                // Local titles are logged with mid "0", as the mode buttons also do.
                SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceLast",
                "mid", "0"
                , "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title
                );
                StartCoroutine("WaitPlayerRelease");
                return;
            }

            if (_NewController.videoPlayer.isPreEpisode())
            {
                // The BigDataManager message is sent before PreEpisode switches the episode, and
                // the progress bar is reset after the switch.
                SingleTon<BigDataManager>.Instance.SendMessage();
                _NewController.videoPlayer.PreEpisode();

                _NewController._PlayertProgressBar.InitProgressBar();
                StartCoroutine("WaitPlayerRelease");

                SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceLast", "mid", SingletonForInstance<MovieData>.Instance.PlayModel.Mid,
                                "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title);
            }
            else
            {
                _NewController.ShowToast(Localization.Get("TV_series_is_first"));
            }
        }
    }
    public void OnNextEpisode(GameObject go)
    {
        if (_NewController.videoPlayer == null)
        {
            VelbebexDebug.LogError("video player is null!");
            return;
        }
        if (_NewController.videoPlayer.m_CurrentState != PlayerConstants.PLAY_STATE_NOT_READYL)
        {
            if (SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL)
            {
                // Mirrors OnClickPreEpisode: PlayNext returning false shows the TV_series_is_last
                // toast.
                bool result = LocalManager.Instance.PlayNext();
                if (!result)
                {
                    _NewController.ShowToast(Localization.Get("TV_series_is_last"));
                    return;
                }
                SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceNext",
                 "mid", "0"
                , "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title
                ); StartCoroutine("WaitPlayerRelease");
                return;
            }

            //最后一集
            if (_NewController.videoPlayer.isNextEpisode())
            {
                // Follows the same order as the previous-episode path: message, switch,
                // progress-bar reset, button lockout, then the click log.
                SingleTon<BigDataManager>.Instance.SendMessage();
                _NewController.videoPlayer.NextEpisode();

                _NewController._PlayertProgressBar.InitProgressBar();
                StartCoroutine("WaitPlayerRelease");

                SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceNext", "mid", SingletonForInstance<MovieData>.Instance.PlayModel.Mid,
                                "name", SingletonForInstance<MovieData>.Instance.PlayModel.Title);
            }
            else
            {
                _NewController.ShowToast(Localization.Get("TV_series_is_last"));
            }
        }
    }

    public void UpdatePlayAndPauseState(bool ishover)
    {
        // Playing shows the "start" sprite, and paused or ended shows "pause"; any other state
        // leaves the icon unchanged.
        UISprite icon = mbtnPlayAndPause.transform.FindChild("sprite").GetComponent<UISprite>();
        if (_NewController.videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING)
        {

            icon.spriteName = "start";

        }
        else if (_NewController.videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED
            || _NewController.videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_ENDED)
        {
            icon.spriteName = "pause";

        }
    }
    #region imp

    void OnDestroy()
    {
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.IsShuttingDown, this);
    }

    /// <summary>
    /// Both branches do nothing, so every message is accepted and ignored.
    /// </summary>
    public void HandleMessage(MsgID id, Bundle bundle)
    {
        switch (id)
        {
            case MsgID.IsShuttingDown:
                break;
            default:
                break;
        }
    }
    #endregion
    /// <summary>
    /// Greys and disables both episode buttons so that no second switch can be clicked during the
    /// 2.5 s wait. It then sets both white and enabled, whatever state they were in before.
    /// </summary>
    IEnumerator WaitPlayerRelease()
    {
        NextEpisode.GetComponent<BoxCollider>().enabled = false;
        NextEpisode.transform.FindChild("sprite").GetComponent<UISprite>().color = Color.gray;
        PreEpisode.GetComponent<BoxCollider>().enabled = false;
        PreEpisode.transform.FindChild("sprite").GetComponent<UISprite>().color = Color.gray;

        yield return new WaitForSeconds(2.5f);
        NextEpisode.GetComponent<BoxCollider>().enabled = true;
        NextEpisode.transform.FindChild("sprite").GetComponent<UISprite>().color = Color.white;
        PreEpisode.GetComponent<BoxCollider>().enabled = true;
        PreEpisode.transform.FindChild("sprite").GetComponent<UISprite>().color = Color.white;
    } 
}
