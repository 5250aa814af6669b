/*
 * Drives one local-video poster tile. Assigning VideoModel loads three corner textures from
 * Resources. Hovering the tile scales it up with a DOTween animation and shows its title,
 * background, side bar, play button and frame. The tile and its companion scripts (play button,
 * side bar background and two side bar buttons) each set one public hover flag here. Update calls
 * ReturnToList on every frame in which all five flags are false, so the highlight lasts while any
 * of those parts is hovered.
 */
using DG.Tweening;
using UnityEngine;

public class LocalPosterCtl : MonoBehaviour {

	private const string TAG = "LocalPosterCtl";
	
	/// <summary>
	/// Offset along transform.forward used to derive highlightPosition; with -9 that point lies 9
	/// units against the forward direction from the start position.
	/// </summary>
	private float HIGHLIGHT_Z = -9f;
	private const float durationTime = 0.5f; // highlight scale playback time
	/// <summary>
	/// Static, so a change applies to every poster whose Start runs afterwards; Z stays 1, so only
	/// X and Y grow: with 1.1 the tile reaches 110% width and height.
	/// </summary>
	public static float HighLightScale = 1.1f;
	public float offSet = 0f;
	
	private Vector3 activePosition;
	private Vector3 highlightPosition;
	private Vector3 activeScale;
	private Vector3 highlightScale;
	
	private MVideoModel mVideoModel;
	private bool isBtnPlayHovered = false;
	private UIPanel itemBasePanel;
	private UITexture posterIconTexture;
	private UILabel posetTextContents;
	
	public GameObject mIconFrame;
	public GameObject mBtnPlayIcon;
	public GameObject mTextBg;
	public GameObject mTextContents;
	public GameObject mLeftLabel;
	public GameObject mRightLabel1;
	public GameObject mRightLabel2;
	public GameObject mSideBar;

	public Constant.ListIndexType selfIndx = Constant.ListIndexType.NOT_START;
	public bool returnTolistFlag = false;
	/// <summary>
	/// One hover flag each for the tile itself and for the four companion controls; the tile counts
	/// as highlighted while any of them is true.
	/// </summary>
	private bool posterIsHover = false;
	public bool poetrPlayBtnHover = false;
	public bool sideBarBgHover = false;
	public bool sideBarBtn1Hover = false;
	public bool sideBarBtn2Hover = false;
	
	public Constant.PosterType posterType = Constant.PosterType.LOCAL_POSTER;
	
	public MVideoModel VideoModel
    {
        // Setting the model refreshes the corner textures at once, so the value must be non-null
        // and the LeftLable, RightLabel1 and RightLabel2 children must exist, or SetCornerIcon
        // throws a NullReferenceException.
        set{
            mVideoModel = value;
			SetCornerIcon();
        }
		get {
			return mVideoModel;
		}
    }
	
	void Start () {

		// Missing components are only logged; Start goes on, and later methods that use the cached
		// reference fail on it.
		posetTextContents = mTextContents.GetComponent<UILabel>();
		if(posetTextContents == null){
			Debug.LogError("LocalPosterCtl-->Start()-->can not find the UILabel in the TextContents");
		}
		
		itemBasePanel = GetComponent<UIPanel>();
		if(itemBasePanel == null) {
			Debug.LogError("Start()-->can not find the UIPanel in the gamobject");
		}
		
		posterIconTexture = GetComponentInChildren<UITexture>();
		if(posterIconTexture == null){
			Debug.LogError("Start()-->can not find the UITexture in the gamobject");
		}
		
		activePosition = transform.localPosition;
		highlightPosition = activePosition + HIGHLIGHT_Z * transform.forward;
		
		// activeScale is fixed at 1 rather than read from the transform, so ReturnToList always
		// tweens back to unit scale, whatever scale the tile had before.
		activeScale = new Vector3 (1.0f,1.0f,1.0f);
		highlightScale = new Vector3(HighLightScale,HighLightScale,1f);
		
		UIEventListener.Get(gameObject).onClick += onClick;
		UIEventListener.Get(gameObject).onHover += onHover;
		
		// Only the play button and frame are hidden here; the first Update with no hover flag set
		// hides the rest through ReturnToList.
		ShowPlayBtn(false);
		ShowIconFrame(false);
	}

