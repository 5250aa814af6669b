/*
 * Turns Bluetooth on or off through named Android calls and copies the reported Bluetooth state
 * into Data.bluetooth.Status.
 */
using UnityEngine;

public class AndroidBluetooth
{
	public void Switch()
	{
		// The decision uses the cached Data.bluetooth.Status, which UpdateBluetoothStatus
		// refreshes; any state other than STATE_ON opens Bluetooth.
		if (Data.bluetooth.Status == BluetoothStatus.STATE_ON) {
			CloseBluetooth();
		}else{
			OpenBluetooth();
		}

    }

	public void OpenBluetooth()
	{
		PicoUnityActivity.CallObjectMethod("OpenBluetooth");
		Debug.Log("OpenBluetooth");
	}
	
	public void CloseBluetooth()
	{
		PicoUnityActivity.CallObjectMethod("CloseBluetooth");
		Debug.Log("CloseBluetooth");
	}
	
	public void UpdateBluetoothStatus()
	{
		int ret = 13;
		PicoUnityActivity.CallObjectMethod<int>(ref ret, "getBluetoothStatus");
		Data.bluetooth.Status = (BluetoothStatus)ret;
	}


}
