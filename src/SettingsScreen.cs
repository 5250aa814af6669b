using UnityEngine;

public class SettingsScreen : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Any cancel press goes back to the Android side; no screen id is checked here.
		if (VelbebexInput.GetKeyDown(PicoKeyCode.CANCEL))
		{
			PicoUnityActivity.CallObjectMethod("backToLastAction");
		}
	}
}
