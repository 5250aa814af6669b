/*
 * Relays this side bar button's hover state to LocalPosterCtl, keeping the poster highlighted, and
 * on click plays the poster's current video through Constant.playNormalLocalVideo.
 */
using DG.Tweening;
using UnityEngine;

public class LocalSideBarBtn1 : MonoBehaviour
{
	public LocalPosterCtl mPosterControl;
	
	void Start ()
	{
		UIEventListener.Get(gameObject).onClick += onClick;
		UIEventListener.Get(gameObject).onHover += onHover;
	}

	void Update ()
	{

	}
	
	void onHover(GameObject obj, bool isHover)
	{
		if (isHover)
		{
			mPosterControl.sideBarBtn1Hover = true;
		}
		else
		{
			mPosterControl.sideBarBtn1Hover = false;
		}
	}
	
	void onClick(GameObject obj)
	{		
		MVideoModel curModel = mPosterControl.VideoModel;
		
		Debug.Log ("PosterBtnPlay-> mid= " + curModel.VideoModelID + " url= " + curModel.VideoModelPlayUrl);
		Debug.Log("PosterBtnPlay-> name= " + curModel.VideoModelTitle);
				
		// Same call as LocalPosterBtnPlay's click; LocalSideBarBtn2 differs only by calling
		// play360LocalVideo.
		Constant.playNormalLocalVideo(curModel.VideoModelID.ToString(),curModel.VideoModelPlayUrl,
						 curModel.VideoModelTitle,null,null);	
	}
}
