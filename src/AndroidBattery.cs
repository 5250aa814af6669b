/*
 * Fetches a "state#level" string from the Android side and stores both parts in Data.battery,
 * leaving it unchanged when the reply is null or has no '#'.
 */
using UnityEngine;

public class AndroidBattery
{

	public void UpdateBatteryStatus(){
		string battery=null;
		PicoUnityActivity.CallObjectMethod<string>(ref battery,"getBatteryInfo");
		int batterystate = 0;
		int value = 0;
		if (battery != null&&battery.Contains("#")) {
			// For a reply of "2#85", Status becomes (BatteryStatus)2 and Level becomes 85.
			batterystate=int.Parse(battery.Split('#')[0]);
			value=int.Parse(battery.Split('#')[1]);
			Data.battery.Status=(BatteryStatus)batterystate;
			Data.battery.Level=value;
		}
	}

}
