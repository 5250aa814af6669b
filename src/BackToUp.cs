/*
 * Routes every click on this object to ScreenManager.Instance.OnBack.
 */
using UnityEngine;

public class BackToUp : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Assigning with = replaces any click handler already set on this listener.
        UIEventListener.Get(this.gameObject).onClick = onClick;
    }

    private void onClick(GameObject obj) {
        ScreenManager.Instance.OnBack();
    }
}
