/*
 * Holds an Episode for a clickable list entry and, on the lark2 headset only, swaps the gaze dot
 * for the pointer object while the entry is hovered.
 */
using UnityEngine;

public class DetailsPlayItem : MonoBehaviour {
	public Episode Model { get; set;}
	// Use this for initialization
	void Start () {
		UIEventListener.Get(gameObject).onHover = OnHover;
	}
	
	void OnHover(GameObject obj, bool state) {
		// Hover start hides the dot sprite and shows the pointer; hover end reverses both.
		if (state) {
			if (VelbebexData.HMD == BaseAPI.hmdType.lark2) {
				SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = false;
				SDKNative.instance.point.SetActive(true);
			}
		} else {
			if (VelbebexData.HMD == BaseAPI.hmdType.lark2) {
				SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = true;
				SDKNative.instance.point.SetActive(false);
			}
		}
	}
}
