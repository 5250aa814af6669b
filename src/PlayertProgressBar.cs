/*
 * Drives a progress bar whose full width is ProgressBar_max pixels. RefreshProgressBar records the
 * total time and sets the labels and the played bar. The buffered bar, seek-time text and seeking
 * convert through that total and do nothing until it is positive; it starts at -1.
 */
using UnityEngine;

public class PlayertProgressBar : MonoBehaviour
{
	public float totalTime_float=-1;
	public NewController _NewController;
	public UILabel totalTime;
	public UILabel currnetTime;
	public UISprite huancunBar;
	public UISprite curTimeBar;
	public float ProgressBar_max=560;

	void Awake () {
		if(_NewController == null){
			_NewController = transform.Find("newUI").GetComponent<NewController>();
		}
	}

	void Start () {}
	
	void Update () {}
	
	/**清空进度条和已缓存的进度
	*/
	public void InitProgressBar(){
		totalTime.text=string.Empty;
		currnetTime.text=string.Empty;
		huancunBar.width = 0;
		curTimeBar.width=0;
	}
	
	/**刷新已缓存的进度
	*/
	public void RefreshHuanChunProgressBar(float HuanCunTime){
		if(totalTime_float >0){
			// HuanCunTime is treated as a percentage: 50 with the default 560 gives a width of
			// 280.
			huancunBar.width=(int)(HuanCunTime/100*ProgressBar_max);
		}	
	}
	
	/**刷新播放进度
	*/
	public void RefreshProgressBar(float _totalTime,float _nowTime){
		// The bars are switched on the first time a positive position arrives.
		if(_nowTime>0 && !curTimeBar.gameObject.activeSelf){
			curTimeBar.gameObject.SetActive(true);
			huancunBar.gameObject.SetActive(true);
		}
		totalTime_float=_totalTime;
		currnetTime.text=CommonTools.transferTimeToTimeText((int)_nowTime);
		totalTime.text=CommonTools.transferTimeToTimeText((int)_totalTime);
		curTimeBar.width=(int)(_nowTime/_totalTime*ProgressBar_max);
	}
	/**
	* 计算时间
	*/
	public string computeSeekTime(float _totalTimeScale){
		if(totalTime_float >0){
			// Converts a bar position back to time: 280 of 560 with a total of 120 gives 60.
			return  CommonTools.transferTimeToTimeText((int)(totalTime_float/ProgressBar_max*_totalTimeScale));
		}
		return string.Empty;
	}
	
	public void SeekTime(float _totalTimeScale){
		VelbebexDebug.LogError("video player is OnNextEpisode!2");

		if(totalTime_float >0){
			VelbebexDebug.LogError("video player is OnNextEpisode!1");

			_NewController.videoPlayer.setTime((int)(_totalTimeScale/ProgressBar_max*totalTime_float));
		}	
	}
}
