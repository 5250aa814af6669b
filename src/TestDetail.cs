/*
 * On click, switches to the up-detail video screen and then tells the Details360 on the "Details"
 * object to show its content.
 */
using UnityEngine;

public class TestDetail : MonoBehaviour {
	GameObject details ;
	void Start () {
		UIEventListener.Get(this.gameObject).onClick = onClick;
		details = GameObject.Find ("Details");
	}

	void Update () {
	}

	void onClick(GameObject obj){
		ScreenManager.Instance.GoToScreen (ScreenManager.Instance.VideoUpDetailScreen);
		details.GetComponent<Details360> ().ShowDetails360 ();
	}
}
