/*
 * Movie poster in the chooser ribbon, animated with DOTween. Start caches its rest position and
 * rotation and wires click and hover; hovering slides the poster forward and shows its title. A
 * click routes UI events to the detail screen, flies the poster to the details spot, registers it
 * as the detail panel's current poster and asks Detail to load the movie; ShowMovieInfo fades the
 * info panel in when the flight ends. ReturnToList flies the poster back and re-enables hover, and
 * RefreshPoster half-flips it while swapping its icon texture.
 */
using System;
using DG.Tweening;
using UnityEngine;
using DG.Tweening.Plugins.Options;

public class Poster : MonoBehaviour {
    Renderer renderer;
	MovieData _currentMovieData;
	
	public MovieData MovieData{
		get{return _currentMovieData;}
    }
	
	float HIGHLIGHT_Z = -0.3f;
	float HIGHLIGHT_DURATION = 0.5f;
	float DETAILS_PANEL_MOVE_DURATION = 1.0f;
	float HALF_FLIP_DURATION = 0.3f;
	float HIDE_DURATION = 0.5f;
	
	Vector3 activePosition;
	Quaternion activeRotation;
	Quaternion flipRotation1;
	Quaternion flipRotation2;
	Vector3 highlightPosition;
	public Vector3 detailsPanelPosition = new Vector3(-0.72f, 0f, 2.72f);
	
	public GameObject movieInfoPanel;

	/// <summary>
	/// True while the poster sits at the details spot; hover moves are ignored then.
	/// </summary>
	bool isInDetailsPanel = false;
	
	// Use this for initialization
	void Start () {
		activePosition = transform.localPosition;
		activeRotation = transform.rotation ;
		flipRotation1 = activeRotation * Quaternion.Euler(0, 180, 0);
		flipRotation2 = activeRotation * Quaternion.Euler(0, 360, 0);
		// Pushed 0.3 units against transform.forward: with forward (0,0,1) and rest (1,0,5), the
		// highlight point is (1,0,4.7).
		highlightPosition = activePosition + HIGHLIGHT_Z* transform.forward;
		
		UIEventListener.Get(gameObject).onClick = onClick;
		UIEventListener.Get(gameObject).onHover = onHover;
	}
	
	// Update is called once per frame
	void Update () {
    }
	
	void onClick(GameObject obj){
        MVideoItem item = obj.GetComponent<MVideoItem>();
        Debug.Log("poster->Onclick-> VideoModelType " + item.mVideoModel.VideoModelType + " --playUrl: " + item.mVideoModel.VideoModelPlayUrl);
        // Local videos open by their play URL as a file path; all other types open from the video
        // model.
        if (item.mVideoModel.VideoModelType.Equals("localVideo"))
        {
            // Movie Detail
            // enable moviedetail panel
            UIManager.Instance.uiCamera.eventReceiverMask = 1 << (int)VelbebexScreen.MovieDetailScreen;
            UIManager.Instance.currentScreenId = VelbebexScreen.MovieDetailScreen;

            string filePath = item.mVideoModel.VideoModelPlayUrl;

            // 处理切换时的显示状态
            ShowPosterText(false);

            ShowLocalMovieDetail(filePath);

			// 切换位置到相应的Panel
			isInDetailsPanel = !isInDetailsPanel;
        }
        else
        {
            // Movie Detail
            // enable moviedetail panel
            UIManager.Instance.uiCamera.eventReceiverMask = 1 << (int)VelbebexScreen.MovieDetailScreen;
            UIManager.Instance.currentScreenId = VelbebexScreen.MovieDetailScreen;

            // 处理切换时的显示状态
            ShowPosterText(false);

            MVideoModel statTagModel = item.mVideoModel;
            if (statTagModel == null)
                Debug.LogError("poster->Onclick-> videoModel is null");
            else
                Debug.Log("poster->Onclick-> is3D " + statTagModel.Is3DVideo + " is360: " + statTagModel.Is360Video + " videoId: " + statTagModel.VideoModelID + " style: " + statTagModel.VideoModelStyle);
			ShowMovieDetail(statTagModel);

			// 切换位置到相应的Panel
			isInDetailsPanel = !isInDetailsPanel;
		}
	}
	
	public void Init(){
		// Must run before SwapPoster, FadeOutDone or the fade helpers, which all use this cached
		// renderer.
		renderer = GetComponent<Renderer>();
	}
	
	void FadeOutDone (){
		renderer.enabled = false;
	}
	
	/// <summary>
	/// With data, shows the poster and sets the label texture; without data, clears the texture and
	/// hides the renderer.
	/// </summary>
	void SwapPoster(){
        if (_currentMovieData != null)
        {
            renderer.enabled = true;
			renderer.material.mainTexture = _currentMovieData.posterTexture;
            renderer.material.SetTexture("_LabelTex", _currentMovieData.highlightTexture);
        }
        else
        {
            renderer.material.mainTexture = null;
			renderer.enabled = false;
        }
	}

	/// <summary>
	/// Flies the poster to detailsPanelPosition, taken as a world point and converted into the
	/// parent's space, while turning it to zero world rotation. Both tweens last 1 s with the same
	/// ease, and completeHandler runs when the move ends.
	/// </summary>
	public void MoveToDetailsPanel(TweenCallback completeHandler) {
		// 移动
		transform.DOLocalMove(transform.parent.InverseTransformPoint(detailsPanelPosition), DETAILS_PANEL_MOVE_DURATION).SetEase(Ease.InOutQuart).OnComplete(completeHandler);

		// 旋转
		transform.DORotate(Vector3.zero, DETAILS_PANEL_MOVE_DURATION).SetEase(Ease.InOutQuart);  
	}

