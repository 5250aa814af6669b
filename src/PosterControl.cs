/*
 * Drives one poster tile in a video list. Assigning VideoModel sets the favorite flag and the
 * left, type and resolution corner badges, and NGUI hover on the tile scales it up and reveals the
 * title, side bar, play button and frame. Six public hover flags are shared with the side bar
 * scripts, and each script sets its own flag on hover. Update reverts the tile to its list look
 * whenever all six flags are false, so moving the cursor from the tile onto a side bar button
 * keeps it highlighted. Favorite add and delete requests go through
 * ObjectInstanceUtil.mDataManager, and their results come back through static VideoDataManager
 * events that this component subscribes to for each request.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class PosterControl : MonoBehaviour
{
    private const string TAG = "PosterControl";
    /// <summary>
    /// Length in seconds of the scale tweens in onHover and ReturnToList.
    /// </summary>
    private const float durationTime = 0.5f;

    public float offSet = 0f;

    /// <summary>
    /// Offset along transform.forward that Start uses to derive highlightPosition: with forward
    /// (0,0,1) and a local position of (0,0,0), the result is (0,0,-9).
    /// </summary>
    private float HIGHLIGHT_Z = -9f;

    /// <summary>
    /// Static, so every poster shares it. Start copies it into highlightScale as (1.1, 1.1, 1), so
    /// changing it after a poster's Start has no effect on that poster.
    /// </summary>
    public static float HighLightScale = 1.1f;

    /// <summary>
    /// Captured in Start. activeScale and highlightScale are the two scale tween targets for the
    /// list state and the hover state.
    /// </summary>
    private Vector3 activePosition;
    private Vector3 highlightPosition;
    private Vector3 activeScale;
    private Vector3 highlightScale;

    /// <summary>
    /// SideBarBtn3 sets this to true just before it opens the download list.
    /// </summary>
    public bool isAlreadyTrue = true;

    private bool isBtnPlayHovered = false;

    private Texture2D defaultTexture;
    private Texture2D defaultTexture1;
    private UIPanel itemBasePanel;

    private UITexture posterIconTexture;
    private UILabel posetTextContents;

    //icon frame
    public GameObject mIconFrame;
    //btn play
    public GameObject mBtnPlayIcon;
    //text bg
    public GameObject mTextBg;
    //text
    public GameObject mTextContents;
    //left logo
    public GameObject mLeftLabel;
    //right logo
    public GameObject mRightLabel1;
    public GameObject mRightLabel2;
    //side bar
    public GameObject mSideBar;
    public UISprite leftLogoSprite;
    private MVideoModel mVideoModel;
    /// <summary>
    /// Assign this before the poster is hovered or clicked, because onHover, ShowNameText and the
    /// favorite methods all dereference the model.
    /// </summary>
    public MVideoModel VideoModel
    {
        get { return mVideoModel; }
        set
        {
            // The value must be non-null, since IsCollected is read right after. Only the exact
            // string "1" counts as favorited; "0", null or any other text clears hasFavorited.
            mVideoModel = value;
            if ("1".Equals(mVideoModel.IsCollected))
            {
                hasFavorited = true;
            }
            else
            {
                hasFavorited = false;
            }

            // The badges are refreshed on every assignment, so assigning another model replaces
            // the previous model's corner icons.
            SetCornerIcon();
            
        }
    }

    public Constant.ListIndexType selfIndx;

    //判断非法状态，当光标HOVER在其它区域且自身不为HIGHLIGHT状态则切换成ACTIVE状态
    //（主要是解决当用户在非法区域选中后继续ROTATE全景，此时自己非法）
    public bool returnTolistFlag = false;

    /// <summary>
    /// Per-region hover flags. posterIsHover is set by onHover here, and the side bar flags are set
    /// by SideBarBg and SideBarBtn1 to SideBarBtn3. Update tests all six together.
    /// </summary>
    public bool posterIsHover = false;
    public bool poetrPlayBtnHover = false;
    public bool sideBarBgHover = false;
    public bool sideBarBtn1Hover = false;
    public bool sideBarBtn2Hover = false;
    public bool sideBarBtn3Hover = false;

    public Constant.PosterType posterType;

    /// <summary>
    /// Tracks VideoModel.IsCollected == "1". The setter and both favorite result handlers keep the
    /// two in step.
    /// </summary>
    public bool hasFavorited = false;
    public string hasDownloaded;



    //set corn texture
    private void SetCornerIcon()
    {
        // Each helper reads a different field of mVideoModel and writes a different child, so the
        // call order does not matter.
        SetLeftCornerIcon();
        SetTypeCornerIcon();
        SetResoCornerIcon();
    }

    //set sidebar texture
    private void SetSideBarIcon()
    {

    }

    // set left corner texture
    private void SetLeftCornerIcon()
    {
        // Codes "1" to "8" each select a sprite on leftLogoSprite. Any other value, including
        // null, hides the left label and returns before ShowLeftIcon(true).
        string _tmpResPath = mVideoModel.VideoLeftLogo;
        Texture _tmpLeftCornerTexture = null;

        switch (_tmpResPath)
        {
            case "1":
                {
                    leftLogoSprite.spriteName = "Activities";
                }
                break;
            case "2":
                {
                    leftLogoSprite.spriteName = "Fee";
                }
                break;
            case "3":
                {
                    leftLogoSprite.spriteName = "Newest";
                }
                break;
            case "4":
                {
                    leftLogoSprite.spriteName = "Plan";
                }
                break;
            case "5":
                {
                    leftLogoSprite.spriteName = "popular";
                }
                break;
            case "6":
                {
                    leftLogoSprite.spriteName = "Special_topic";
                }
                break;
            case "7":
                {
                    leftLogoSprite.spriteName = "Spread";
                }
                break;
            case "8":
                {
                    leftLogoSprite.spriteName = "VIP";
                }
                break;
            default:
                {
                    ShowLeftIcon(false);
                    return;
                }
        }

        ShowLeftIcon(true);
    }

    // set type corner texture
    private void SetTypeCornerIcon()
    {
        // Codes "1", "2" and "3" load the 360, 2D and 3D badges from Resources. Resources.Load
        // with "as Texture2D" yields null when the asset is missing or is not a Texture2D.
        string _tmpResPath = mVideoModel.VideoTypeLogo;
        Texture _tmpTypeCornerTexture = null;

        switch (_tmpResPath)
        {
            case "1":
                {
                    _tmpTypeCornerTexture = Resources.Load("Common/VideoList/Type_360") as Texture2D;
                }
                break;
            case "3":
                {
                    _tmpTypeCornerTexture = Resources.Load("Common/VideoList/Type_3D") as Texture2D;
                }
                break;
            case "2":
                {
                    _tmpTypeCornerTexture = Resources.Load("Common/VideoList/Type_2D") as Texture2D;
                }
                break;
            default:
                break;
        }

        // The label is shown for every code. An unmatched code leaves the texture null, and that
        // null is still assigned below.
        ShowRightTypeIcon(true);

        // Needs a direct child named RightLabel1 that carries a UITexture; otherwise FindChild
        // returns null and the GetComponent call throws.
        transform.FindChild("RightLabel1").GetComponent<UITexture>().mainTexture = _tmpTypeCornerTexture;
    }


    // set reso corner texture
    private void SetResoCornerIcon()
    {
        // Same scheme as the type badge, with its own codes: "1" is 720p, "2" is 1080p and "3" is
        // HD.
        string _tmpResPath = mVideoModel.VideoResolutionLogo;
        Texture _tmpTypeCornerTexture = null;

        switch (_tmpResPath)
        {
            case "2":
                {
                    _tmpTypeCornerTexture = Resources.Load("Common/VideoList/Reso_1080p") as Texture2D;
                }
                break;
            case "1":
                {
                    _tmpTypeCornerTexture = Resources.Load("Common/VideoList/Reso_720p") as Texture2D;
                }
                break;
            case "3":
                {
                    _tmpTypeCornerTexture = Resources.Load("Common/VideoList/Reso_HD") as Texture2D;
                }
                break;
            default:
                break;
        }


        ShowRightResoIcon(true);
        // The texture goes to the child found by the name RightLabel2, while its visibility is
        // toggled through the mRightLabel2 reference.
        transform.FindChild("RightLabel2").GetComponent<UITexture>().mainTexture = _tmpTypeCornerTexture;
    }

    //初始化
	void Start () 
    {
        //setup text
        posetTextContents = mTextContents.GetComponent<UILabel>();
        // A failed lookup is logged and Start carries on instead of returning.
        if (posetTextContents == null)
        {
            Debug.LogError("PosterControl-->Start()-->can not find the UILabel in the TextContents");
        }

        //setup panel
        itemBasePanel = GetComponent<UIPanel>();
        if (itemBasePanel == null)
        {
            Debug.LogError("Start()-->can not find the UIPanel in the gamobject");
        }

        //setup texture
        posterIconTexture = GetComponentInChildren<UITexture>();
        // GetComponentInChildren searches this GameObject first and then its children, and returns
        // the first active UITexture it finds.
        if (posterIconTexture == null)
        {
            Debug.LogError("Start()-->can not find the UITexture in the gamobject");
        }

        // Cached once, so the list and hover targets are fixed at start time; moving the poster
        // afterwards does not update them.
        activePosition = transform.localPosition;
        highlightPosition = activePosition + HIGHLIGHT_Z * transform.forward;

        activeScale = new Vector3(1f, 1f, 1f);
        // Z stays at 1, so hover enlarges X and Y only. With HighLightScale at 1.1, a 200 by 300
        // poster grows to 220 by 330.
        highlightScale = new Vector3(HighLightScale, HighLightScale, 1f);

        // NGUI routes hover and click on this GameObject to the two handlers below.
        UIEventListener.Get(gameObject).onClick += onClick;
        UIEventListener.Get(gameObject).onHover += onHover;

        // The overlay elements start hidden, so the poster first appears in its list state.
        ShowNameBg(false);
        ShowNameText(false);
        ShowSideBar(false);
        ShowPlayBtn(false);
        ShowIconFrame(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
        // When all six flags are false, nothing in the poster or its side bar is hovered.
        // ReturnToList is then called on every frame for as long as that holds, not just once.
        if (!posterIsHover && !poetrPlayBtnHover && !sideBarBgHover && !sideBarBtn1Hover && !sideBarBtn2Hover && !sideBarBtn3Hover)
        {
            ReturnToList();
        }
	}

    /// <summary>
    /// hover event
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="isHover"></param>
    private void onHover(GameObject obj, bool isHover)
    {
        // Entering hover scales the tile to highlightScale over 0.5 s with OutQuad, reveals the
        // overlay and refreshes both side bar button icons from current data.
        if (isHover)
        {
            transform.DOScale(highlightScale, durationTime).SetEase(Ease.OutQuad);

            ShowNameBg(true);
            ShowNameText(true);
            ShowSideBar(true);
            // SideBarBtn2.ShowIconState picks its sprite by reading VideoModel.IsCollected.
            transform.FindChild("SideBar").GetComponentInChildren<SideBarBtn2>().ShowIconState(hasFavorited);
            // The download state is fetched fresh on every hover. SideBarBtn3.ShowIconState stores
            // it as that button's downloadStatus, which decides what the button's next click does.
            int _downloadStatus = ObjectInstanceUtil.GetDownloadStatus(mVideoModel.VideoModelID.ToString());
            transform.FindChild("SideBar").gameObject.SetActive(true);
            transform.FindChild("SideBar").GetComponentInChildren<SideBarBtn3>().ShowIconState(_downloadStatus);
            ShowPlayBtn(true);
            ShowIconFrame(true);

            posterIsHover = true;
        }
        else
        {
            // Leaving hover only clears the flag. Update performs the reset once the side bar
            // flags are also false.
            posterIsHover = false;
        }
    }

    /// <summary>
    /// change poster alpha
    /// </summary>
    /// <param name="isChange"></param>
    private void ChangePosterAlpha(bool isChange)
    {
        // True fades the poster to full opacity and false fades it to 0.8, each over 0.3 s through
        // NGUI's TweenAlpha.
        if (isChange)
        {
            TweenAlpha.Begin(gameObject, 0.3f, 1f);
        }
        else
        {
            TweenAlpha.Begin(gameObject, 0.3f, 0.8f);
        }
    }

    /// <summary>
    /// change scene light
    /// </summary>
    /// <param name="isOpen"></param>
    private void ChangeSceneLight(bool isOpen)
    {
        // Opening gives both panels sortingOrder 1 and fades the camera to 0.3. Closing sets both
        // back to 0 and fades to 0, also over 0.3 s.
        UIPanel _tmpPosterPanel = GetComponent<UIPanel>();
        UIPanel _tmpSidebarPanel = mSideBar.GetComponent<UIPanel>();

        if (_tmpPosterPanel != null)
        {
            _tmpPosterPanel.sortingOrder = isOpen == true ? 1 : 0;
        }

        if (_tmpSidebarPanel != null)
        {
            _tmpSidebarPanel.sortingOrder = isOpen == true ? 1 : 0;
        }

        CameraFader.Instance.FadeTo(isOpen == true ? 0.3f : 0f, 0.3f);
    }

    /// <summary>
    /// onclick
    /// </summary>
    /// <param name="obj"></param>
    private void onClick(GameObject obj)
    {
        // A click on the tile itself only logs the model ID; the actions come from the side bar
        // buttons.
        Debug.Log("PosterControl-->onClick: mid " + mVideoModel.VideoModelID);
    }

    //返回到list状态
    public void ReturnToList()
    {
        // Set on every call. No code in this class sets it back to false.
        returnTolistFlag = true;

        // Only the scale is tweened back to (1,1,1); the position is left unchanged.
        transform.DOScale(activeScale, durationTime).SetEase(Ease.OutQuad);

        ShowNameBg(false);
        ShowNameText(false);
        ShowSideBar(false);
        ShowPlayBtn(false);
        ShowIconFrame(false);

    }


    // relate instance to child gameobject
    public void SetInstanceForChild()
    {
    }


    //icon frame
    public void ShowIconFrame(bool isShow)
    {
        // Each Show helper does nothing when its reference is unassigned, and otherwise sets that
        // GameObject's active state to isShow.
        if (mIconFrame == null)
        {
            return;
        }

        if (isShow)
        {
            mIconFrame.SetActive(true);
        }
        else
        {
            mIconFrame.SetActive(false);
        }
    }

    //btn play
    public void ShowPlayBtn(bool isShow)
    {
        if (mBtnPlayIcon == null)
        {
            return;
        }

        if (isShow)
        {
            mBtnPlayIcon.SetActive(true);
        }
        else
        {
            mBtnPlayIcon.SetActive(false);
        }
    }

    //text
    public void ShowNameText(bool isShow)
    {
        if (mTextContents == null)
        {
            return;
        }

        if (isShow)
        {
            // A null title is shown as "unknown"; an empty string is shown as is.
            string _tmpString = mVideoModel.VideoModelTitle;

            if (_tmpString != null)
            {
                posetTextContents.text = _tmpString;
            }
            else
            {
                posetTextContents.text = "unknown";
            }

            mTextContents.SetActive(true);
        }
        else
        {
            mTextContents.SetActive(false);
        }
    }

    //name bg
    public void ShowNameBg(bool isShow)
    {
        if (mTextBg == null)
        {
            return;
        }

        if (isShow)
        {
            mTextBg.SetActive(true);
        }
        else
        {
            mTextBg.SetActive(false);
        }
    }

    public void ShowLeftIcon(bool isShow)
    {
        if (mLeftLabel == null)
        {
            return;
        }

        if (isShow)
        {
            mLeftLabel.SetActive(true);
        }
        else
        {
            mLeftLabel.SetActive(false);
        }
    }

    public void ShowRightTypeIcon(bool isShow)
    {
        if (mRightLabel1 == null)
        {
            return;
        }

        if (isShow)
        {
            mRightLabel1.SetActive(true);
        }
        else
        {
            mRightLabel1.SetActive(false);
        }
    }

    public void ShowRightResoIcon(bool isShow)
    {
        if (mRightLabel2 == null)
        {
            return;
        }

        if (isShow)
        {
            mRightLabel2.SetActive(true);
        }
        else
        {
            mRightLabel2.SetActive(false);
        }
    }

    public void ShowSideBar(bool isShow)
    {
        if (mSideBar == null)
        {
            return;
        }

        if (isShow)
        {
            mSideBar.SetActive(true);
        }
        else
        {
            mSideBar.SetActive(false);
        }
    }

    public void AddFavoriteVideo()
    {
        // The handler is subscribed before the request is sent, and it removes itself on every
        // exit path, so each request is handled once.
        VideoDataManager.onAddFavoriteResult += onAddFavoriteResult;

        // The model ID is used twice: once in the key's style field and once as the separate mid
        // argument.
        string _tmpStyle = mVideoModel.VideoModelID.ToString();

        //key is needed by onAddFavoriteResult, _tmpKey has use "sytle" to mark it.
        string _tmpKey = StringUtil.StateTagModelToString(new VideoStateModel()
        {
            type = "AddFavorite",
            style = _tmpStyle
        });

        string _tmpMid = mVideoModel.VideoModelID.ToString();

        Debug.Log("posterControl-->AddFavoriteVideo-> key= " + _tmpKey + " mid= " + _tmpMid);

        // The outcome is handled in onAddFavoriteResult, not here.
        ObjectInstanceUtil.mDataManager.AddFavorite(_tmpKey, _tmpMid);

    }

    public void DelFavoriteVideo()
    {
        // Same pattern as AddFavoriteVideo, using the DelFavorite type and the delete event.
        VideoDataManager.onDelFavoriteResult += onDelFavoriteResult;

        string _tmpStyle = mVideoModel.VideoModelID.ToString();

        //key is needed by onDelFavoriteResult, _tmpKey has use "sytle" to mark it.
        string _tmpKey = StringUtil.StateTagModelToString(new VideoStateModel()
        {
            type = "DelFavorite",
            style = _tmpStyle
        });

        string _tmpMid = mVideoModel.VideoModelID.ToString();

        Debug.Log("posterControl-->DelFavoriteVideo-> key= " + _tmpKey + " mid= " + _tmpMid);

        ObjectInstanceUtil.mDataManager.DelFavorite(_tmpKey, _tmpMid);
    }

    /// <summary>
    /// A result of "1" means the favorite was added. number is a score gain that is shown when
    /// positive, and a nonzero msg is an error code passed straight to the toast.
    /// </summary>
    public void onAddFavoriteResult(string key, string result, int number, int msg)
    {
        Debug.Log("posterControl-->onAddFavoriteResult-> key= " + key + " resoult= " + result + " number= " + number + " curMid= " + mVideoModel.VideoModelID);

        //失败
        if (msg != 0)
        {
            // A nonzero msg ends handling here: the model and the icon stay unchanged, and the
            // handler unsubscribes.
            ToastManager.Instance.Show(msg);
            VideoDataManager.onAddFavoriteResult -= onAddFavoriteResult;
            return;
        }

        if (result.Equals("1"))
        {
            // The model, the flag and the side bar icon are updated together, so the setter's rule
            // and SideBarBtn2's next click agree.
            mVideoModel.IsCollected = "1";
            hasFavorited = true;
            //update aside bar btn2 state bg
            mSideBar.transform.FindChild("BtnSecond").GetComponent<SideBarBtn2>().ShowIconState(hasFavorited);
            // For example, a number of 5 shows the score-increase toast with 5, while a number of
            // 0 falls back to the plain toast code 1.
            if (number > 0)
            {
                ToastManager.Instance.ShowFavoriteIncreaseScore(number);
            }
            else
            {
                ToastManager.Instance.Show(1);
            }
        }
        else
        {
            // Any result other than "1" with msg 0 shows toast -114 and leaves the state
            // unchanged.
            ToastManager.Instance.Show(-114);
        }

        VideoDataManager.onAddFavoriteResult -= onAddFavoriteResult;

    }

    /// <summary>
    /// Same flow as onAddFavoriteResult but without a score. On success it sets IsCollected to "0",
    /// clears hasFavorited and refreshes the icon.
    /// </summary>
    public void onDelFavoriteResult(string key, string result, int msg)
    {
        Debug.Log("posterControl-->onDelFavoriteResult-> key= " + key + " resoult= " + result);

        //失败
        if ((msg != 0))
        {
            ToastManager.Instance.Show(msg);
            VideoDataManager.onDelFavoriteResult -= onDelFavoriteResult;
            return;
        }

        //成功
        if (result.Equals("1"))
        {
            mVideoModel.IsCollected = "0";
            hasFavorited = false;
            mSideBar.transform.FindChild("BtnSecond").GetComponent<SideBarBtn2>().ShowIconState(hasFavorited);

            ToastManager.Instance.Show(4);
        }
        else
        {
            // Any other result shows toast -120 and leaves the model as it was.
            ToastManager.Instance.Show(-120);
        }

        VideoDataManager.onDelFavoriteResult -= onDelFavoriteResult;
    }

}
