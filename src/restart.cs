/*
 * A restart and back dialog. Start localises both labels, wires hover handlers that turn on the
 * crosshair, and wires click handlers that raise the static OnRestart or OnPlayerBack event and
 * then destroy the dialog.
 */
using UnityEngine;
using System;

public class restart : MonoBehaviour {
	
	public GameObject restart_click;
	public GameObject Back_click;
	public UILabel restart_Label;
	public UILabel back_Label;

	
	public static event Action OnRestart = () => { };
	public static event Action OnPlayerBack = () => { };
	

	void Start()
	{
		restart_Label.text = Localization.Get ("Player_Restart");
		back_Label.text = Localization.Get ("Player_Back");
		UIEventListener.Get (restart_click).onHover = delegate(GameObject go, bool ishover) {

			if (ishover) {
				
				VelbebexInput.SetCrosshairActive(true);
				SDKNative.instance.setHamingBirdShow(true);
			}
		};
		UIEventListener.Get(restart_click).onClick = OnClickok_key;
		UIEventListener.Get (Back_click).onHover = delegate(GameObject go, bool ishover) {
			
			if (ishover) {
				VelbebexInput.SetCrosshairActive(true);
				SDKNative.instance.setHamingBirdShow(true);
			}
		};
		UIEventListener.Get (Back_click).onClick = OnClickback_key;
	}
	
	
	
	public void OnClickok_key(GameObject go)
	{
		// Unlike in reLoadPlayer, the events are not reset here, so handlers stay attached for
		// later dialogs unless their owners remove them.
		OnRestart ();
		UnityEngine.Object.DestroyImmediate(this.gameObject);
	}

	
	
	public void OnClickback_key(GameObject go)
	{
		OnPlayerBack();
		UnityEngine.Object.DestroyImmediate(this.gameObject);
	}
}
