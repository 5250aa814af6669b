/*
 * Maps the vertical axis or the up/down arrows to one-step changes of the Android music stream
 * volume, and the horizontal axis or the left/right arrows to seeking in the video player, each
 * throttled by Time.time. Start takes the player from the flat screen object, falling back to the
 * 360 one, and gets the audio service through the Unity activity via JNI.
 */
using UnityEngine;

public class JoystickFunction : MonoBehaviour {

	private PlayerVideoPlayer playerInstance;

	private const string VolumeIncreace = "increase";
	private const string VolumeDecreace = "decrease";
	private const string Rewind = "rewind";
	private const string FastForward = "fastforward";

	private AndroidJavaObject unityActivity;
	private AndroidJavaObject audioManager;

	private float previousVolumeAdjustTime = -1;

	private float previousPositionAdjustTime = -1;

	private const int AUDIO_STREAM_TYPE_MUSIC = 3;

	// Use this for initialization
	void Start () {

		if (Instances.ScreenObject != null && playerInstance == null) {
			playerInstance = Instances.ScreenObject.GetComponent<PlayerVideoPlayer> ();
		}

		if (Instances.ScreenObjectFor360 != null && playerInstance == null)
		{
			playerInstance = Instances.ScreenObjectFor360.GetComponent<PlayerVideoPlayer> ();
		}

		unityActivity = new AndroidJavaClass ("com.dralavik.unitylib.UnityActivity").GetStatic<AndroidJavaObject> ("unityActivity");
		audioManager = unityActivity.Call<AndroidJavaObject> ("getSystemService", "audio");
	}
	
	// Update is called once per frame
	void Update () {
		// GetAxis must equal exactly 1 or -1, so a partial stick deflection does nothing; a held
		// key repeats the action each time the throttle interval passes.
		if (Input.GetAxis("Vertical") == 1 || Input.GetKey(KeyCode.UpArrow))
		{
			AdjustVolume (VolumeIncreace);
		}

		if (Input.GetAxis("Vertical") == -1 || Input.GetKey(KeyCode.DownArrow))
		{
			AdjustVolume (VolumeDecreace);
		}

		if (Input.GetAxis("Horizontal") == 1 || Input.GetKey(KeyCode.RightArrow))//快进
		{
			RewindOrFastForward (FastForward);
		}

		if (Input.GetAxis("Horizontal") == -1 || Input.GetKey(KeyCode.LeftArrow))//快退
		{
			RewindOrFastForward (Rewind);
		}
	}



	private void AdjustVolume(string increaseOrDecrease)
	{
		// Example: a press at 5.0 s stores 5.0, so any press before 7.0 s is ignored, and holding
		// up raises the volume one step every two seconds.
		if (Time.time - previousVolumeAdjustTime < 2f)//Don't adjust too fast
		{
			return;
		}

		int currentVolume = getVolume();
		Debug.Log ("AdjustVolume " + increaseOrDecrease + ",currentVolume:" + currentVolume);
		if (VolumeIncreace.Equals(increaseOrDecrease))
		{
			setVolume (currentVolume + 1);
		}
		else if (VolumeDecreace.Equals(increaseOrDecrease))
		{
			setVolume (currentVolume - 1);
		}
		previousVolumeAdjustTime = Time.time;
	}

	private void setVolume(int volume)
	{
		Debug.Log ("AdjustVolume volume after adjust:" + volume);
		audioManager.Call ("setStreamVolume", AUDIO_STREAM_TYPE_MUSIC, volume, 0);
	}

	private int getVolume()
	{
		return audioManager.Call<int> ("getStreamVolume", AUDIO_STREAM_TYPE_MUSIC);
	}

	private void RewindOrFastForward(string rewindOrFastForward)
	{
		if (Time.time - previousPositionAdjustTime < 1f)//Don't adjust too fast
		{
			return;
		}

		Debug.Log ("RewindOrFastForward:" + rewindOrFastForward + ",playerInstance is null:" + (playerInstance == null));
		if (playerInstance != null)
		{
			long currentPosition = playerInstance.getTime ();
			long totalLength = playerInstance.getLength ();

			if (rewindOrFastForward.Equals (Rewind))
			{
				playerInstance.backward (PlayerVideoPlayerConstants.BackwardForwardLength);
			}
			else if (rewindOrFastForward.Equals (FastForward))
			{
				// Near the end, fast-forward jumps straight to totalLength: if the step were 10000
				// and 4000 remained, setTime(totalLength) is called instead of forward.
				if((totalLength-currentPosition) <= PlayerVideoPlayerConstants.BackwardForwardLength){
					playerInstance.setTime (totalLength);
				}else{
					playerInstance.forward (PlayerVideoPlayerConstants.BackwardForwardLength);
				}
			}
			else
			{
				Debug.LogWarning ("RewindOrFastForward Unexpected argument!");
			}
		}
		else
		{
			Debug.LogWarning ("RewindOrFastForward playerInstance is null!");
		}

		// The timestamp is updated even when the player is missing, so the warning repeats at most
		// once a second.
		previousPositionAdjustTime = Time.time;
	}
}
