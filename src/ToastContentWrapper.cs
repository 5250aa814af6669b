/*
 * A component with empty Start and Update that adds no behaviour.
 */
using UnityEngine;

public class ToastContentWrapper : MonoBehaviour {

	void Start () {
	}

	void Update () {	
	}

	
}
