/*
 * Profile button that shows the settings label while hovered and, when clicked, asks the Android
 * side to open settings by method name.
 */
using UnityEngine;

public class ProfileButton : MonoBehaviour {

	public GameObject settingsLable;
	
	void Start () {
		UIEventListener.Get(gameObject).onClick = onClick;
		UIEventListener.Get(gameObject).onHover += onHoverSettings;
	}
	
	void onHoverSettings(GameObject obj, bool isOver){

		if(isOver)
		{
			settingsLable.SetActive(true);
		}
		else
		{
			settingsLable.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void onClick(GameObject obj){
		PicoUnityActivity.CallObjectMethod("startSettings");
    }
}
