/*
 * Shows a compact status bar with the clock, battery and Wi-Fi. Start reads the device state once
 * and starts a coroutine that refreshes the clock every half second. After that, MsgManager
 * messages update the battery and Wi-Fi icons through HandleMessage.
 */
using UnityEngine;
using System.Collections;

public class systmStatus : MonoBehaviour,IMsgHandle {
	public UISprite Battery;
	public UISprite Wifi;
	public UILabel SystemTime;
	private bool time12;
	void Start ()
	{
		SingleTon<MsgManager>.Instance.RegistMsg (MsgID.BatteryStatusUpdate,this);
		SingleTon<MsgManager>.Instance.RegistMsg (MsgID.MobileNetworkChangeWifi,this);
		SingleTon<MsgManager>.Instance.RegistMsg (MsgID.WifiNetworkClose,this);
		SingleTon<MsgManager>.Instance.RegistMsg (MsgID.WifiChangeMobileNetwork,this);
		// 12-hour mode is read only here, so a later change of the device setting is not picked
		// up.
		time12 = SDKNative.DeviceAPI.Is12HourFormat ();
		if (time12) {
			UpdateSystemTime (string.Format ("{0:hh:mm tt}", System.DateTime.Now));	
		} else {
			UpdateSystemTime (string.Format ("{0:HH:mm}", System.DateTime.Now));	
			
		}
		// initBatteryStyle fills the shared VelbebexData battery fields that UpdateBatteryStyle
		// then draws.
		initBatteryStyle ();   
		UpdateBatteryStyle ();
		UpdateWifiState ();
		// Started by name, so StopCoroutine("UpdateTime") can stop it; otherwise it loops until
		// the GameObject is deactivated or destroyed.
		StartCoroutine ("UpdateTime");     
	}

	private IEnumerator UpdateTime()
	{
		while (true) {
			// Because of the half-second wait, the label can lag the real minute by up to half a
			// second.
			yield return new WaitForSeconds (0.5f);
			if (time12) {
				UpdateSystemTime (string.Format ("{0:hh:mm tt}", System.DateTime.Now));	
			} else {
				UpdateSystemTime (string.Format ("{0:HH:mm}", System.DateTime.Now));	

			}

		}
	}

	private void UpdateWifiState()
	{
		int net = SDKNative.DeviceAPI.GetNetworkType();
		if (net == 2) {
			Wifi.spriteName = "wi-fi_3";	
		} else {
			Wifi.spriteName = "wi-fi_close";	
		}
	}

	private void initBatteryStyle()
	{
		int batteryState= SDKNative.DeviceAPI.GetBatteryState();
		float batteryLevel= SDKNative.DeviceAPI.GetBatteryLevel();
		VelbebexData.currentBatteryStatus = (BaseNativeInterfaces.BatteryStatus)batteryState;
		VelbebexData.currentBatteryLevel = (int)(batteryLevel*100);
	}

	/// <summary>
	/// Picks one of five sprites in 20% steps: level 35 gives 0.35, below 0.4, so electric_2. A
	/// level of 100 gives exactly 1, matches no branch and keeps the previous sprite.
	/// </summary>
	private void UpdateBatteryStyle()
	{
		switch (VelbebexData.currentBatteryStatus)
		{
			case BaseNativeInterfaces.BatteryStatus.BATTERY_STATUS_CHARGING:
				Battery.spriteName = "electric_charging";
				break;
			case BaseNativeInterfaces.BatteryStatus.BATTERY_STATUS_NOT_CHARGING:
				float a = VelbebexData.currentBatteryLevel / 100f;
				VelbebexDebug.Log("batterylevel" + VelbebexData.currentBatteryLevel);
				if (a < 0.2f)
				{
					Battery.spriteName = "electric_1";
				}
				else if (a < 0.4f)
				{
					Battery.spriteName = "electric_2";
				}
				else if (a < 0.6f)
				{
					Battery.spriteName = "electric_3";
				}
				else if (a < 0.8f)
				{
					Battery.spriteName = "electric_4";
				}
				else if (a < 1)
				{
					Battery.spriteName = "electric_5";
				}
				break;
			default:
				break;
		}
	}


	private void UpdateSystemTime(string strTime)
	{
		if (SystemTime != null) {
			SystemTime.text = strTime;
		}
	}

	void Update () {
	
	}

	public void HandleMessage (MsgID id, Bundle bundle)
	{
		// Unity's overloaded equality makes a destroyed component compare equal to null. This
		// class never removes its registrations, so the check keeps a late message from touching
		// destroyed sprites.
		if (this == null) {
			return;
		}
		switch (id) {
		case MsgID.BatteryStatusUpdate:
			UpdateBatteryStyle ();
			break;
		case MsgID.MobileNetworkChangeWifi:
			Wifi.spriteName = "wi-fi_3";
			break;
		case MsgID.WifiChangeMobileNetwork:
			Wifi.spriteName = "wi-fi_close";
			break;
		case MsgID.WifiNetworkClose:
			Wifi.spriteName = "wi-fi_close";
			break;

		}
	}


}
