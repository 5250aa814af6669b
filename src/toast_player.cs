/*
 * Shows a player toast chosen at Start from VelbebexData._ErroEvent, placing the localized text on
 * the error label or the normal label.
 */
using UnityEngine;
using System.Collections;

public class toast_player : MonoBehaviour {

	public UILabel ErroLabel,NormaLabel;

	// Use this for initialization
	void Start () {
		if (VelbebexData._ErroEvent
		    == VelbebexData.erroEvent.Try_Recontent) {
			setToastContent (false, Localization.Get ("Video_Try_Recontent"));
		} else if (VelbebexData._ErroEvent
		           == VelbebexData.erroEvent.format_not_supported) {
			setToastContent (true, Localization.Get ("Video_format_not_supported"));
		} else if (VelbebexData._ErroEvent
		           == VelbebexData.erroEvent.Player_Not_Support_Resolutions) {
			setToastContent (true, Localization.Get ("Player_Not_Support_Resolutions"));
		}
	}

	/// <summary>
	/// Both labels are cleared first so only one shows text. Every message except the reconnect one
	/// starts a coroutine that destroys the toast after 4 seconds; the reconnect toast stays.
	/// </summary>
	public void setToastContent(bool isErro,string content){
		ErroLabel.text = string.Empty;
		NormaLabel.text = string.Empty;
		if (content != Localization.Get ("Video_Try_Recontent")) {
			StartCoroutine ("StartTime");
		}
		if (isErro) {
			ErroLabel.text = content;
		} else {
			NormaLabel.text = content;
		}
	}

	IEnumerator StartTime(){
		yield return new WaitForSeconds(4f);
		Destroy(this.gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
