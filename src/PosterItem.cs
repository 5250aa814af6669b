/*
 * A poster cell in a scrolling list that shows a thumbnail, title, corner labels, score stars and
 * a delete button. UpdateData reads VideoType and SubVideoType from the shared MovieData and
 * assigns the item to one of three model properties. Each setter resets the cell, starts a
 * thumbnail download and fills in the labels. The download coroutines throw away late results
 * after the cell has moved on. Hover lifts the cell on z. A click plays a local or history video,
 * or opens the detail scene and reports an analytics event.
 */
using BestHTTP;
using DG.Tweening;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;


public class PosterItem : BaseScrollItem
{

	public UITexture mIconFrame;
	public UILabel mTextContents;
	public UISprite labelNameBg;
	public GameObject mScoreStar;
	public UISprite mLeftLabel;
	public UISprite mRightLabel1;
	public UISprite mRightLabel2;
	public GameObject mSelectBox;
	public UIButton mDeleteIcon;
	public UIGrid mLabelGrid;
	/// <summary>
	/// Copied from the medium's isFavorated each time a medium is assigned.
	/// </summary>
	public bool hasFavorited;

	/// <summary>
	/// Raised by OnDeleteClick with this cell as the argument; removing the item is up to the
	/// subscriber.
	/// </summary>
	public Action<PosterItem> OnDeleteMovie;

	[SerializeField]
	private GameObject objDefaultIcon;

	[SerializeField]
	private PosterManager posterManager;

	private bool isExists;

	//（我的影片收藏专用）
	private LocalVideoModel localVideoModel;
	//（我的影片历史记录专用）
	private HistoryModel historyModel;
	//（影片大厅专用）
	private Medium medium;

	/// <summary>
	/// Created in Start and replaced by the texture downloaded through LoadTexture; the coroutines
	/// use their own local texture of the same name.
	/// </summary>
	private Texture2D texture0;
	private string url;
	/// <summary>
	/// Resting local z captured in Start; hover moves the cell to preZ - 60, and leaving or
	/// clicking moves it back.
	/// </summary>
	private float preZ;
	/// <summary>
	/// The BestHTTP request still in flight; LoadTexture aborts it before starting another, and
	/// OnRequestFinished clears it.
	/// </summary>
	private HTTPRequest mRequest;

