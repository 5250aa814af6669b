/*
 * Settings panel that drives Android brightness and volume through one shared slider, toggles an
 * info-receiving flag and links back home. The brightness and volume buttons each toggle a mode,
 * and the click handlers keep at most one mode on through SetSliederState, which also shows or
 * hides the slider. Entering a mode loads the current system level into the slider. While a mode
 * is on, Update nudges the slider from the horizontal axis, and slider changes go through
 * OnProgressBarChange, which writes the 0–100 level back.
 */
using UnityEngine;

public class MSettingsManager : MonoBehaviour {
	
	public GameObject BtnHome;
	public GameObject BtnLark;
	public GameObject BtnInfo;
	public GameObject BtnBrightness;
	public GameObject BtnVolume;
	public GameObject SliderBrightness;//调节亮度与声音的滚动条
	public UISprite ProgressBarIcon;
	
	UISlider uiSlider;
	AndroidBrightness androidBrightness;
	AndroidVolume androidVolume;
	
	bool isSettingBrightness;
	bool isSettingVolume;
	
	void Awake()
	{
		// Gives the Android side this object's name; done in Awake, ahead of Start and Init.
		PicoUnityActivity.CallObjectMethod("setUnityReceiveSettingsObjectName", gameObject.name);
	}
	
	void Start () {
		this.Init();
	}
	
	// Update is called once per frame
	void Update () {
		if(isSettingBrightness || isSettingVolume){
			float value = VelbebexInput.GetAxis (VelbebexDirection.Horizontal);
			if(Mathf.Abs(value) > Mathf.Epsilon){
				// Scaled by frame time: holding the axis at 1 for half a second adds 0.5 to the
				// 0–1 slider value.
				uiSlider.value = uiSlider.value + value * Time.deltaTime;
			}
		}
	}
	
	void Init()
	{
		androidBrightness = new AndroidBrightness();
		androidVolume = new AndroidVolume();
		
		if(SliderBrightness != null){
			uiSlider = SliderBrightness.GetComponent<UISlider>();
			// The slider begins invisible; SetSliederState shows it later.
			uiSlider.alpha = 0f;
		}
		
		SetReceiveInfoState(Data.isReceiveInfo);
		
		UIEventListener.Get(BtnHome).onClick = HomeClick;
		UIEventListener.Get(BtnLark).onClick = LarkClick;
		UIEventListener.Get(BtnInfo).onClick = InfoClick;
		UIEventListener.Get(BtnBrightness).onClick = BrightnessClick;
		UIEventListener.Get(BtnVolume).onClick = VolumeClick;
		
		// Registered here so that both user drags and the axis moves from Update reach
		// OnProgressBarChange.
		uiSlider.onChange.Add(new EventDelegate(this.OnProgressBarChange));
	}
	
	/// <summary>
	/// Maps the 0–1 slider to a whole 0–100 level for whichever mode is on, e.g. 0.374 becomes 37;
	/// with neither mode on, a change does nothing.
	/// </summary>
	public void OnProgressBarChange()
	{
		if(isSettingBrightness){
			androidBrightness.SetBrightness(Mathf.RoundToInt(uiSlider.value * 100));
		}
		
		if(isSettingVolume){
			androidVolume.SetVolume(Mathf.RoundToInt(uiSlider.value * 100));
		}
	}
	
	void HomeClick(GameObject obj)
	{
		SetSliederState(false, false);
		UIManager.Instance.GoToScreen(VelbebexScreen.HomeScreen, true);
	}
	
	void LarkClick(GameObject obj)
	{
		SetSliederState(false, false);
		Debug.Log("Lark Settings click");
	}
	
	void InfoClick(GameObject obj)
	{
		SetSliederState(false, false);
		// Flips the stored flag and redraws the info icon to match.
		Data.isReceiveInfo = !Data.isReceiveInfo;
		SetReceiveInfoState(Data.isReceiveInfo);
		
		Debug.Log("Info Settings click");
	}
	
	void BrightnessClick(GameObject obj)
	{
		Debug.Log("BrightnessClick");
		// A second press turns brightness mode off and hides the slider; pressing it while volume
		// mode is on switches modes, since SetSliederState clears the volume flag.
		isSettingBrightness = !isSettingBrightness;
		SetSliederState(isSettingBrightness, false);
		if(isSettingBrightness)
		{
			ProgressBarIcon.spriteName = "icons_brightness_pressed";
			// System level 0–100 scaled to the slider: 60 gives 0.6.
			uiSlider.value = (float)androidBrightness.GetBrightness()/100f;
		}
	}
	
	void VolumeClick(GameObject obj)
	{
		Debug.Log("VolumeClick");
		isSettingVolume = !isSettingVolume;
		SetSliederState(false, isSettingVolume);
		if(isSettingVolume)
		{
			ProgressBarIcon.spriteName = "icons_voice_pressed";
			uiSlider.value = (float)androidVolume.GetVolume()/100f;
		}
	}
	
	/// <summary>
	/// hide or show Slider
	/// </summary>
	public void SetSliederState(bool isSettingBrightness, bool isSettingVolume)
	{
		// Overwrites both flags, so calling with one true and one false leaves exactly that mode
		// on.
		this.isSettingBrightness = isSettingBrightness;
		this.isSettingVolume = isSettingVolume;
		
		if(isSettingBrightness || isSettingVolume)
		{
			// Duration 0 sets the alpha at once; the slider's own alpha is also set to 1 because
			// Init zeroed it.
			TweenAlpha.Begin(SliderBrightness, 0, 1);
			uiSlider.alpha = 1f;
		}else
			TweenAlpha.Begin(SliderBrightness, 0, 0);
	}
	
	/// <summary>
	/// Changes the button's state on the Info
	/// </summary>
	/// <param name="isReceiveInfo">If set to <c>true</c> is receive info.</param>
	public void SetReceiveInfoState(bool isReceiveInfo)
	{
		UISprite btnSprite = BtnInfo.GetComponent<UISprite>();
		UIButton btnButton = BtnInfo.GetComponent<UIButton>();
		
		if(btnSprite != null){
			// Both the sprite and the button's normal sprite change, so the button keeps the new
			// icon when it returns to its normal state.
			btnSprite.spriteName = isReceiveInfo ? "icons_information" : "icons_information_close";
		}
		if(btnButton != null){
			btnButton.normalSprite = isReceiveInfo ? "icons_information" : "icons_information_close";
		}
	}
	
	public void Android_SendVolumeToUnity(string volume)
	{
		// Ignored unless volume mode is on; in that case the slider is resynced from the system
		// volume reading.
		if(isSettingVolume)
		{
			int vol = int.Parse(volume);
			uiSlider.value = (float)androidVolume.GetVolume()/100f;
		}
	}
}
