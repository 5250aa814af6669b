using UnityEngine;

/// <summary>
/// Plain screen with no behaviour of its own.
/// </summary>
public class Title_Screen : BScreen {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
