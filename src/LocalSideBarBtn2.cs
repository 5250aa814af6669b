/*
 * Same hover relay as LocalSideBarBtn1, but a click passes the poster's video ID, play URL and
 * title to Constant.play360LocalVideo instead.
 */
using DG.Tweening;
using UnityEngine;

public class LocalSideBarBtn2 : MonoBehaviour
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
			mPosterControl.sideBarBtn2Hover = true;
		}
		else
		{
			mPosterControl.sideBarBtn2Hover = false;
		}
	}
	
	void onClick(GameObject obj)
	{		
		// The model is read at click time; if the poster has no VideoModel, the log line below
		// throws before anything plays.
		MVideoModel curModel = mPosterControl.VideoModel;
		
		Debug.Log ("PosterBtnPlay-> mid= " + curModel.VideoModelID + " url= " + curModel.VideoModelPlayUrl);
		Debug.Log("PosterBtnPlay-> name= " + curModel.VideoModelTitle);
				
		Constant.play360LocalVideo(curModel.VideoModelID.ToString(),curModel.VideoModelPlayUrl,
						 curModel.VideoModelTitle,null,null);	
	}
}
