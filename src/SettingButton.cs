/*
 * Shows the label object while the pointer is over this button and hides it when the pointer
 * leaves.
 */
using UnityEngine;

public class SettingButton : MonoBehaviour
{
    public GameObject label;
	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(gameObject).onHover = (GameObject gameObject, bool ishover) => {
            label.SetActive(ishover);
        };
	}
	
}
