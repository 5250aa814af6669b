/*
 * Shows short toast messages on one label. Each Show sets the text, records the time and makes the
 * object fully visible at once. Update starts a half-second fade-out once 1.5 seconds have passed.
 * Overloads take plain text, a favourite score or a numeric message code.
 */
using UnityEngine;

public class ToastManager : MonoBehaviour
{
	public static ToastManager Instance { get ; private set; }

	public GameObject LableObj;
	private float startTime;
	public string Text = string.Empty;
	private float duration = 1.5f;

	void Awake()
	{
		// A duplicate instance destroys its own GameObject, so the first one stays as Instance.
		if (Instance != null && Instance != this)
		{
			Destroy(this.gameObject); 
			return;
		}

		Instance = this;
	}

	// Update is called once per frame
	void Update ()
	{
		// startTime begins at 0, so a toast that was never shown stays hidden; once the duration
		// has passed, this runs every frame until the next Show.
		if (Time.time - startTime > duration)
			SetHidden();
	}

	public void Show()
	{
		startTime = Time.time;
		UILabel uiLabel = LableObj.GetComponent<UILabel>();
		uiLabel.text = Text;
		// A duration of zero sets alpha to 1 immediately.
		TweenAlpha.Begin(gameObject, 0, 1.0f);
	}

	public void Show(string text)
	{
		Text = text;
		Show();
	}

	public void ShowFavoriteIncreaseScore(int number)
	{
		// For example, number 5 adds ",+5" after the favourite-added text.
		string scoreToast = Constant.TOAST_ADD_FAVORITE_OK + ",+" + number;
		Text = scoreToast;
		Show();
	}

	public void Show(int msgType)
	{
		string text = null;
		// Positive codes are successes and negative codes are failures; any code not listed, such
		// as 3, logs an error and shows the unknown-error text.
		switch (msgType)
		{
		case -102:
			text = Constant.TOAST_NO_NETWORK;
			break;
			
		case -103:
			text = Constant.TOAST_NO_MOREDATA;
			break;

		case -104:
			text = Constant.TOAST_NO_LOGIN;
			break;

		case -105:
			text = Constant.TOAST_NO_HISTORY_VIDEO;
			break;

		case -106:
			text = Constant.TOAST_NO_COLLECT_VIDEO;
			break;
			
		case -107:
			text = Constant.TOAST_NO_CACHE_VIDEO;
			break;
		case -110:
			text = Constant.TOAST_NO_VIDEO;
			break;
		case -109:
			text = Constant.TOAST_PAUSE_JSON_ERROR;
			break;
		case -112:
			text = Constant.TOAST_NO_LOCALVIDEO;
			break;
		case -113:
			text = Constant.TOAST_Current_is_FisrstPage;
			break;
		case 1:
			text = Constant.TOAST_ADD_FAVORITE_OK;
			break;
		case -114:
			text = Constant.TOAST_ADD_FAVORITE_FAILED;
			break;
		case 2:
			text = Constant.TOAST_ADD_DOWNLOAD_OK;
			break;
		case -115:
			text = Constant.TOAST_ADD_DOWNLOAD_FAILED;
			break;
		case 4:
			text = Constant.TOAST_DEL_FAVORITE_OK;
			break;
		case -120:
			text = Constant.TOAST_DEL_FAVORITE_FAILED;
			break;
		case -116:
			text = Constant.TOAST_FILE_NOT_EXIST;
			break;
		case -118:
			text = Constant.TOAST_CONNECT_TIMEOUT;
			break;
		case -119:
			text = Constant.TOAST_TIMEOUT;
			break;
		default:
			text = Constant.TOAST_UNKNOWN_ERROR;
			Debug.LogError("Unknown msg type: " + msgType);
			break;
		}
		Text = text;
		Show();
	}
	
	void SetHidden()
	{
		// Fades from the current alpha to 0 over half a second.
		TweenAlpha.Begin(gameObject, 0.5f, 0);
	}
}
