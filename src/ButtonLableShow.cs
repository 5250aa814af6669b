using UnityEngine;

/// <summary>
/// Shows the assigned label only while the pointer is over this object.
/// </summary>
public class ButtonLableShow : MonoBehaviour {

	public GameObject lable;

	// Use this for initialization
	void Start () {
		UIEventListener.Get(gameObject).onHover += OnHoverShowLable;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OnHoverShowLable(GameObject obj, bool isOver){
		if (isOver) {
			lable.SetActive(true);
		} else {
			lable.SetActive(false);
		}
	}


}