	public int Index
	{
		get;
		set;
	}
	public override void UpdateData(int index)
	{
		base.UpdateData(index);
		// With no item data the cell keeps whatever it showed before.
		if (itemData == null)
		{
			return;
		}
		if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo")
		{
			if (SingletonForInstance<MovieData>.Instance.SubVideoType == "phone" || SingletonForInstance<MovieData>.Instance.SubVideoType == "fly")
			{
				// The model is reassigned only when none is set, when MovieData.isReset_local asks
				// for it, or when one of the five compared fields differs, because every
				// assignment clears the thumbnail and downloads it again.
				if (LocalVideoModel==null|| SingletonForInstance<MovieData>.Instance.isReset_local)
				{
					LocalVideoModel = itemData as LocalVideoModel;
				}
				else
				{
					if ((LocalVideoModel.VideoModelTitle != (itemData as LocalVideoModel).VideoModelTitle)|| (LocalVideoModel.VideoModelExtension != (itemData as LocalVideoModel).VideoModelExtension)
						|| (LocalVideoModel.VIDEOSIZE != (itemData as LocalVideoModel).VIDEOSIZE) || (LocalVideoModel.ThumbNail != (itemData as LocalVideoModel).ThumbNail) 
						|| (LocalVideoModel.PlayURL != (itemData as LocalVideoModel).PlayURL))
					{
						LocalVideoModel = itemData as LocalVideoModel;
					}
				}
				
			}
		}
		else if (SingletonForInstance<MovieData>.Instance.VideoType == "My")
		{
			// Any other "My" sub-type assigns nothing.
			if (SingletonForInstance<MovieData>.Instance.SubVideoType == "Favourite")
			{
				_Medium = itemData as Medium;
			}
			else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "History")
			{
				HistoryModel = itemData as HistoryModel;
			}        
		}
		else
		{
			// Every other video type treats the data as a Medium; when the item is of another
			// type, as yields null and the setter only blanks the cell.
			_Medium = itemData as Medium;
		}
	}
	public Medium _Medium
	{
		get
		{
			return this.medium;
		}
		set
		{
			this.medium = value;
			//重置一下，先把以前残留的清空
			ResetInitial();
			// The reset runs before this check, so assigning null leaves an empty cell.
			if (medium != null)
			{
				StartCoroutine(LoadThumnail(medium.ImageLink2));
				this.hasFavorited = medium.isFavorated;
				mTextContents.text = medium.Title;
				mTextContents.LabelWarp();
				SetCornerIcon();
				ShowScore();
				SetDeleteActive(SingletonForInstance<MovieData>.Instance.EditStatus);
			}
		}
	}
	/// <summary>
	/// 重置Item上的元素到初始值
	/// </summary>
	public void ResetInitial()
	{
		// Downloaded textures are destroyed here; the shared default poster is only detached.
		ClearTexture();
		mSelectBox.SetActive(false);
		mLeftLabel.gameObject.SetActive(false);
		mRightLabel1.gameObject.SetActive(false);
		mRightLabel2.gameObject.SetActive(false);
		mTextContents.text = string.Empty;
		labelNameBg.gameObject.SetActive(true);
		// The name background stays active but transparent until onHover fades it in.
		labelNameBg.alpha = 0;
	}

	public void ScaleMoveAnimat()
	{
		mIconFrame.transform.localScale = Vector3.zero;
		objDefaultIcon.transform.localScale = Vector3.zero;
		mIconFrame.transform.DOScale(Vector3.one, 0.5f);
		objDefaultIcon.transform.DOScale(Vector3.one, 0.5f);
	}
	private void ShowScore()
	{
		mScoreStar.SetActive(true);
		double score = _Medium.Score;
		// The score is rounded up and each of the five stars covers two points; for example, 7.2
		// becomes 8, stars one to four are full and star five gets 10 - 8 = 2, so its sprite is
		// cleared.
		int allScore = (int)Math.Ceiling(score);
		for (int i = 0; i < 5; ++i)
		{
			if (allScore >= (i + 1) * 2)
			{
				//评分若为8.5 则，第五的星星，亮一半。
				mScoreStar.transform.GetChild(i).GetComponent<UISprite>().spriteName = "star_yellow";
			}
			else if ((i + 1) * 2 - allScore == 1)
			{
				mScoreStar.transform.GetChild(i).GetComponent<UISprite>().spriteName = "star_yellow_2";
			}
			else
			{
				mScoreStar.transform.GetChild(i).GetComponent<UISprite>().spriteName = "";
			}
		}
	}

	public LocalVideoModel LocalVideoModel
	{
		get
		{
			return this.localVideoModel;
		}
		set
		{
			localVideoModel = value;
			//重置一下，先把以前残留的清空
			ResetInitial();
			if (localVideoModel != null)
			{
				// With no thumbnail path the icon simply stays cleared.
				if (!string.IsNullOrEmpty(localVideoModel.ThumbNail))
				{
					StartCoroutine(LoadLocalThumbNail(localVideoModel));
				}
				mTextContents.text = localVideoModel.VideoModelTitle;
				mTextContents.LabelWarp();
				SetCornerIcon();
				SetDeleteActive(SingletonForInstance<MovieData>.Instance.EditStatus);
			} 
		}
	}
	public HistoryModel HistoryModel
	{
		get
		{
			return this.historyModel;
		}
		set
		{
			this.historyModel = value;
			//重置一下，先把以前残留的清空
			ResetInitial();
			if (historyModel != null)
			{
				StartCoroutine(LoadHistoryThumnail(historyModel.Imagelink));
				mTextContents.text = historyModel.Title;
				mTextContents.LabelWarp();
				SetLeftHistoryIcon();
				SetTypeCornerHistoryIcon();
				// The grid is laid out again after the label visibility has changed.
				mLabelGrid.Reposition();
				SetDeleteActive(SingletonForInstance<MovieData>.Instance.EditStatus);
			}
		}
	}


	void OnEnable()
	{
		// Selection box and stars are hidden each time the cell is enabled; only ShowScore turns
		// the stars on again, and only for Medium items.
		mSelectBox.SetActive(false);
		mScoreStar.SetActive(false);
	}

	void Start()
	{
		labelNameBg.transform.localScale = Vector3.one;
		UIEventListener.Get(base.gameObject).onHover = new UIEventListener.BoolDelegate(this.onHover);
		UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.onClick);
		UIEventListener.Get(mDeleteIcon.gameObject).onHover = new UIEventListener.BoolDelegate(this.onHover);
		UIEventListener.Get(mDeleteIcon.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnDeleteClick);
		//解决icon的mipmap效果
		texture0 =new Texture2D(512, 256, TextureFormat.ETC_RGB4, true);
		// Captured only once, so later changes to the cell's z are not picked up.
		preZ = base.transform.localPosition.z;
	}

	private void SetCornerIcon()
	{
		SetLeftCornerIcon();
		SetTypeCornerIcon();
		// Laid out after both labels are set, so the grid arranges them in their final state.
		mLabelGrid.Reposition();
	}

	private void SetLeftHistoryIcon()
	{
		LogoType mlogo = historyModel.Logo;
		switch (mlogo)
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
			// Logo types without a sprite hide the left label.
			default:
				ShowLeftIcon(false);
				return;
		}
		ShowLeftIcon(true);
	}


	private void SetTypeCornerHistoryIcon()
	{
		MovieType mtype = historyModel.Movietype;
		switch (mtype)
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
	private void SetLeftCornerIcon()
	{
		if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo")
		{
			ShowLeftIcon(false);
			return;
		}
		LogoType mlogo = _Medium.LogoType;
		switch (mlogo)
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

	private void SetTypeCornerIcon()
	{
		string setVideoType = SingletonForInstance<MovieData>.Instance.VideoType;
		// Local lists other than downloadedMovies never show the type label and never read
		// _Medium.
		if (setVideoType == "localVideo" && SingletonForInstance<MovieData>.Instance.SubVideoType != "downloadedMovies")
		{
			ShowRightTypeIcon(false);
			return;
		}
		else if (setVideoType == "3D" || setVideoType == "2D" || setVideoType == "360°")
		{
			ShowRightTypeIcon(false);
		}
		else
		{
			// All 360 and stereo-layout variants share one sprite; a type without a case, such as
			// PVR_MOVIE_180, hides the label.
			MovieType mtype = _Medium.MovieType;
			switch (mtype)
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
	}

	public void LoadTexture(string url)
	{
		// Only one request is tracked per cell, so starting a new load aborts the current one.
		if (mRequest != null)
		{
			mRequest.Abort();
		}
		if (string.IsNullOrEmpty(url))
		{
			Debug.LogWarning("LoadTexture: url is null ");
			return;
		}
		this.url = url;

		var request = new HTTPRequest(new Uri(this.url), OnRequestFinished);
		// BestHTTP's Timeout bounds the whole request at 20 s, and ConnectTimeout allows 60 s to
		// connect.
		request.Timeout = TimeSpan.FromSeconds(20);
		request.ConnectTimeout = TimeSpan.FromSeconds(60);
		request.Send();
		mRequest = request;
	}
	private int num;
	private int getmipMapBiasValue(int width, int height)
	{
		// Both quotients use integer division, so any image under 1350 pixels wide and under 765
		// high gets a bias of 0.
		int result = width / 450;
		int b = height / 255;
		if (result > 2 || b > 2)
		{
			if (result > b)
			{
				//取大于图片宽高的最小单位，为1 mipmap最大一层，为2宽高的一半，3则为宽高的四分之一
				return returnvalue(b, 255) - 2;
			}
			else
			{
				return returnvalue(width, 450) - 2;
			}
		}
		else
		{
			return 0;
		}
	}

	private int returnvalue(int value1, int value2)
	{
		// num is a field and is incremented on every call, recursive ones included; when value1
		// exceeds value2 the call recurses on half of value1 and returns the current num,
		// otherwise it returns 1.
		num++;
		if (value1 > value2)
		{
			returnvalue(value1 / 2, value2);
			return num;
		}
		else
		{
			return 1;
		}
	}
	void OnRequestFinished(HTTPRequest req, HTTPResponse resp)
	{
		mRequest = null;
		string imgName = req.Tag as string;
		// In case of an error resp (response) will be null.
		if (resp == null)
		{
			return;
		}

		HTTPRequestStates reqStates = req.State;

		switch (reqStates)
		{
			case HTTPRequestStates.Finished:
				if (resp.IsSuccess)
				{
					texture0 = resp.DataAsTexture2D;
					// The bias is only set when the downloaded texture has more than one mip
					// level.
					if (texture0.mipmapCount > 1)
					{
						texture0.mipMapBias = getmipMapBiasValue(texture0.width, texture0.height);
					}
					mIconFrame.mainTexture = this.texture0;
				}
				else
				{
					// Failed responses are only logged with status code, message and body, so the
					// frame keeps its current texture.
					Debug.LogWarning(string.Format("ImageLoad->OnRequestFinished-> statusCode= {0} Message= {1}" + "result= {2}",
																											resp.StatusCode,
																											resp.Message,
																											resp.DataAsText));
				}
				break;
			default:
				Debug.LogError("ImageLoad->OnRequestFinished->Unknown Error!");
				break;
		}
	}

	private void onClick(GameObject obj)
	{
		// The hover lift and selection box are undone before any action runs.
		base.transform.DOLocalMoveZ(preZ, 0.3f);
		mSelectBox.SetActive(false);

		if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo")
		{
			// For fly items the device's playSeagullVideo is tried and for other local items
			// PlayLocalVideo; if either returns false, control falls through to the in-app player.
			if (SingletonForInstance<MovieData>.Instance.SubVideoType == "fly" && SDKNative.DeviceAPI.playSeagullVideo(localVideoModel.VideoModelTitle, localVideoModel.PlayURL))
			{

			}
			else if (SingletonForInstance<MovieData>.Instance.SubVideoType != "fly" && SDKNative.DeviceAPI.PlayLocalVideo(LocalVideoModel.PlayURL))
			{
			}
			else
			{
				// PlayerMediaInfo is static and is filled before the player prefab is created
				// under posterManager.
				PlayerMediaInfo.URL = LocalVideoModel.PlayURL;
				PlayerMediaInfo.MediaName = LocalVideoModel.VideoModelTitle;
				GameObject poster_tex = UnityEngine.Object.Instantiate(posterManager.SelectVideoPlayer);
				poster_tex.transform.SetParent(posterManager.transform);
				poster_tex.transform.localPosition = new Vector3(0f, -100f, -210f);
				poster_tex.transform.localScale = new Vector3(1f, 1f, 1f);
				poster_tex.name = "SelectVideoPlayer";
			}
		}

		else if (SingletonForInstance<MovieData>.Instance.VideoType == "My" && SingletonForInstance<MovieData>.Instance.SubVideoType == "History")
		{
			// History items carrying the VIP logo play only for VIP users; others get a toast and
			// nothing plays.
			if (historyModel.Logo == LogoType.PVR_LOGO_VIP && !UserData.IsVIP)
			{
				SingleTon<WingToastManager>.Instance.Show(Localization.Get("Profile_VIP_Toast"), true);
				return;
			}

			SingleTon<PlayManager>.Instance.PlayVideo(historyModel);
		}
		else
		{
			// The shared MovieData receives this medium before the detail scene is created.
			SingletonForInstance<MovieData>.Instance._Medium = _Medium;
			SceneManager.instance.CreatScene(SceneManager.SceneTypePrefabs.detail);

			string videotype = SingletonForInstance<MovieData>.Instance.VideoType;
			// Only these three list types send the click event, which is shaped as
			// {"list":[{"id":...,"value":...},...]}.
			if (videotype == "Recommand" || videotype == "Theme" || videotype == "netCategories")
			{

				LitJson.JsonData jd = new LitJson.JsonData();
				LitJson.JsonData jd_c = new LitJson.JsonData();

				LitJson.JsonData first = new LitJson.JsonData();
				first["id"] = "mid";
				first["value"] = _Medium.Mid;
				jd_c.Add(first);
				LitJson.JsonData second = new LitJson.JsonData();
				second["id"] = "title";
				second["value"] = _Medium.Title;
				jd_c.Add(second);
				LitJson.JsonData third = new LitJson.JsonData();
				third["id"] = "mediatype";
				switch (_Medium.MovieType)
				{
					case MovieType.PVR_MOVIE_2D:
						third["value"] = "2DVideo";
						break;
					case MovieType.PVR_MOVIE_3D:
						third["value"] = "3DVideo";
						break;
					case MovieType.PVR_MOVIE_360:
					case MovieType.PVR_MOVIE_180:
						third["value"] = "360Video";
						break;
					default://其他情况默认360
						third["value"] = "3603DVideo";
						break;
				}

				jd_c.Add(third);

				// Category id and name are added only when a sub-category is set and is not "-1".
				if (SingletonForInstance<MovieData>.Instance.SubCategoryCid != null && SingletonForInstance<MovieData>.Instance.SubCategoryCid != "-1")
				{
					LitJson.JsonData four = new LitJson.JsonData();
					four["id"] = "categoryid";
					four["value"] = SingletonForInstance<MovieData>.Instance.SubCategoryCid;
					jd_c.Add(four);
					LitJson.JsonData five = new LitJson.JsonData();
					five["id"] = "categoryname";
					five["value"] = SingletonForInstance<MovieData>.Instance.SubCategoryName;
					jd_c.Add(five);
				}
				jd["list"] = jd_c;
				VelbebexDebug.Log("Event:" + jd.ToJson());

				string position = string.Empty;
				switch (videotype)
				{
					case "Recommand":
					case "Theme":
						position = videotype;
						break;

					default:
						// For netCategories the position is the first-level category label, with
						// one label mapped to "Brand"; an empty label means no event is sent.
						position = SingletonForInstance<MovieData>.Instance.Mcategory.mName.text;
						if (position == "品牌") { position = "Brand"; }
						break;
				}
				if (!string.IsNullOrEmpty(position))
				{
					SDKNative.DeviceAPI.OnClickEvent("VRRecommend", position, jd.ToJson());
				}
			}
		}
	}

	IEnumerator waitAndPlayClick()
	{
		// After 1.5 s it plays the history model on the History list and the medium everywhere
		// else.
		yield return new WaitForSeconds(1.5f);
		if (SingletonForInstance<MovieData>.Instance.VideoType == "My" && SingletonForInstance<MovieData>.Instance.SubVideoType == "History")
		{
			SingleTon<PlayManager>.Instance.PlayVideo(historyModel);
		}
		else
		{
			SingleTon<PlayManager>.Instance.PlayVideo(medium);
		}
	}


	void onHover(GameObject obj, bool isHover)
	{
		if (isHover)
		{
			mSelectBox.SetActive(true);
			// On hover the name background fades to full alpha over 1 s while the cell moves 60
			// units along negative z over 0.3 s. The delete icon shares this handler, so hovering
			// it keeps the cell lifted.
			DOTween.To(() => { return labelNameBg.alpha; }, (x) => { labelNameBg.alpha = x; }, 1, 1);
			base.transform.DOLocalMoveZ(preZ - 60, 0.3f);
		}
		else
		{
			DOTween.To(() => { return labelNameBg.alpha; }, (x) => { labelNameBg.alpha = x; }, 0, 1);
			base.transform.DOLocalMoveZ(preZ, 0.3f);
			mSelectBox.SetActive(false);
		}
	}


	private void ShowLeftIcon(bool isShow)
	{
		// A missing label is ignored instead of throwing.
		if (mLeftLabel == null)
		{
			return;
		}
		if (isShow)
		{
			mLeftLabel.gameObject.SetActive(true);
		}
		else
		{
			mLeftLabel.gameObject.SetActive(false);
		}
	}
	private void OnDeleteClick(GameObject obj)
	{
		if (OnDeleteMovie != null)
		{
			OnDeleteMovie(this);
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
			mRightLabel1.gameObject.SetActive(true);
		}
		else
		{
			mRightLabel1.gameObject.SetActive(false);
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
			mRightLabel2.gameObject.SetActive(true);
		}
		else
		{
			mRightLabel2.gameObject.SetActive(false);
		}
	}
	public void ClearTexture()
	{
		if (mIconFrame != null && mIconFrame.mainTexture != null)
		{
			// Resources.Load returns the shared default poster, which must survive; the second
			// argument lets DestroyImmediate remove texture assets as well.
			if (mIconFrame.mainTexture != Resources.Load("Games/game_poster_default") as Texture)
			{
				DestroyImmediate(mIconFrame.mainTexture, true);
			}
			mIconFrame.mainTexture = null;
		}
	}
	public void SetDeleteActive(bool value)
	{
		// The setters drive this from MovieData.EditStatus.
		mDeleteIcon.gameObject.SetActive(value);
	}

	private IEnumerator LoadThumnail(string url)
	{
		// The medium is captured before downloading so that a reply arriving after the cell got
		// another medium is dropped.
		Medium requested = medium;
		WWW www = new WWW(url);
		yield return www;
		if (url != www.url || requested != medium)
		{
			yield break;
		}
		if (www.error != null)
		{
			mIconFrame.mainTexture = Resources.Load("Games/game_poster_default") as Texture;
		}
		else
		{
			// The size and format given here are replaced when LoadImage decodes the bytes; this
			// local variable hides the texture0 field.
			Texture2D texture0 = new Texture2D(512, 256, TextureFormat.ETC_RGB4, true);
			texture0.LoadImage(www.bytes);
			texture0.wrapMode = TextureWrapMode.Clamp;
			texture0.filterMode = FilterMode.Bilinear;
			texture0.anisoLevel = 9;
			texture0.Compress(true);
			// A texture of 8 pixels or less on either side counts as not decoded and is swapped
			// for the default poster.
			if (texture0.width > 8 && texture0.height > 8)
			{
				mIconFrame.mainTexture = texture0;
			}
			else
			{
				mIconFrame.mainTexture = Resources.Load("Games/game_poster_default") as Texture;
			}
		}
	}


	private IEnumerator LoadHistoryThumnail(string historyUrl)
	{
		WWW www = new WWW(historyUrl);
		yield return www;
		// Here the result is checked only against the requested URL, not against the current
		// history model.
		if (historyUrl != www.url)
		{
			yield break;
		}
		if (www.error != null)
		{
			mIconFrame.mainTexture = Resources.Load("Games/game_poster_default") as Texture;
		}
		else
		{
			Texture2D texture0 = new Texture2D(512, 256, TextureFormat.ETC_RGB4, true);
			texture0.LoadImage(www.bytes);
			texture0.wrapMode = TextureWrapMode.Clamp;
			texture0.filterMode = FilterMode.Bilinear;
			texture0.anisoLevel = 9;
			texture0.Compress(true);
			if (texture0.width > 8 && texture0.height > 8)
			{
				mIconFrame.mainTexture = texture0;
			}
			else
			{
				mIconFrame.mainTexture = Resources.Load("Games/game_poster_default") as Texture;
			}
		}
	}
	private IEnumerator LoadLocalThumbNail(LocalVideoModel localVideoModel)
	{
		string url = localVideoModel.ThumbNail;
		string path = string.Empty;
		if (localVideoModel.flyScreenFlag)
		{
			path = url;
		}
		else
		{
			path = "file://" + url;
		}
		VelbebexDebug.Log("localVideoModel.ThumbNail：" + url);
		WWW www = new WWW(path);
		yield return www;
		// The result is dropped if the cell's local model changed during the download.
		if (localVideoModel != this.localVideoModel)
		{
			yield break;
		}
		// On error nothing is set and the icon stays cleared; unlike the other loaders, no size
		// check or default poster is used.
		if (www.error == null)
		{
			Texture2D texture0 = new Texture2D(512, 256, TextureFormat.ETC_RGB4, true);
			texture0.LoadImage(www.bytes);
			texture0.wrapMode = TextureWrapMode.Clamp;
			texture0.filterMode = FilterMode.Bilinear;
			texture0.anisoLevel = 9;
			texture0.Compress(true);
			mIconFrame.mainTexture = texture0;
		}
	}
}
