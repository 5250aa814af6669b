/*
 * Maps three buttons to player index 1, 2 or 3, starts the current media through
 * SDKNative.DeviceAPI with that index, and destroys itself after a choice or on close.
 */
using UnityEngine;


public class SelectVideoPlayer : MonoBehaviour
{
	public GameObject btn_3dPlayer;
	public GameObject btn_360Player;
	public GameObject btn_3d360Player;
	public GameObject btn_Close;

	void Start()
	{
		UIEventListener.Get(btn_3dPlayer).onClick = onPlayerSelect;
		UIEventListener.Get(btn_360Player).onClick = onPlayerSelect;
		UIEventListener.Get(btn_3d360Player).onClick = onPlayerSelect;
		UIEventListener.Get(btn_Close).onClick = OnClose;
	}

	private void OnClose(GameObject obj)
	{
		DestroyImmediate(gameObject);
	}

	private void onPlayerSelect(GameObject obj)
	{
		int index = 0;
		if(obj == btn_3dPlayer)
		{
			index = 1;
		}
		else if(obj == btn_360Player)
		{
			index = 2;
		}
		else if(obj == btn_3d360Player)
		{
			index = 3;
		}
		// A SubVideoType of "fly" uses playSeagullVideo, which also takes the media name. Any
		// other value uses PlayLocalVideo.
		if (SingletonForInstance<MovieData>.Instance.SubVideoType != "fly")
		{//其它电影
			SDKNative.DeviceAPI.PlayLocalVideo(PlayerMediaInfo.URL, index);
		}
		else
		{
			SDKNative.DeviceAPI.playSeagullVideo(PlayerMediaInfo.MediaName,PlayerMediaInfo.URL,index);
		}
		DestroyImmediate(gameObject);
	}
}
