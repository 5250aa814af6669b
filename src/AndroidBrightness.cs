/*
 * Steps, sets and reads screen brightness through Android calls, caching the level in
 * Data.brightness.Level so that GetBrightness asks Android only while that cache is negative.
 */
using UnityEngine;

public class AndroidBrightness
{
    /// <summary>
    /// Cycles the cached level through 0 to 3 and sends it as 1 to 4: a level of 3 becomes 4, wraps
    /// to 0, and BrightnessSwitch(1) is called.
    /// </summary>
    public void Switch()
    {
        Data.brightness.Level++;
        Data.brightness.Level = Data.brightness.Level % 4;
        BrightnessSwitch(Data.brightness.Level+1);
	}

	public void BrightnessSwitch(int level)
	{
		PicoUnityActivity.CallObjectMethod("BrightnessSwitch",level);
		Debug.Log("BrightnessSwitch"+level);
	}
	
    public void SetBrightness(int brightness)
	{
      Debug.Log("current brightness is "+brightness);
      PicoUnityActivity.CallObjectMethod("setBrightness",brightness);
			
		  // The raw value is cached, so later GetBrightness calls return it without asking
		  // Android.
		  Data.brightness.Level=brightness;
	}

	public int GetBrightness()
	{
		int brightness = 0;
		if (Data.brightness.Level < 0) {
			PicoUnityActivity.CallObjectMethod<int>(ref brightness, "getBrightness");
			Debug.Log("Get Brightness from android:"+brightness);
			Data.brightness.Level = brightness;
		} else {
			brightness = Data.brightness.Level;
		}
		return brightness;
	}
	

	public int  getBrightnessLevel()
	{
		return 0;
		
	}
}
