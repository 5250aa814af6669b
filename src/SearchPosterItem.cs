/*
 * Shows one search result as a poster tile in a scrolling list. UpdateData hands the item's model
 * to the _Medium setter, which resets the tile, starts a poster download coroutine, and fills the
 * title, corner labels and star rating. Hover raises the tile toward the viewer and fades in the
 * name background. Click stores the medium on MovieData, opens the detail scene and logs the
 * choice. A second download path through BestHTTP, LoadTexture and OnRequestFinished, writes into
 * the same poster slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BestHTTP;
using DG.Tweening;

/// <summary>
/// 全景视频页面，轮播视频元素
/// </summary>
public class SearchPosterItem : BaseScrollItem
{		
	public int Index{ get; set; }
	//选中框
	public GameObject mSelectBox;	
	public UILabel mTextContents;
	public UISprite labelNameBg;
	public GameObject mScoreStar;
	//海报
	public UITexture mIconFrame;
	public bool hasFavorited;
	private Medium medium;
	private Texture2D texture0;
	
	private float preZ;
	
	//左侧提示TAG
	public UISprite mLeftLabel;
	public UISprite mRightLabel1;
	public UISprite mRightLabel2;
	
	public UIGrid mLabelGrid;
	
	[SerializeField]
	private GameObject objDefaultIcon;
	
	private HTTPRequest mRequest;

	private Coroutine mPosterRoutine;

	public override void UpdateData(int index)
	{
		base.UpdateData(index);
		// Item data that is not a Medium becomes null here, so the setter only resets the tile and
		// leaves it blank.
		if (itemData == null)
			return;
		_Medium = itemData as Medium;
	}		
	
	public Medium _Medium{
		get{ return medium; }
		set{ 
			medium = value; 

			// Tiles are reused, so the old download is stopped first; otherwise a slow previous
			// poster could land on a tile that now shows another medium.
			if (mPosterRoutine != null)
				StopCoroutine(mPosterRoutine);
			mPosterRoutine = null;
			ResetInitial();
			if(medium!=null){
				mPosterRoutine = StartCoroutine(GetTextureByWWW(medium.ImageLink2));
				hasFavorited = medium.isFavorated;
				mTextContents.text = medium.Title;
				WingUIExtensions.LabelWarp(mTextContents);
                
                SetCornerIcon();
                
				ShowScore();
			}
		}
	}	
	
	/// <summary>
	/// Returns the tile to blank: the name background stays active but fully transparent, so the
	/// hover fade can bring it in.
	/// </summary>
	public void ResetInitial(){		
		ClearTexture();
		mSelectBox.SetActive(false);
		mLeftLabel.gameObject.SetActive(false);
		mRightLabel1.gameObject.SetActive(false);
		mRightLabel2.gameObject.SetActive(false);
		mTextContents.text = string.Empty;
        labelNameBg.gameObject.SetActive(true);
		labelNameBg.alpha=0;
	}
	
	/// <summary>
	/// Grows the poster and the default icon from zero to full size over 0.5 s.
	/// </summary>
	public void ScaleMoveAnimat(){
		mIconFrame.transform.localScale = Vector3.zero;
		objDefaultIcon.transform.localScale = Vector3.zero;
		mIconFrame.transform.DOScale(Vector3.one,0.5f);
		objDefaultIcon.transform.DOScale(Vector3.one,0.5f);
	}
	
	void ShowScore(){
		mScoreStar.SetActive(true);
		double  score = _Medium.Score;

		// The score is read on a ten-point scale as five stars of two points each, after rounding
		// up. For 7.0 the value is 7, so stars one to three are full, star four is half and star
		// five is empty. For 7.3 the value is 8, so four stars are full and one is empty.
		int fullStarCount = (int)Math.Ceiling (score);

		for(int i=0;i<5;i++){
			if (fullStarCount >= (i + 1) * 2) {
				mScoreStar.transform.GetChild(i).GetComponent<UISprite>().spriteName = "star_yellow";
			} else if ((i + 1) * 2 - fullStarCount == 1) {
				mScoreStar.transform.GetChild(i).GetComponent<UISprite>().spriteName = "star_yellow_2";
			} else {
				mScoreStar.transform.GetChild(i).GetComponent<UISprite>().spriteName = "";
			}
		}
	}

	void OnEnable()
	{
		mSelectBox.SetActive(false);
	}

	// Use this for initialization
	void Start ()
	{
		UIEventListener.Get (gameObject).onHover = onHover;
		UIEventListener.Get (gameObject).onClick = onClick;
		// Allocated once per tile and destroyed in OnDestroy.
		texture0=new Texture2D(512, 256, TextureFormat.ETC_RGB4, true);
		// The depth at Start is the rest position that hover and click animate back to.
		preZ = transform.localPosition.z;
	}
	
	void onClick (GameObject go)
	{
		// The tile slides back to rest and hides its frame, MovieData gets the medium before the
		// detail scene is created, and the search word is reported with the result's id and title.
		transform.DOLocalMoveZ (preZ, 0.3f);
		mSelectBox.SetActive (false);
		SingletonForInstance<MovieData>.Instance._Medium = medium;
		SceneManager.instance.CreatScene(SceneManager.SceneTypePrefabs.detail);


		SingleTon<BigDataManager>.Instance.NestAgent ("searchDetil", SingleTon<BigDataManager>.Instance.SearchWord
				, new string[]{"resultID",medium.Mid, "resultName", medium.Title});
	}

	void OnDestroy(){
		DestroyImmediate(texture0);
	}

	public void LoadTexture(string url){
		
		// An in-flight request is aborted before any new one starts, so only the latest url can
		// finish into this tile; an empty url stops right after the abort.
		if (mRequest != null)
		{
			mRequest.Abort();
		}		
		if (string.IsNullOrEmpty(url)) 
		{
			Debug.LogWarning("LoadTexture: url is null ");
			return;
		}
		string szUrl=url;
		System.Uri uri = new System.Uri(szUrl);
		
		HTTPRequest request = new HTTPRequest(uri,OnRequestFinished);
		request.Timeout = TimeSpan.FromSeconds(20);
		request.ConnectTimeout=TimeSpan.FromSeconds(60);
		request.Send();
		mRequest = request;
	}

	//取mipmapbias值
	private int getmipMapBiasValue(int width,int height){
		// Integer division by 450 and 255: a 1024 by 512 poster gives 2 and 2, so the bias is 0.
		// Only a side at least three times that size reaches returnvalue.
		int x=width/450;
		int y=height/255;
		if (x>2||y>2) 
		{
			if(x>y){
				return returnvalue(y,255)-2;
			}else{
				return returnvalue(width,450)-2;
			}
		}else {
			return 0;
		}
	}

	private int num=0;
	private int returnvalue(int value1,int value2){
		num++;	
		if(value1>value2){
			returnvalue(value1/2,value2);
			return num;	
		}
		return 1;
	}
	
	void OnRequestFinished(HTTPRequest req, HTTPResponse resp)
	{
		// Clearing mRequest first lets LoadTexture start fresh even when this response fails.
		mRequest = null;	

		string oldTag = req.Tag as string; 

		if(resp == null){

			return;
		}

		HTTPRequestStates reqState = req.State;
		
		// Only the Finished state with a success status sets the poster. A failed status logs the
		// code and body, and any other state that arrives with a response logs a generic error.
		switch (reqState)
		{
			case HTTPRequestStates.Finished:
				if (!resp.IsSuccess)
				{
					Debug.LogWarning("ImageLoad->OnRequestFinished-> statusCode= "+resp.StatusCode+" Message= "+resp.Message+"result= "+resp.DataAsText);
				}
				else{
				texture0 = resp.DataAsTexture2D;
				if (texture0.mipmapCount > 1)
				{
						texture0.mipMapBias = (float)getmipMapBiasValue(texture0.width, texture0.height);
                }
				mIconFrame.mainTexture = texture0;
				}
				break;			
			default:
				Debug.LogError ("ImageLoad->OnRequestFinished->Unknown Error!");
				break;
		}	
		
	}
	
	/// <summary>
	/// 响应hover事件
	/// </summary>
	/// <param name='obj'>
	/// Obj.
	/// </param>
	/// <param name='isHover'>
	/// Is hover.
	/// </param>
	void onHover(GameObject obj,bool isHover)
	{		
		// Hover moves the tile 60 units toward negative Z over 0.3 s and fades the name background
		// to full over 1 s; leaving reverses both.
		mSelectBox.SetActive (isHover);

		if (isHover) {
			mSelectBox.SetActive (true);

			DOTween.To(()=>labelNameBg.alpha, x=>labelNameBg.alpha = x, 1, 1f);
			transform.DOLocalMoveZ(preZ - 60,0.3f);
		} else {

            DOTween.To(()=>labelNameBg.alpha, x=>labelNameBg.alpha = x, 0, 1f);
			transform.DOLocalMoveZ(preZ,0.3f);
			mSelectBox.SetActive (false);		
		}
	}	

	//清楚缓存的图片纹理
	public void ClearTexture()
	{		
		// Destroys the texture object itself, not just the reference, so a replaced poster does
		// not keep its memory. The shared default poster is only dereferenced.
		if (mIconFrame != null && mIconFrame.mainTexture != null)
		{
			if (mIconFrame.mainTexture != Resources.Load("Games/game_poster_default"))
	            DestroyImmediate(mIconFrame.mainTexture,true);
			mIconFrame.mainTexture = null;
		}		
	}
	
	IEnumerator GetTextureByWWW(string searchUrl)
	{			
		string thumbPath = searchUrl;
		
		// An empty url leaves the tile as ResetInitial left it, with no poster.
		if(string.IsNullOrEmpty(thumbPath)){
			
			VelbebexDebug.Log("海报下载地址=null");
			yield break;
		}
		WWW bar = new WWW(thumbPath);
		yield return bar;
		
		// If the finished request reports a url other than the one asked for, the result is
		// dropped without touching the tile.
		if(thumbPath != bar.url){
			yield break;			
		}
		
		if(bar.error != null)
		{
			mIconFrame.mainTexture = (Resources.Load("Games/game_poster_default") as Texture);
		}else{
			
			// The bytes are decoded into a new local texture; LoadImage replaces the 512 by 256
			// size given here, and the texture is then compressed.
			Texture2D texture0 = new Texture2D(512, 256, TextureFormat.ETC_RGB4, true);
			texture0.LoadImage(bar.bytes);	
			texture0.wrapMode = TextureWrapMode.Clamp;
			texture0.filterMode = FilterMode.Bilinear;
			texture0.anisoLevel = 9;
			texture0.Compress(true);

			// Images of 8 pixels or less on a side are treated as empty and replaced by the
			// default poster.
			if (texture0.width>8&&texture0.height>8) {
				mIconFrame.mainTexture = texture0;
			}else{
				mIconFrame.mainTexture = (Resources.Load("Games/game_poster_default") as Texture);

				
			}
		}
	}
	
	void SetCornerIcon()
	{
		SetLeftCornerIcon();
		SetTypeCornerIcon();
		// The grid is laid out again after both labels change visibility.
		mLabelGrid.Reposition ();
	}
	
	void SetLeftCornerIcon()
	{
        // Local videos never show the left label; otherwise the medium's logo type picks a sprite,
        // and any unlisted type hides the label.
        if(SingletonForInstance<MovieData>.Instance.VideoType == "localVideo"){
            ShowLeftIcon(false);
            return ;
        }
		LogoType logotype = _Medium.LogoType;

		switch (logotype)
		{
		case LogoType.PVR_LOGO_ACTIVITY:			
			mLeftLabel.spriteName = "bg_label_activity";
			break;
		case LogoType.PVR_LOGO_FEE:
			mLeftLabel.spriteName = "bg_label_charge";
			break;
		case LogoType.PVR_LOGO_NEW:
			mLeftLabel.spriteName = "bg_label_new";
			break;
		case LogoType.PVR_LOGO_PLAN:
			mLeftLabel.spriteName = "bg_label_hot";
			break;
		case LogoType.PVR_LOGO_HOT:
			mLeftLabel.spriteName = "popular";
			break;
		case LogoType.PVR_LOGO_SPECIAL:
			mLeftLabel.spriteName = "bg_label_project";
			break;
		case LogoType.PVR_LOGO_EXTEND:
			mLeftLabel.spriteName = "bg_label_promote";
			break;
		case LogoType.PVR_LOGO_VIP:
			mLeftLabel.spriteName = "bg_label_members";
			break;
		default:
			ShowLeftIcon(false);
			return;
		}
		ShowLeftIcon(true);
	}	
	
	void ShowLeftIcon(bool isShow)
	{

		if(mLeftLabel==null)
		{
			return;
		}
		
		if(isShow)
		{
			mLeftLabel.gameObject.SetActive(true);				
		}else{
			mLeftLabel.gameObject.SetActive(false);				
		}
	}
	
	void SetTypeCornerIcon()
    {
        // The type label is hidden for local videos outside downloaded movies, and when the
        // category is 3D, 2D or 360°. Otherwise five stereo and panorama layouts share the 360
        // sprite, 3D and 2D have their own, and any other type hides it.
        string videoType = SingletonForInstance<MovieData>.Instance.VideoType;
        if (videoType == "localVideo")
        {
            if (SingletonForInstance<MovieData>.Instance.SubVideoType != "downloadedMovies")
            {
                ShowRightTypeIcon(false);
                return;
            }
		}
        if (videoType == "3D" || videoType =="2D" || videoType == "360°")
        {
            ShowRightTypeIcon(false);
            return;
        }

		MovieType movieType = _Medium.MovieType;
		switch (movieType)
		{
		case MovieType.PVR_MOVIE_360:
		case MovieType.PVR_MOVIE_UPDOWN:
		case MovieType.PVR_MOVIE_DOWNUP:
		case MovieType.PVR_MOVIE_LEFTRIGHT:
		case MovieType.PVR_MOVIE_RIGHTLEFT:
			mRightLabel1.spriteName = "bg_label_360";
			break;
		case MovieType.PVR_MOVIE_3D:
            mRightLabel1.spriteName = "bg_label_3d";
			break;
        case MovieType.PVR_MOVIE_2D:
            mRightLabel1.spriteName = "bg_label_2d";
            break;
		default:
			ShowRightTypeIcon(false);
			return;
		}
		
		ShowRightTypeIcon(true);
	}
	
	public void ShowRightTypeIcon(bool isShow)
	{		
		if(mRightLabel1==null)
		{
			return;
		}		
		if(isShow)
		{
			mRightLabel1.gameObject.SetActive(true);				
		}else{
			mRightLabel1.gameObject.SetActive(false);				
		}
	}	
}
