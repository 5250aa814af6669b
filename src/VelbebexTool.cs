/*
 * Text helpers for UILabel fitting and time formatting, a network check that can show a toast, and
 * a test for a failed thumbnail load.
 */
using UnityEngine;

public class VelbebexTool
{
	public static void setLableText(UILabel lable, string str)
	{
		string arg;
		// Wrap returns false when str does not fit the label's height; the last fitting character
		// is then swapped for "...".
		bool flag = lable.Wrap(str, out arg, lable.height);
		if (!flag)
		{
			arg = arg.Substring(0, arg.Length - 1);
			arg += "...";
		}
		lable.text = arg;
	}

	public static string SetDetailText(UILabel uiLabel, string str, int height)
	{
		string text = str;
		string arg;
		bool flag = uiLabel.Wrap(text, out arg, height);
		if (!flag)
		{
			// Drops two characters here rather than one before adding "...", and returns the text
			// instead of setting it on the label.
			arg = arg.Substring(0, arg.Length - 2);
			arg += "...";
		}
		return arg;
	}

	public static string TimeFormat(string time)
	{
		// int.Parse throws a FormatException on non-numeric text.
		int num = int.Parse(time);
		string result;
		// Seconds to m:ss with unpadded minutes: 7 gives "00:07", 45 gives "00:45", 125 gives
		// "2:05" and 3600 gives "60:00".
		if (num < 10)
		{
			result = "00:0" + num;
		}
		else if (num < 60)
		{
			result = "00:" + num;
		}
		else if (num % 60 < 10)
		{
			result = num / 60 + ":0" + num % 60;
		}
		else
		{
			result = num / 60 + ":" + num % 60;
		}
		return result;
	}

	public static bool InternetReachability(bool showToast = true)
	{
		NetworkReachability internetReachability = Application.internetReachability;
		bool result;
		if (internetReachability == NetworkReachability.NotReachable)
		{
			// No toast appears in the player scene; the result is false either way.
			if (showToast && SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
			{
				SingleTon<WingToastManager>.Instance.Show(-102);
			}
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	public static bool InternetReachability(Vector3 boxPos, bool showToast = true)
	{
		NetworkReachability internetReachability = Application.internetReachability;
		bool result;
		if (internetReachability == NetworkReachability.NotReachable)
		{
			if (showToast && SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
			{
				SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_Network"), boxPos);
			}
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	public static bool IsLoadThumbError(Texture tex)
	{
		// True only for a texture of exactly 8 by 8 pixels.
		return tex.height == 8 && tex.width == 8;
	}
}
