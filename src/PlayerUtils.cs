/*
 * Static helpers: one reports whether this is the first cinema visit and always returns false, the
 * other maps the stored scene preference to a FirstTimeEnterCinema.Scene value.
 */
using System;
using System.Text;


public class PlayerUtils
{
	public static bool IsFirstTimeEnterCinema()
	{
		return false;
	}
	
	public static FirstTimeEnterCinema.Scene GetCurrentScene()
	{
		// A missing key yields the "true" default, which equals none of the compared scene
		// strings, so the method logs the warning and returns Normal.
		string scene = UnityEngine.PlayerPrefs.GetString(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_IS_FIRST_TIME_ENTER_CINEMA_VALUE_DEFAULT);
		if(scene != null)
		{
			if(scene.Equals(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_DEFAULT))
			{
				return FirstTimeEnterCinema.Scene.Normal;
			}
			else if(scene.Equals(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_BEACH))
			{
				return FirstTimeEnterCinema.Scene.Beach;
			}
			else if(scene.Equals(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_CINEMA))
			{
				return FirstTimeEnterCinema.Scene.Cinema;
			}
		}
		else
		{
			return FirstTimeEnterCinema.Scene.Normal;
		}
		UnityEngine.Debug.LogWarning("No Such Value Matched!");
		return FirstTimeEnterCinema.Scene.Normal;
	}
}
