using UnityEngine;

public class GetVoiceResult : MonoBehaviour
{
	// your delegate
	public delegate void RecieveVoiceResult (string result);
	// An object to call your delegate!
	public static RecieveVoiceResult OnGetVoiceResult;


	/// <summary>
	/// Forwards each result to OnGetVoiceResult subscribers, or drops it when none are registered.
	/// </summary>
	public void GetVoiceResultFromAndroid(string result)
	{
		VelbebexDebug.Log("Dana Voice Result : "+result);

		if (OnGetVoiceResult != null)
		{
			OnGetVoiceResult (result);
		}

	}
}
