/*
 * Shows an ON/OFF slide switch tied to the shared Data.isReceiveInfo flag. Start places the icon
 * and label on the saved side without animation. Each click reads the flag again, slides both
 * parts across, passes the new value to "setReceiveInfo" through PicoUnityActivity, then writes it
 * back to Data.
 */
using UnityEngine;

public class MessageSwitch : MonoBehaviour {

	private bool isReceiveInfo = false;
	public GameObject switchOBJ;
	public GameObject switchIcon;
	public GameObject switchLable;
	public UILabel lable;
	bool result;

	/// <summary>
	/// Local positions inside the switch: off puts the icon at x 65 and the text at x -28, on
	/// mirrors them to x -57 and x 32.
	/// </summary>
	Vector3 vector_icon_off=new Vector3(65,0,0);
	Vector3 vector_lable_off=new Vector3(-28,-2,0);
	Vector3 vector_icon_on=new Vector3(-57,0,0);
	Vector3 vector_lable_on=new Vector3(32,-2,0);

	// Use this for initialization
	void Start () {
		isReceiveInfo = Data.isReceiveInfo;

		if (isReceiveInfo) {
			switchIcon.transform.localPosition=vector_icon_on;
			switchLable.transform.localPosition=vector_lable_on;
			lable.text="ON";
		}else{
			switchIcon.transform.localPosition=vector_icon_off;
			switchLable.transform.localPosition=vector_lable_off;
			lable.text="OFF";
		}

		UIEventListener.Get(switchOBJ).onClick=MessageSwitchClick;

	}

	//message开关
	private void MessageSwitchClick(GameObject obj){

		// The toggle follows the shared Data flag rather than the value cached at Start.
		isReceiveInfo=Data.isReceiveInfo;
		if (isReceiveInfo) {
			TweenPosition.Begin(switchIcon, 0.2f, vector_icon_off);
			TweenPosition.Begin(switchLable, 0.2f, vector_lable_off);
			lable.text="OFF";

			PicoUnityActivity.CallObjectMethod<bool>(ref result, "setReceiveInfo", false);

			Data.isReceiveInfo=false;
		}else{
			TweenPosition.Begin(switchIcon, 0.2f, vector_icon_on);
			TweenPosition.Begin(switchLable, 0.2f, vector_lable_on);
			lable.text="ON";
			
			PicoUnityActivity.CallObjectMethod<bool>(ref result, "setReceiveInfo", true);

			Data.isReceiveInfo=true;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