	void Update()
	{
		// Checked every frame: while nothing is hovered, ReturnToList runs again each frame and
		// starts a new DOScale tween toward unit scale each time.
		if(!posterIsHover && !poetrPlayBtnHover && !sideBarBgHover && !sideBarBtn1Hover && !sideBarBtn2Hover)
		{
			ReturnToList();
		}
	}
	
	void SetCornerIcon()
	{
		SetLeftCornerIcon();
		SetTypeCornerIcon();
		SetResoCornerIcon();
	}
	
	void SetSideBarIcon()
	{

	}
	
	void SetLeftCornerIcon()
	{
		string cIcon = mVideoModel.VideoLeftLogo;
		Texture cTexture = null;
		// Each logo code string picks one texture under Common/VideoList; any other value,
		// including null, reaches default, leaving cTexture null and clearing the label's texture.
		switch(cIcon) {
		case "1":
			cTexture = Resources.Load("Common/VideoList/Activities") as Texture2D;
			break;
		case "2":
			cTexture = Resources.Load("Common/VideoList/Fee") as Texture2D;
			break;
		case "3":
			cTexture = Resources.Load("Common/VideoList/Newest") as Texture2D;
			break;
		case "4":
			cTexture = Resources.Load("Common/VideoList/Plan") as Texture2D;
			break;
		case "5":
			cTexture = Resources.Load("Common/VideoList/popular") as Texture2D;
			break;
		case "6":
			cTexture = Resources.Load("Common/VideoList/Special_topic") as Texture2D;
			break;
		case "7":
			cTexture = Resources.Load("Common/VideoList/Spread") as Texture2D;
			break;
		case "8":
			cTexture = Resources.Load("Common/VideoList/VIP") as Texture2D;
			break;
		default:
			break;
		}
		// The label is found by child name rather than through mLeftLabel, so the hierarchy must
		// use exactly this spelling.
		transform.Find("LeftLable").GetComponent<UITexture>().mainTexture = cTexture;
	}
	
	void SetTypeCornerIcon()
	{
		string cIcon = mVideoModel.VideoTypeLogo;
		Texture cTexture = null;
		// Same code-to-texture scheme as SetLeftCornerIcon; only exact string matches pick a
		// texture, whatever the order of the cases.
		switch(cIcon) {
		case "1":
			cTexture = Resources.Load("Common/VideoList/Type_360") as Texture2D;
			break;
		case "3":
			cTexture = Resources.Load("Common/VideoList/Type_3D") as Texture2D;
			break;
		case "2":
			cTexture = Resources.Load("Common/VideoList/Type_2D") as Texture2D;
			break;
		default:
			break;
		}
		transform.Find("RightLabel1").GetComponent<UITexture>().mainTexture = cTexture;
	}
	
	void SetResoCornerIcon()
	{
		string cIcon = mVideoModel.VideoResolutionLogo;
		Texture cTexture = null;
		// Same scheme for the resolution badge; an unknown code clears the RightLabel2 texture.
		switch(cIcon) {
		case "2":
			cTexture = Resources.Load("Common/VideoList/Reso_1080p") as Texture2D;
			break;
		case "1":
			cTexture = Resources.Load("Common/VideoList/Reso_720p") as Texture2D;
			break;
		case "3":
			cTexture = Resources.Load("Common/VideoList/Reso_HD") as Texture2D;
			break;
		default:
			break;
		}
		transform.Find("RightLabel2").GetComponent<UITexture>().mainTexture = cTexture;
	}
	
	void onHover(GameObject obj, bool isHover)
	{
		if(isHover) {
			// Only the enter event animates. The exit just clears posterIsHover and leaves
			// shrinking to Update, so moving onto the play button or side bar keeps the tile
			// enlarged.
			transform.DOScale(highlightScale, durationTime).SetEase(Ease.OutQuad);
			ShowNameBg(true);
			ShowNameText(true);
			ShowSideBar(true);
			ShowPlayBtn(true);
			ShowIconFrame(true);
			posterIsHover = true;
		} else {
			posterIsHover = false;
		}	
	}
	
