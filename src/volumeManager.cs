/*
 * Shows a volume bar when a volume value arrives and fades it out 1.5 seconds after the last
 * update.
 */
using UnityEngine;
using DG.Tweening;


public class volumeManager : MonoBehaviour
{

    private float startTime;
    private bool isShowVolume;

	void Start () {
		GetComponent<UIPanel>().alpha = 0;

	}

	/// <summary>
	/// Once 1.5 seconds have passed since the last update, this restarts the fade and forces alpha
	/// to 0 on every frame.
	/// </summary>
	void Update () {
		if (Time.time - startTime > 1.5f)
		{
			TweenAlpha.Begin(gameObject,0.2f,0);
			GetComponent<UIPanel>().alpha = 0;

		}
	}

	void UpdateVolume(float volume)
	{
		if (isShowVolume) {
            startTime = Time.time;
			GetComponentInChildren<UISprite> ().fillAmount = volume;
		    TweenAlpha.Begin(gameObject, 0.5f, 1);
		}
	}

	/// <summary>
	/// Makes the panel visible, moves it in front of the view in the player scene, and fills the
	/// bar with the 0 to 1 volume.
	/// </summary>
	public void Android_SendVolumeToUnity(float volume)
	{
	    Debug.Log("打开音量面板，当前音量值：" + volume);
        GetComponent<UIPanel>().alpha = 1;
	    if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
	    {
	        transform.localPosition = new Vector3(0, 0.3f, 3f);
	    }

	    isShowVolume = true;
		UpdateVolume (volume);
	}
}
