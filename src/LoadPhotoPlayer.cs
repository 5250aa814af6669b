/*
 * Opens one of two photo player scenes, either from the 2D and 360 buttons wired up in Init or
 * from the A and S keys polled each frame. Both paths end in LoadSence.
 */
using UnityEngine;

public class LoadPhotoPlayer : MonoBehaviour {

	string scene2DName = "picplayer";
	string scene360Name = "pic360player";
		
	void Start () {
		Init ();
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.A)) {
			LoadSence (scene2DName);
		}
		if(Input.GetKeyDown (KeyCode.S)){
			LoadSence(scene360Name);
		}
	}

	public void Init(){
		GameObject gameObject2DPlayer = GameObject.Find("MainImagePanel/2DButton"); 
		GameObject gameObject360Player = GameObject.Find("MainImagePanel/360Button"); 
		UIEventListener.Get(gameObject2DPlayer).onClick += Load2DPlayer;  
		UIEventListener.Get(gameObject360Player).onClick += Load360Player;  
			
	}


	void Load2DPlayer(GameObject obj)
	{
		LoadSence (scene2DName);

	}

	void Load360Player(GameObject obj)
	{
		LoadSence (scene360Name);

	}

	/// <summary>
	/// Does not load a Unity scene itself. It passes the name through CallObjectMethod as the
	/// argument of startActivityForUnity, then logs it.
	/// </summary>
	void LoadSence(string sceneName)
	{
		PicoUnityActivity.CallObjectMethod ("startActivityForUnity", sceneName);
		Debug.Log (sceneName);
	}



}
