/*
 * Turns Wi-Fi on or off through Android calls and copies its connection status and signal level
 * into Data.wifi.
 */
using UnityEngine;

public class AndroidWifi
{

	public void Switch()
	{
		// Only a cached STATUS_CONNECTED leads to ColseWifi. Every other status calls OpenWifi,
		// and UpdateWifiStatus refreshes that cache.
		if (Data.wifi.Status == WifiConnectionStatus.STATUS_CONNECTED) {
			ColseWifi();
		} else {
			OpenWifi();
		}

    }
	
	public void OpenWifi()
	{		
		PicoUnityActivity.CallObjectMethod("OpenWifi");	
		Debug.Log("OpenWifi");
	}

	public void ColseWifi()
	{
		PicoUnityActivity.CallObjectMethod("CloseWifi");
		Debug.Log("CloseWifi");
	}

	public void UpdateWifiStatus()
	{
		int ret = 0;
		PicoUnityActivity.CallObjectMethod<int>(ref ret, "getWifiStatus");
		Data.wifi.Status = (WifiConnectionStatus)ret;
	}

	public void UpdateWifiLevel()
	{
		int ret = 0;
		PicoUnityActivity.CallObjectMethod<int>(ref ret, "getWifiLevel");
		Data.wifi.Level = ret;
	}

}
