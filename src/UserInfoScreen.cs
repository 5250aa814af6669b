/*
 * Drives a settings and status panel that shows the clock, battery, Wi-Fi and Bluetooth icons, the
 * logged-in user's name, points and profile picture, and opens brightness, volume, camera,
 * calibration and myopia actions. Device state is read once from SDKNative.DeviceAPI in Start and
 * Initialize. After that, HandleMessage keeps it current through MsgManager subscriptions.
 * userSettingState picks which setting the shared slider, the left/right icons and the hardware
 * left/right inputs act on, and SetSettingState shows or hides the slider to match. Input handlers
 * are hooked while the object is enabled or its scene is shown, and OnDestroy removes every
 * message subscription made in Start.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using BestHTTP;
using System;

/// <summary>
/// Implements IMsgHandle so MsgManager can deliver the device messages registered in Start to
/// HandleMessage.
/// </summary>
public class UserInfoScreen : MonoBehaviour,IMsgHandle
{
	public UISprite Bluetooth;
	public UISprite Wifi;
	public UILabel SystemTime;
	public UISprite Battery;
	public UISprite BatteryProgress;
	public GameObject ProfilePicture;
	public GameObject UnloginPic;
	public UILabel UserName;
    public GameObject Myopia;
	public GameObject Brightness;
	public GameObject Volume;
	public GameObject Camera;
	public GameObject Calibration;
	public GameObject SliderProgressBar;
	public GameObject LeftIcon;
	public GameObject RightIcon;
	public GameObject BackBtn;
    public GameObject MyopiaScreen;
    public GameObject CalibrationScreen;
    public GameObject CameraPrefab;

    public UILabel UserScore;
	public UILabel ProgressText;
	/// <summary>
	/// Taken from the first child of SliderProgressBar; this one slider shows brightness or volume
	/// depending on userSettingState.
	/// </summary>
	private UISlider progressSlider;
	/// <summary>
	/// World-space x of the bar's left and right collider edges, measured once in Initialize and
	/// used by OnProgressbarChange to turn a click into a 0 to 1 fraction; if the bar moves later,
	/// these old edges are still used.
	/// </summary>
	private float progressBarStartX;
	private float progressBarEndX;
	/// <summary>
	/// Read once in Start from the device setting; Update uses it to pick a 12-hour or 24-hour
	/// clock format.
	/// </summary>
	private bool time12;
	public GameObject Vip;
	int userSettingState=-1; //-1 close 2 myopia 3 brightness 4 volume 5 calibration
	bool isfirst=true;

	/// <summary>
	/// Created in Start and destroyed in OnDestroy; a successful profile-picture download replaces
	/// the reference, so the downloaded texture is the one destroyed then.
	/// </summary>
	Texture2D texture0;
	/// <summary>
	/// The live calibration overlay, if any, and the coroutine that will remove it; both are kept
	/// so a second click can cancel the first.
	/// </summary>
	GameObject mCalibrationScreen;
	Coroutine mCalibrationBack;

	// Use this for initialization
	void Start ()
	{
        // Each ID registered here is removed again in OnDestroy; HandleMessage switches on the
        // same set.
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.BrightnessChanged, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.VolumeChanged, this);
        SingleTon<MsgManager>.Instance.RegistMsg (MsgID.BatteryStatusUpdate, this);
		SingleTon<MsgManager>.Instance.RegistMsg (MsgID.BluetoothSwitchOpen,this);
		SingleTon<MsgManager>.Instance.RegistMsg (MsgID.BluetoothSwitchClose,this);
		SingleTon<MsgManager>.Instance.RegistMsg (MsgID.MobileNetworkChangeWifi,this);
		SingleTon<MsgManager>.Instance.RegistMsg (MsgID.WifiNetworkClose,this);
		SingleTon<MsgManager>.Instance.RegistMsg (MsgID.WifiChangeMobileNetwork,this);
		texture0 = new Texture2D(512, 256, UnityEngine.TextureFormat.ETC_RGB4, true); 
		// "hh:mm tt" gives a label like 02:05 PM, while "HH:mm" gives 14:05; Update repeats this
		// so the label stays current.
		time12 = SDKNative.DeviceAPI.Is12HourFormat ();
		if (time12) {
			UpdateSystemTime (string.Format ("{0:hh:mm tt}", DateTime.Now));	
		} else {
			UpdateSystemTime (string.Format ("{0:HH:mm}", DateTime.Now));	

		}
		// The native user-info string is parsed into UserData before any UserData property is
		// read; name, points and picture are loaded only for a logged-in user.
		string userInfoString = SDKNative.DeviceAPI.GetUserInfo();
		UserData.initUserInfo(userInfoString);
		if(UserData.IsUserLogin){
			SetUserInfo();
			LoadTexture(UserData.Picture);
		}
		Vip.SetActive (UserData.IsVIP);
        // Runs after the user info is set, wiring the click handlers and reading the remaining
        // device state.
        Initialize();
	}

    /// <summary>
    /// Ties input handling to the object's active state, while the SceneManager events let a scene
    /// switch do the same without disabling the object.
    /// </summary>
    private void OnEnable()
    {
        SceneManager.ShowEvent += ShowEvent;
        SceneManager.HideEvent += HideEvent;
        ShowEvent();
    }

    private void OnDisable()
    {
        SceneManager.ShowEvent -= ShowEvent;
        SceneManager.HideEvent -= HideEvent;
        HideEvent();
    }

    /// <summary>
    /// Adds OnBack, OnLeft and OnRight to InputManager's events; HideEvent removes the same three,
    /// so a second call without a HideEvent in between would deliver each input twice.
    /// </summary>
    public void ShowEvent()
    {
        InputManager.instance.ReleaseBtns();
        InputManager.OnBack += OnBack;
        InputManager.OnLeft += OnLeft;
        InputManager.OnRight += OnRight;
    }

    public void HideEvent()
    {
        InputManager.OnBack -= OnBack;
        InputManager.OnLeft -= OnLeft;
        InputManager.OnRight -= OnRight;
    }

    /// <summary>
    /// Drops input handlers and every message ID registered in Start, then frees whatever texture
    /// texture0 currently holds.
    /// </summary>
    void OnDestroy()
    {
        HideEvent();
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.BrightnessChanged, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.VolumeChanged, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.BatteryStatusUpdate, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.BluetoothSwitchOpen, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.BluetoothSwitchClose, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MobileNetworkChangeWifi, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.WifiNetworkClose, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.WifiChangeMobileNetwork, this);
        UnityEngine.Object.DestroyImmediate(texture0);
    }


    /// <summary>
    /// Wires click handlers onto the referenced objects, caches the slider and its edges, hides the
    /// slider, then draws the battery, Wi-Fi and Bluetooth icons from current device state.
    /// </summary>
    void Initialize()
    {
        UIEventListener.Get(BackBtn).onClick = BackbtnOnClick;
        UIEventListener.Get(Brightness).onClick = BrightnessOnClick;
        UIEventListener.Get(Myopia).onClick = MyopiaOnClick;
        UIEventListener.Get(Volume).onClick = VolumeOnClick;
		UIEventListener.Get(Camera).onClick = CameraOnClick;

        UIEventListener.Get(Calibration).onClick = CalibrationOnClick;
		UIEventListener.Get(LeftIcon).onClick=LeftIconOnClick;
		UIEventListener.Get(RightIcon).onClick=RightIconOnClick;



		if (SliderProgressBar != null) {
			progressSlider = SliderProgressBar.transform.GetChild (0).GetComponent<UISlider> ();
		}


		// Edges are read while the bar is still active, before SetActive(false) below; a bar
		// centred at x = 0 with collider width 2 gives start -1 and end 1.
		progressBarStartX = SliderProgressBar.transform.position.x - SliderProgressBar.GetComponent<Collider>().bounds.size.x / 2;
		progressBarEndX = SliderProgressBar.transform.position.x + SliderProgressBar.GetComponent<Collider>().bounds.size.x / 2;
		UIEventListener.Get (SliderProgressBar).onClick = OnProgressbarChange;
		SliderProgressBar.SetActive (false);

        // initBatteryStyle must run first because UpdateBatteryStyle draws from the VelbebexData
        // values it fills in.
        initBatteryStyle ();
        UpdateBatteryStyle();

        UpdateWifiState();

		UpdateBluetoothState(SDKNative.DeviceAPI.GetBLEConnectState());
    }

	private void initBatteryStyle()
	{
		// Caches the native battery state in VelbebexData so UpdateBatteryStyle can redraw it when
		// BatteryStatusUpdate arrives.
		int batteryState= SDKNative.DeviceAPI.GetBatteryState();
		float batteryLevel= SDKNative.DeviceAPI.GetBatteryLevel();
		VelbebexData.currentBatteryStatus = (BaseNativeInterfaces.BatteryStatus)batteryState;
		// The level is scaled to a whole percent and truncated, so 0.876 becomes 87.
		VelbebexData.currentBatteryLevel = (int)(batteryLevel*100);
	}

    // Update is called once per frame
    void Update ()
	{
			// Reformats the clock on every frame; the visible text changes only when the minute or
			// AM/PM changes.
			if (time12) {
				UpdateSystemTime (string.Format ("{0:hh:mm tt}", DateTime.Now));	
			} else {
				UpdateSystemTime (string.Format ("{0:HH:mm}", DateTime.Now));	

			}




    }

    void BackbtnOnClick(GameObject obj)
    {
    }


    /// <summary>
    /// Hardware back acts only while this object itself is active, and routes to the same handler
    /// as the on-screen back button.
    /// </summary>
    void OnBack()
    {
        if (gameObject.activeSelf)
        {
            BackbtnOnClick(gameObject);
        }
    }

    /// <summary>
    /// A second press closes the slider (state -1); a first press, or a press while volume is open,
    /// switches to brightness (3).
    /// </summary>
    void BrightnessOnClick(GameObject obj)
    {
        if (userSettingState == 3)
        {
            userSettingState = -1;
        }
        else
        {
            userSettingState = 3;
        }
        SetSettingState(userSettingState);
		if (userSettingState == 3)
		{
			LeftIcon.GetComponent<UISprite>().spriteName = "brightness_small";
			RightIcon.GetComponent<UISprite>().spriteName = "brightness_big";
			// Stored in VelbebexData.InitMovieSceneBrightness because HandleMessage redraws the
			// slider from that field on BrightnessChanged.
			VelbebexData.InitMovieSceneBrightness =SDKNative.DeviceAPI.GetBrightness();
			progressSlider.value = VelbebexData.InitMovieSceneBrightness;
			// The slider holds a 0 to 1 fraction shown as a rounded percent, so 0.456 displays as
			// 46%.
			ProgressText.text = Mathf.RoundToInt(progressSlider.value*100)+"%";
			VelbebexDebug.Log("progressSlider.value:  "+progressSlider.value+ "     ProgressText.text:  "+ ProgressText.text);
		}
    }

	private void UpdateSystemTime(string strTime)
	{
		if (SystemTime != null) {
			SystemTime.text = strTime;

		}
	}

    /// <summary>
    /// Same toggle as brightness, using state 4 and the native volume.
    /// </summary>
    void VolumeOnClick(GameObject obj)
    {
        if (userSettingState == 4)
        {
            userSettingState = -1;
        }
        else
        {
            userSettingState = 4;
        }
        SetSettingState(userSettingState);
		if (userSettingState == 4)
		{
			LeftIcon.GetComponent<UISprite>().spriteName = "volume_small";
			RightIcon.GetComponent<UISprite>().spriteName = "volume_big";
			// The volume is read into the shared VolumeAdjustment.Volume.
			VolumeAdjustment.Volume=SDKNative.DeviceAPI.GetVolume();
			progressSlider.value = VolumeAdjustment.Volume;
			ProgressText.text = Mathf.RoundToInt(progressSlider.value*100)+"%";
		}
    }


    /// <summary>
    /// Redraws from the status and level cached in VelbebexData. Charging empties the fill, not
    /// charging with level 73 fills 0.73 of the bar, and any other status leaves the icon as it
    /// was.
    /// </summary>
    private void UpdateBatteryStyle()
    {
        switch (VelbebexData.currentBatteryStatus)
        {
            case BaseNativeInterfaces.BatteryStatus.BATTERY_STATUS_CHARGING:
                Battery.spriteName = "ic_player_stat_charging";
				BatteryProgress.fillAmount = 0;
                break;
            case BaseNativeInterfaces.BatteryStatus.BATTERY_STATUS_NOT_CHARGING:
				float a = VelbebexData.currentBatteryLevel / 100f;
				VelbebexDebug.Log ("batterylevel" + VelbebexData.currentBatteryLevel);
				Battery.spriteName = "battery_0";
				BatteryProgress.fillAmount = a;
				break;
            default:
                break;
        }
    }

	/// <summary>
	/// Closes any open slider before handing control to SceneManager.instance.CameraOnClick.
	/// </summary>
	void CameraOnClick(GameObject obj)
	{
		userSettingState = -1;
		SetSettingState(userSettingState);
		SceneManager.instance.CameraOnClick ();
	}

	/// <summary>
	/// Hardware left and right map onto the same handlers as the on-screen icons.
	/// </summary>
	void OnLeft()
	{
		LeftIconOnClick (gameObject);
	}

	/// <summary>
	/// Lowers brightness in state 3 or volume in state 4 through the native layer; in any other
	/// state the press does nothing. The slider is not touched here; its value changes only in the
	/// click handlers and HandleMessage.
	/// </summary>
	void LeftIconOnClick(GameObject obj)
	{
		if (userSettingState == 3)
		{
			SDKNative.DeviceAPI.AdjustBrightness (false);
		}
		else if(userSettingState == 4)
		{
			SDKNative.DeviceAPI.AdjustVolume (false);

		}
	}

	void OnRight()
	{
		RightIconOnClick (gameObject);
	}

	/// <summary>
	/// Mirror of LeftIconOnClick, raising the value instead.
	/// </summary>
	void RightIconOnClick(GameObject obj)
	{
		if (userSettingState == 3)
		{
			SDKNative.DeviceAPI.AdjustBrightness (true);
		}
		else if (userSettingState == 4)
		{
			SDKNative.DeviceAPI.AdjustVolume (true);

		}
	}

    /// <summary>
    /// On lark2 headsets only a toast is shown; otherwise a calibration overlay is attached to the
    /// head. Either way the slider is closed afterwards.
    /// </summary>
    void CalibrationOnClick(GameObject obj)
    {
        if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
        {
            SingleTon<WingToastManager>.Instance.Show(Localization.Get("Settings_Callibration_lark2_Info"), true);
        }
        else
        {
            // The pending timer is stopped before the old overlay is destroyed, so it cannot later
            // destroy the new overlay created below.
            if (mCalibrationBack != null) StopCoroutine(mCalibrationBack);
            if (mCalibrationScreen != null) UnityEngine.Object.DestroyImmediate(mCalibrationScreen);
            mCalibrationScreen = UnityEngine.Object.Instantiate(CalibrationScreen);
            GameObject Head = SDKNative.instance.head;
            // Parented to the head at local origin with identity rotation so it follows the view;
            // CalibrationBack removes it after 2 seconds.
            mCalibrationScreen.transform.parent = Head.transform;
            mCalibrationScreen.transform.localPosition = new Vector3(0, 0, 0);
            mCalibrationScreen.transform.localRotation = Quaternion.identity;
            mCalibrationBack = StartCoroutine(CalibrationBack());
        }
        userSettingState = -1;
        SetSettingState(userSettingState);
    }

    void MyopiaOnClick(GameObject obj)
    {
        // The myopia screen becomes a sibling of this panel. Setting transform.parent keeps the
        // world pose, so local position and scale are reset afterwards. Deactivating this panel
        // then drops its input handlers through OnDisable.
        GameObject myopiaScreen = UnityEngine.Object.Instantiate(MyopiaScreen);
        myopiaScreen.transform.parent = this.transform.parent;
        myopiaScreen.transform.localPosition = new Vector3(0, 0, 0);
        myopiaScreen.transform.localScale = new Vector3(1, 1, 1);
        userSettingState = -1;
        SetSettingState(userSettingState);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// An empty URL only shows the placeholder. A downloaded picture is applied only when the text
    /// is not "error" and the texture is wider and taller than 8 pixels; otherwise the screen is
    /// left as it was.
    /// </summary>
    IEnumerator getProfilePic(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            UnloginPic.SetActive(true);
            yield break;
        }
        WWW www = new WWW(url);
        yield return www;
        if (www.text != "error" && www.texture.width > 8 && www.texture.height > 8)
        {
            ProfilePicture.SetActive(true);
            UnloginPic.SetActive(false);
            ProfilePicture.GetComponent<UITexture>().mainTexture = www.texture;
        }
    }

    /// <summary>
    /// The in-flight picture request, kept so a later LoadTexture call can abort it; the callback
    /// clears it.
    /// </summary>
    HTTPRequest mRequest;
	int num=0;
    /// <summary>
    /// Aborts any earlier request before starting a new one, ignores an empty URL with a warning,
    /// and sends with a 20 second overall and a 60 second connect timeout; a malformed URL throws
    /// from the Uri constructor before anything is sent.
    /// </summary>
    public void LoadTexture(string url)
    {
        if (mRequest != null) mRequest.Abort();

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogWarning("LoadTexture: url is null ");
            return;
        }
        string strUrl = url;
        HTTPRequest request = new HTTPRequest(new Uri(strUrl), OnRequestFinished);
        request.Timeout = System.TimeSpan.FromSeconds(20);
        request.ConnectTimeout = System.TimeSpan.FromSeconds(60);
        request.Send();
        mRequest = request;
    }

	/// <summary>
	/// Returns 0 unless width / 450 or height / 255 exceeds 2 in integer division; 1024x512 gives 2
	/// and 2, so the bias stays 0. Larger images take a value from returnvalue minus 2.
	/// </summary>
	private int getmipMapBiasValue(int width,int height)
	{
		int width_num = width / 450;
		int height_num = height / 255;
		if (width_num > 2 || height_num > 2)
		{
			if (width_num > height_num)
			{
				return (returnvalue(height_num,255)-2);
			}
			else
				return (returnvalue(width,450)-2);
		}
		else
		{
			return 0;
		}
	}
	/// <summary>
	/// Returns 1 when value1 is not above value2; otherwise it recurses on half of value1 and
	/// returns the field num, which every call increments.
	/// </summary>
	private int returnvalue(int value1,int value2)
	{
		num+=1;
		if (value1 > value2)
		{
			returnvalue(value1 / 2, value2);
			return num;
		}
		else
		{
			return 1;
		}
	}
    /// <summary>
    /// mRequest is cleared first so the next LoadTexture does not abort a finished request. Only a
    /// Finished, successful response changes the screen. Its texture replaces texture0, gets a mip
    /// bias if it has mip levels, and takes the placeholder's place. A null response does nothing,
    /// failed status codes log a warning, and other states log an error.
    /// </summary>
    private void OnRequestFinished(HTTPRequest req, HTTPResponse resp)
    {
        mRequest = null;
        string strLastUrl = req.Tag as string;
        if (resp != null)
        {
            HTTPRequestStates state = req.State;

            switch (state)
            {
                case HTTPRequestStates.Finished:
                    if (resp.IsSuccess)
                    {
                        texture0 = resp.DataAsTexture2D;
						if (texture0.mipmapCount > 1)
						{
							texture0.mipMapBias = getmipMapBiasValue (texture0.width, texture0.height);
						}
						ProfilePicture.SetActive(true);
                        UnloginPic.SetActive(false);
                        ProfilePicture.GetComponent<UITexture>().mainTexture = texture0;
                    }
                    else
                    {
                        Debug.LogWarning("ImageLoad->OnRequestFinished-> statusCode= " + resp.StatusCode + " Message= " + resp.Message + "result= " + resp.DataAsText);
					}
                    break;
                default:
                    Debug.LogError("ImageLoad->OnRequestFinished->Unknown Error!");
                    break;
            }
        }

    }

    /// <summary>
    /// Labels are overwritten only with non-empty values, so a missing name or points value leaves
    /// the existing text; points are shown with a fixed suffix.
    /// </summary>
    void SetUserInfo()
	{
		string name=UserData.UserName;
		if(name != null && name != string.Empty){
			UserName.text=name;
		}
		string score=UserData.Points;
		if (score != null && score != string.Empty) {
			UserScore.text = score+" 积分";
		}
	}

	/// <summary>
	/// Handles each message ID registered in Start; IDs not listed fall through with no effect.
	/// </summary>
	public void HandleMessage (MsgID id, Bundle bundle)
	{
		switch (id) {
		    case MsgID.BrightnessChanged:
                VelbebexDebug.Log("BrightnessChanged" + VelbebexData.InitMovieSceneBrightness);
			    // Displays the brightness cached in VelbebexData, not a value read from the
			    // message bundle.
			    progressSlider.value = VelbebexData.InitMovieSceneBrightness;
			    ProgressText.text = Mathf.RoundToInt (progressSlider.value * 100) + "%";

                break;
            case MsgID.VolumeChanged:
                VelbebexDebug.Log("volumechange userInfo msg");
                    // A volume change opens the volume slider if it was closed or brightness was
                    // open, then shows VelbebexData.currentVolume as a percentage.
                    if (userSettingState != 4)
                    {
                        userSettingState = 4;
                        SetSettingState(userSettingState);
                    }
                    progressSlider.value = VelbebexData.currentVolume;
                    ProgressText.text = Mathf.RoundToInt(progressSlider.value * 100) + "%";

                break;
            case MsgID.BatteryStatusUpdate:
			UpdateBatteryStyle ();
			break;
		case MsgID.BluetoothSwitchOpen:
			UpdateBluetoothState (true);
			break;
		case MsgID.BluetoothSwitchClose:
			UpdateBluetoothState (false);
			break;
		case MsgID.MobileNetworkChangeWifi:
			// Switching to Wi-Fi shows the connected icon; both other network messages show it as
			// closed.
			Wifi.spriteName = "wi-fi_3";
			break;
		case MsgID.WifiChangeMobileNetwork:
			Wifi.spriteName = "wi-fi_close";
			break;
		case MsgID.WifiNetworkClose:
			Wifi.spriteName = "wi-fi_close";
			break;

		}
	}




		

	/// <summary>
	/// Network type 2 shows the connected Wi-Fi sprite; any other value shows it closed.
	/// </summary>
	private void UpdateWifiState()
	{
		int net = SDKNative.DeviceAPI.GetNetworkType();
		if (net == 2) {
			Wifi.spriteName = "wi-fi_3";	
		} else {
			Wifi.spriteName = "wi-fi_close";	
		}
	}

	private void UpdateBluetoothState(bool value)
	{
		if (value) {
			Bluetooth.spriteName = "Bluetooth_open";	
		} else {
			Bluetooth.spriteName = "Bluetooth_close";	
		}
	}
		
	/// <summary>
	/// Turns the click's world x into a fraction along the bar: with edges -1 and 1, a click at 0.5
	/// gives (0.5 + 1) / 2 = 0.75. The value goes to brightness in state 3 or volume in state 4,
	/// without clamping, and in other states it is only logged.
	/// </summary>
	public void OnProgressbarChange(GameObject obj)
	{
		float progress = (UICamera.lastWorldPosition.x - progressBarStartX) / (progressBarEndX - progressBarStartX);
		VelbebexDebug.Log("onprogressbarchange 1 " + progress);
		if (userSettingState == 3) {
			VelbebexDebug.Log("onprogressbarchange 2 ");
			SDKNative.DeviceAPI.SetBrightness (progress);
			VelbebexDebug.Log("onprogressbarchange 3 ");
		} else if (userSettingState == 4) {
			VelbebexDebug.Log("onprogressbarchange 4 ");
			SDKNative.DeviceAPI.SetVolume (progress);
			VelbebexDebug.Log("onprogressbarchange 5 ");
		}
	}
    /// <summary>
    /// Waits 2 seconds, removes the overlay, clears the field so a later click skips the destroy,
    /// and recenters the view through SDKNative.
    /// </summary>
    IEnumerator CalibrationBack()
    {
        yield return new WaitForSeconds(2f);
        UnityEngine.Object.DestroyImmediate(mCalibrationScreen);
        mCalibrationScreen = null;
        SDKNative.instance.Recenter();
    }

    /// <summary>
    /// Stores the state and sets slider visibility. -1 hides the slider, and 3 and 4 show it. State
    /// 4 also switches the side icons to the volume sprites. 2, 5 and any other value leave the
    /// slider as it is.
    /// </summary>
    void SetSettingState(int State)
    {
        userSettingState = State;
        switch (userSettingState)
        {
            case -1:
                SliderProgressBar.SetActive(false);
                break;
            case 2:
                break;
            case 3:
                SliderProgressBar.SetActive(true);
                break;
            case 4:
                SliderProgressBar.SetActive(true);
                LeftIcon.GetComponent<UISprite>().spriteName = "volume_small";
                RightIcon.GetComponent<UISprite>().spriteName = "volume_big";
                break;

            case 5:
                break;
            default:
                break;
        }
    }

}