    void ShowMovieDetail(int videoID)
    {
		// Each detail overload does the same three steps: start the flight, make this the detail
		// panel's current poster so cancel can send it back, and ask Detail to load.
		MoveToDetailsPanel(ShowMovieInfo);
		movieInfoPanel.GetComponent<MovieDetailPanel> ().currentPoster = this;
		Detail.Show(videoID); 
    }

	void ShowMovieDetail(int videoID, VideoStateModel statTagModel)
	{
		MoveToDetailsPanel(ShowMovieInfo);
		movieInfoPanel.GetComponent<MovieDetailPanel> ().currentPoster = this;
		Debug.Log ("Poster->ShowMovieDetai: 1111");
		Detail.Show(videoID, statTagModel); 
	}

	void ShowMovieDetail(int videoID, string mediaType, string CategoryID)
	{
		MoveToDetailsPanel(ShowMovieInfo);
		movieInfoPanel.GetComponent<MovieDetailPanel> ().currentPoster = this;
		Debug.Log ("Poster->ShowMovieDetai: 2222");
		Detail.Show(videoID, mediaType, CategoryID); 
	}

	void ShowMovieDetail(MVideoModel videoModel)
	{
		MoveToDetailsPanel(ShowMovieInfo);
		movieInfoPanel.GetComponent<MovieDetailPanel> ().currentPoster = this;
		Debug.Log ("Poster->ShowMovieDetai: 2222");
		Detail.Show(videoModel); 
	}
	
	void ShowLocalMovieDetail(String absolutePath){
		MoveToDetailsPanel(ShowMovieInfo);
		movieInfoPanel.GetComponent<MovieDetailPanel> ().currentPoster = this;
		Debug.Log ("Poster->ShowLocalMovieDetail: " + absolutePath);
		Detail.ShowLocalDetail(absolutePath);
	}
	
	
	
	void ShowMovieInfo(){
        // Fades in only if the mask still routes events to the detail screen alone; if cancel
        // zeroed it during the 1 s flight, the panel stays hidden.
        if(UIManager.Instance.uiCamera.eventReceiverMask == (1 << (int)VelbebexScreen.MovieDetailScreen))
		    TweenAlpha.Begin(movieInfoPanel, HIDE_DURATION, 1.0f);
	}
	
	
	
	/// <summary>
	/// Hover slides the poster to the highlight point and shows the title, and leaving slides it
	/// back and hides the title, each over 0.5 s; both are ignored while at the details spot.
	/// </summary>
	void onHover(GameObject obj, bool isHover){
		if(!isInDetailsPanel) {
			if (isHover){
	            transform.DOLocalMove(highlightPosition, HIGHLIGHT_DURATION).SetEase(Ease.OutQuad);	
				ShowPosterText(true);
			}else{
	            transform.DOLocalMove(activePosition, HIGHLIGHT_DURATION).SetEase(Ease.OutQuad);
				ShowPosterText(false);
			}
		}
	}
	
	public void ReturnToList(TweenCallback completeHandler) {
		// Cleared first, so hover works again as soon as the return starts.
		isInDetailsPanel = false;

        // 移动
        transform.DOLocalMove(activePosition, DETAILS_PANEL_MOVE_DURATION).SetEase(Ease.InOutQuart).OnComplete(completeHandler);

        // 旋转
        transform.DORotate(activeRotation.eulerAngles, DETAILS_PANEL_MOVE_DURATION).SetEase(Ease.InOutQuart);
		ShowPosterText(false);
	}
	
	public void ShowPosterText(bool showEnabled){
		// VideoDes stays inactive either way; only the title and its background follow the flag.
		// Each child must exist under these names.
		if(showEnabled){
			transform.FindChild("VideoName").gameObject.SetActive(true);
			transform.FindChild("VideoDes").gameObject.SetActive(false);
            transform.FindChild("TextBg").gameObject.SetActive(true);
		}else{
			transform.FindChild("VideoName").gameObject.SetActive(false);
			transform.FindChild("VideoDes").gameObject.SetActive(false);
            transform.FindChild("TextBg").gameObject.SetActive(false);
        }		
	}
	
	void FadePoster(float target, bool withTransition, TweenCallback completeHandler = null){
		// Without transition the fade takes 0 s; completeHandler runs when it ends.
		renderer.material.DOFade(target, withTransition ? HIDE_DURATION : 0 ).OnComplete(completeHandler);
	}
	
	void FadeLabel(float target, float duration){
        // Tweens the material's _LabelAlpha shader float, not the color alpha.
        renderer.material.DOFloat(target, "_LabelAlpha", duration).SetEase(Ease.OutQuad);
	}

	
	/// <summary>
	/// Half-flip: turns 90° around Y from the rest rotation in 0.3 s, then ResetPosition turns it
	/// back in another 0.3 s. The icon texture is swapped at once, not at the midpoint.
	/// </summary>
	public void RefreshPoster(Texture2D texture){
		flipRotation1 = activeRotation * Quaternion.Euler(0, -90, 0);
        transform.DORotate(flipRotation1.eulerAngles, HALF_FLIP_DURATION).SetEase(Ease.InOutQuart).OnComplete(ResetPosition);
		
		Material mat = transform.FindChild("VideoIcon").GetComponent<MeshRenderer>().material;
		mat.mainTexture = texture;
	}
	
	void ResetPosition(){
		// Euler(0,0,0) is identity, so this is just the rest rotation.
		flipRotation2 = activeRotation * Quaternion.Euler(0, 0, 0);
        transform.DORotate(flipRotation2.eulerAngles, HALF_FLIP_DURATION).SetEase(Ease.InOutQuart);
	}
}
