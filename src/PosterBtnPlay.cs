/*
 * Handles the play button on an online poster. Hover is relayed to PosterControl. A click checks
 * network status and a mobile-network result from the Java side before playing. Playback enforces
 * VIP for some left-logo codes, picks the URL, records history through the data manager for
 * logged-in users or on the Java side otherwise, then calls Constant.playVideo.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class PosterBtnPlay : MonoBehaviour
{
	public PosterControl mPosterControl;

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
			mPosterControl.poetrPlayBtnHover = true;
		}
		else
		{
			mPosterControl.poetrPlayBtnHover = false;
		}
	}
	
	/// <summary>
	/// Set by showNetTips: 1 shows a mobile-network toast and plays after 1.5 s, 0 shows a toast
	/// and stops, and any other value plays at once.
	/// </summary>
	private int mShowNetTips = -1;
	void onClick(GameObject obj)
	{
		if(ObjectInstanceUtil.GetNetStatus() == -1)
		{
			ToastManager.Instance.Show(- 102);
			return;
		}
		
		PicoUnityActivity.CallObjectMethod<int> (ref mShowNetTips, "showNetTips", new object[] { 1 });
		if (mShowNetTips == 1)
		{
			ToastManager.Instance.Show(Localization.Get("Toast_Use_Mobile_Network"));
			StartCoroutine (waitAndPlay ());
		}
		else if (mShowNetTips == 0)
		{
			ToastManager.Instance.Show(Localization.Get("Toast_Open_Mobile_Network"));
			return;
		}
		else
		{
			play ();
		}		
	}
	
	IEnumerator waitAndPlay ()
	{
		// The delay leaves the mobile-network toast on screen before playback starts.
		yield return new WaitForSeconds (1.5f);
		play ();
	}

	private void play()
	{
		MVideoModel curModel = mPosterControl.VideoModel;
		
		// The MP4 URL is the default, and only "velbebexServer" videos switch to the play URL.
		string videoPlayUrl = curModel.VideoMP4Url;
		
		// Models whose left logo is "2" or "8" play only for VIP users; every other code skips
		// this check.
		if(curModel.VideoLeftLogo.Equals("2") || curModel.VideoLeftLogo.Equals("8"))
		{
			if(!UserData.IsVIP)
			{
				ToastManager.Instance.Show(Localization.Get("Profile_VIP_Toast"));
				return;
			}
		}
		if (curModel.VideoProvider.Equals("velbebexServer"))
		{
			videoPlayUrl = curModel.VideoModelPlayUrl;
		}
		Debug.Log ("PosterBtnPlay-> mid= " + curModel.VideoModelID + " url= " + videoPlayUrl);
		Debug.Log("PosterBtnPlay-> name= " + curModel.VideoModelTitle + " provider= " + curModel.VideoProvider);
		Debug.Log("PosterBtnPlay-> width= " + curModel.VideoWidth + " height= " + curModel.VideoHight);
		Debug.Log("PosterBtnPlay-> is360= " + curModel.Is360Video + " is3D= " + curModel.Is3DVideo);
		
		if(UserData.IsUserLogin) {
			VideoStateModel mStateModel = new VideoStateModel();
			mStateModel.type = "AddHistory";
			string param = StringUtil.StateTagModelToString(mStateModel);
			ObjectInstanceUtil.mDataManager.AddHistory(param, curModel.VideoModelID.ToString());
		} else {
			Debug.Log("PosterBtnPlay -> user not login , addMediumHistory !!!!!!!!!!");
			// The 3D and 360 flags are sent to the Java side as the strings "1" or "0".
			string is3dFlag = "0";
			if(curModel.Is3DVideo)
				is3dFlag = "1";
			else
				is3dFlag = "0";
			
			string is360Flag = "0";
			if(curModel.Is360Video)
				is360Flag = "1";
			else
				is360Flag = "0";			
			
			// Media types "1", "2" and "5" pass "0" as the second argument; any other type passes
			// null.
			if (curModel.VideoMediaType.Equals("1") || curModel.VideoMediaType.Equals("2") || curModel.VideoMediaType.Equals("5")){
				PicoUnityActivity.CallObjectMethod("addMediumHistory",curModel.VideoModelID.ToString(),"0",
					curModel.VideoModelTitle,curModel.VideoProvider,videoPlayUrl,curModel.VideoModelDuration,
					is3dFlag,curModel.VideoModelThumbPath,curModel.VideoLeftLogo,
					curModel.VideoResolutionLogo,curModel.VideoTypeLogo,is360Flag);

			}else{
				PicoUnityActivity.CallObjectMethod("addMediumHistory",curModel.VideoModelID.ToString(),null,
				curModel.VideoModelTitle,curModel.VideoProvider,videoPlayUrl,curModel.VideoModelDuration,
				is3dFlag,curModel.VideoModelThumbPath,curModel.VideoLeftLogo,
				curModel.VideoResolutionLogo,curModel.VideoTypeLogo,is360Flag);
				
			}
		}
		
		
		mPosterControl.poetrPlayBtnHover = false;
		Constant.playVideo(curModel.VideoModelID.ToString(),videoPlayUrl,
						 curModel.VideoModelTitle,curModel.VideoProvider,
						 curModel.VideoWidth,curModel.VideoHight,curModel.Is360Video,curModel.Is3DVideo);
	}
}
