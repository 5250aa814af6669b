/*
 * Shows the highlight while the pointer hovers over or presses this button, and hides it on
 * leaving or on release, even if the pointer is still over it.
 */
using UnityEngine;

public class MovieMenuListButton : MonoBehaviour {

	public GameObject highlight;
	
	void Start () {
		UIEventListener.Get(gameObject).onHover = onHover;
        UIEventListener.Get(gameObject).onPress = onPress;
	}
	
	private void onHover(GameObject obj, bool isHover) {
		if(isHover) {
			
			highlight.SetActive(true);

			
		} else {
			highlight.SetActive(false);

		}
	}
	
	private void onPress(GameObject gameObject, bool isPressed) {
		if(isPressed) {
			highlight.SetActive(true);
		} else 
			highlight.SetActive(false);
	}
	
	private void onClick(GameObject obj) {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
