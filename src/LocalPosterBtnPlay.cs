/*
 * Relays hover on a poster's play button to its LocalPosterCtl and, on click, passes the poster's
 * current video ID, play URL and title to Constant.playNormalLocalVideo.
 */
using DG.Tweening;
using UnityEngine;

public class LocalPosterBtnPlay : MonoBehaviour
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
		if (isHover) {
			// While this flag is true, LocalPosterCtl.Update does not call ReturnToList, so the
			// poster stays enlarged while the pointer is on the button.
			mPosterControl.poetrPlayBtnHover = true;
		} else {
			mPosterControl.poetrPlayBtnHover = false;
		}	
	}
	
	void onClick(GameObject obj)
	{		
		MVideoModel curModel = mPosterControl.VideoModel;
		
		Debug.Log ("PosterBtnPlay-> mid= " + curModel.VideoModelID + " url= " + curModel.VideoModelPlayUrl);
		Debug.Log("PosterBtnPlay-> name= " + curModel.VideoModelTitle);
				
		Constant.playNormalLocalVideo(curModel.VideoModelID.ToString(),curModel.VideoModelPlayUrl,
						 curModel.VideoModelTitle,null,null);	
	}
}