	void onClick(GameObject obj)
	{		
		Debug.Log("LocalPosterCtl-->onClick: mid " + mVideoModel.VideoModelID);
	}
	
	public void ReturnToList()
	{
		returnTolistFlag = true;
			transform.DOScale(activeScale, durationTime).SetEase(Ease.OutQuad);
			ShowNameBg(false);
			ShowNameText(false);
			ShowSideBar(false);
			ShowPlayBtn(false);
			ShowIconFrame(false);
	}
	
	public void SetInstanceForChild()
	{
	}
	
	public void ShowIconFrame(bool isShow)
	{
		// Each Show helper logs a warning and returns when its inspector reference is unassigned,
		// so one missing element does not stop the others from toggling.
		if(mIconFrame == null)
		{
			Debug.LogWarning("LocalPosterCtl-> ShowIconFrame: mIconFrame is null");
			return;
		}
		if(isShow) {
			mIconFrame.SetActive(true);
		} else {
			mIconFrame.SetActive(false);
		}
	}
	
	public void ShowPlayBtn(bool isShow)
	{
		if(mBtnPlayIcon == null)
		{
			Debug.LogWarning("LocalPosterCtl-> ShowPlayBtn: mBtnPlayIcon is null");
			return;
		}		
		if(isShow) {
			mBtnPlayIcon.SetActive(true);
		} else {
			mBtnPlayIcon.SetActive(false);
		}
	}
	
	public void ShowNameText(bool isShow)
	{
		if(mTextContents == null)
		{
			Debug.LogWarning("LocalPosterCtl-> ShowNameText: mTextContents is null");
			return;
		}	
		if(isShow) {
			
			// A null title shows the text "unknown"; an empty string is shown as it is.
			string title = mVideoModel.VideoModelTitle;
			if(title != null) {
				posetTextContents.text = title;
			} else{
				posetTextContents.text = "unknown";
			}
			mTextContents.SetActive(true);
		} else {
			mTextContents.SetActive(false);
		}
	}
	
	public void ShowNameBg(bool isShow)
	{
		if(mTextBg == null)
		{
			Debug.LogWarning("LocalPosterCtl-> ShowNameBg: mTextBg is null");
			return;
		}			
		if(isShow) {
			mTextBg.SetActive(true);
		} else {
			mTextBg.SetActive(false);
		}
	}
	
	/// <summary>
	/// The hover and return paths in this class leave the corner labels as they are; only callers
	/// of these helpers change their visibility.
	/// </summary>
	public void ShowLeftIcon( bool isShow)
	{
		if(mLeftLabel == null)
		{
			Debug.LogWarning("LocalPosterCtl-> ShowLeftIcon: mLeftLabel is null");
			return;
		}			
		if(isShow) {
			mLeftLabel.SetActive(true);
		} else {
			mLeftLabel.SetActive(false);
		}
	}
	
	public void ShowRightTypeIcon( bool isShow)
	{
		if(mRightLabel1 == null)
		{
			Debug.LogWarning("LocalPosterCtl-> ShowRightTypeIcon: mRightLabel1 is null");
			return;
		}			
		if(isShow) {
			mRightLabel1.SetActive(true);
		} else {
			mRightLabel1.SetActive(false);
		}
	}
	
	public void ShowRightResoIcon( bool isShow)
	{
		if(mRightLabel2 == null)
		{
			Debug.LogWarning("LocalPosterCtl-> ShowRightResoIcon: mRightLabel2 is null");
			return;
		}			
		if(isShow) {
			mRightLabel2.SetActive(true);
		} else {
			mRightLabel2.SetActive(false);
		}
	}
	
	public void ShowSideBar(bool isShow)
	{
		if(mSideBar == null)
		{
			Debug.LogWarning("LocalPosterCtl-> ShowSideBar: mSideBar is null");
			return;
		}			
		if(isShow) {
			mSideBar.SetActive(true);
		} else {
			mSideBar.SetActive(false);
		}
	}

}
