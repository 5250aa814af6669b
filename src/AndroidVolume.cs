/*
 * Sets and reads the system volume through Android calls, with no cached copy in Data, so every
 * GetVolume call asks Android.
 */
using UnityEngine;

public class AndroidVolume
{
	public void SetVolume(int volume)
	{
		Debug.Log("current Volume is "+volume);
		PicoUnityActivity.CallObjectMethod("setVolume",volume);
		
	}
	
	public int GetVolume()
	{
		int volume = 0;
        PicoUnityActivity.CallObjectMethod<int>(ref volume,"getVolume");

        Debug.Log("get current Volume is " + volume);
        return volume;
	}

}
