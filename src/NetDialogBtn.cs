/*
 * Forwards clicks and hover changes on the attached object to its NetDialogManager.
 */
using UnityEngine;

public class NetDialogBtn : MonoBehaviour {

    public NetDialogManager netDialogManager;

    // Use this for initialization
    void Start () {
        // Uses += so handlers others have added to the same listener stay attached.
        UIEventListener.Get(this.gameObject).onClick += onClick;
        UIEventListener.Get(this.gameObject).onHover += onHover;
    }
	
	// Update is called once per frame
	void Update () {
    }

    private void onHover(GameObject obj, bool isHover) {
        netDialogManager.BtnOnHover(isHover);
    }

    private void onClick(GameObject obj) {
        netDialogManager.BtnOnClick();
    }
}
