/*
 * Starts the app on its first Update: it initialises shared data, picks a start scene type from an
 * action code, then loads the Home scene asynchronously. On iOS the action comes from iosAction
 * and on other non-Android platforms it is "0". On Android it only registers this object's name
 * with SDKNative and picks no action here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Main : MonoBehaviour
{
	public const int ACTION_LAUNCHER = 0;
	public const int ACTION_VEDIO_PLAYER = 1;
	public const int ACTION_VEDIO_360PLAYER = 3;
	public const int ACTION_VEDIO_3603DPLAYER = 2;
	public const int ACTION_GAMES = 4;
	public const int ACTION_SETTINGS = 5;

	public const int ACTION_DEFAULT = -1;
	public static string iosAction = "4";
		
	void Update ()
	{
        if (isfirst)
		{
            VelbebexData.initData ();
			isfirst = false;
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Native_GetAction(iosAction);
			}
            else if(Application.platform == RuntimePlatform.Android)
            {
                SDKNative.DeviceAPI.SetInputManagerObject(gameObject.name);
				CommonTools.FormatFileSize(1062626781);
            }
            else
            {
                Native_GetAction("0");
            }
        }
	}
	
	public void Native_GetAction(string action)
	{
		Debug.Log("[dawn player] Native_GetAction");
		
		// Strings map to integer codes: "0" and "4" both become -1 and give movie, while "3"
		// becomes 3 and selects the 360 player. Any other string leaves _sceneType unchanged, yet
		// Home is still loaded.
		switch(action)
		{
		case "0":
			SceneManager._sceneType = GetSceneName(-1);
			break;
		case "1":
			SceneManager._sceneType = GetSceneName(1);
			break;
		case "2":
			SceneManager._sceneType = GetSceneName(2);
			break;
		case "3":
			SceneManager._sceneType = GetSceneName(3);
			break;
		case "4":
			SceneManager._sceneType = GetSceneName(-1);
			break;
		}
		
		StartCoroutine("StartLoading", "Home");
	}
	
	/// <summary>
	/// The three player codes set PlayerMain's type and return player; every other code returns
	/// movie.
	/// </summary>
	private SceneManager.SceneTypePrefabs GetSceneName(int action)
	{
		SceneManager.SceneTypePrefabs sceneType = SceneManager.SceneTypePrefabs.main;
		switch(action)
		{
		case ACTION_DEFAULT:
			sceneType = SceneManager.SceneTypePrefabs.movie;
			break;
		case ACTION_VEDIO_PLAYER:
			sceneType = SceneManager.SceneTypePrefabs.player;
			PlayerMain.SetPlayerType(PlayerType.Player3D);
			break;
		case ACTION_VEDIO_360PLAYER:
			sceneType = SceneManager.SceneTypePrefabs.player;
			PlayerMain.SetPlayerType(PlayerType.Player360);
			break;
		case ACTION_VEDIO_3603DPLAYER:
			sceneType = SceneManager.SceneTypePrefabs.player;
			PlayerMain.SetPlayerType(PlayerType.Player3603D);
			break;
		case ACTION_GAMES:
			sceneType = SceneManager.SceneTypePrefabs.movie;
			break;
		case ACTION_SETTINGS:
			sceneType = SceneManager.SceneTypePrefabs.movie;
			break;
		default:
			sceneType = SceneManager.SceneTypePrefabs.movie;
			break;
		}
		VelbebexDebug.Log ("Action is:" + action + ",levelName is:" + sceneType);
		return sceneType;
	}

	private bool isfirst = true;
	private AsyncOperation op;
	private int loadtoProgress;
	private int displayProgress = 0;
	IEnumerator StartLoading (string sceneName)
	{
		// Activation is held back until progress reaches 0.9, where Unity has finished loading and
		// waits for allowSceneActivation.
		op = Application.LoadLevelAsync(sceneName);
		op.allowSceneActivation = false;
		while(op.progress < 0.9f) {
			yield return new WaitForEndOfFrame();
		}
		// This loop never yields, so it ends within the same frame after two passes, at 60 and
		// then 120.
		while(displayProgress < 101)
		{
			
			displayProgress += 60;
		}
		op.allowSceneActivation = true;
		VelbebexDebug.Log ("load home");
	}
	
	void OnDestroy()
	{
		// Clears the registration made on Android in Update.
		SDKNative.DeviceAPI.SetInputManagerObject (null);
	}

	static Dictionary<string,int> gg;
}
