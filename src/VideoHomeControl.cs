using UnityEngine;

public class VideoHomeControl : MonoBehaviour {
	private static GameObject videoControl;
	// Use this for initialization
	void Start () {
		videoControl = GameObject.Find("videoMainHome/movies_ui(20150703)");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Both methods work only after Start has run; before that the static field is null.
	/// </summary>
	public static void Show(){	
		videoControl.SetActive (true);
	}
	public static void FadeOut(){
		videoControl.SetActive (false);
	}
}
