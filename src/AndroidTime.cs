/*
 * Copies the Android date-time string into the shared Data.time field.
 */
using UnityEngine;

public class AndroidTime
{
	public void UpdateTime(){
		string time="00:00";
		PicoUnityActivity.CallObjectMethod<string>(ref time,"getDateTime");
		Data.time=time;
	}

}
