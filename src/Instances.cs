/*
 * Looks up frequently used scene objects by name in Awake and stores them in static fields so
 * other scripts can read them without searching, hiding the network alert at load. Start sets the
 * web server address and disables the two selector buttons when they are assigned.
 */
using UnityEngine;

/**
 * Objects that are used frequently and instances of some classes
 */
public class Instances : MonoBehaviour {

	public static GameObject VolumeProgressBar;
	public static GameObject SettingsPanel;
	public static GameObject FirstTimeEnterCinemaPanel;
	public static GameObject NetworkStatusAlert;

	public static GameObject ScreenObject;
	public static GameObject ScreenObjectFor360;
    public GameObject ChooseEpisodesBtn;
    public GameObject ChooseSeatBtn;
	public static GameObject Scene_Beach;
	public static GameObject LarkRoot;

	public static GameObject VolumeProgressBarBG;

	/// <summary>
	/// Unity runs Awake before the Start of scripts loaded with the scene, so Start methods such as
	/// those in FirstTimeEnterCinema and JoystickFunction can read these fields; a name that is not
	/// found leaves its field null.
	/// </summary>
	void Awake() {
		VolumeProgressBar = GameObject.Find ("Volume_Progress");
		VolumeProgressBarBG = GameObject.Find ("Volume_Progress/BG");
		SettingsPanel = GameObject.Find ("SettingsPanel");
		FirstTimeEnterCinemaPanel = GameObject.Find ("FirstTimeEnterCinema");
		NetworkStatusAlert = GameObject.Find ("NetworkStatusAlert");

		if (NetworkStatusAlert != null)
		{
			NetworkStatusAlert.SetActive (false);
		}

		ScreenObject = GameObject.Find(PlayerVideoPlayerConstants.ScreenObjName);
		ScreenObjectFor360 = GameObject.Find(PlayerVideoPlayerConstants.ScreenObjNameFor360);

		Scene_Beach = GameObject.Find("Scene_Beach");
		LarkRoot = GameObject.Find("LarkRoot");
	}

	// Use this for initialization
	void Start () {
		//设置网络的地址
		NetConstant.setWebServer ();

        //selector 默认不可以播放
        if (ChooseEpisodesBtn != null)
        {
            ChooseEpisodesBtn.GetComponent<UIButton>().isEnabled = false;
        }
        if (ChooseSeatBtn != null)
        {
            ChooseSeatBtn.GetComponent<UIButton>().isEnabled = false;
        }
	}
}
