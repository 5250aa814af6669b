/*
 * Drives a three-item settings menu with a sliding focus border and, when
 * PlayerVideoPlayerConstants.IsSettingsOptionListSupported is set, an option list per item with a
 * highlight bar. Start looks up every part by scene path and hooks NGUI hover and click events. A
 * menu click moves the border through MoveBorderTo, which refreshes the lists through
 * UpdateOptionList, which places the bar through MoveOptionListBGTo. Scene choices are saved in
 * PlayerPrefs and passed to the FirstTimeEnterCinema object. The static CurrentVisibility flag,
 * set by SetVisibility, gates hover, OnClick and the move methods, so none of them act while the
 * panel is hidden.
 */
using UnityEngine;

public class PlayerVideoPlayerSettings : MonoBehaviour {

	/// <summary>
	/// Horizontal step of the border per menu item: item 1 sits 15 units right of the original
	/// position, and item 2 sits 30 units right.
	/// </summary>
	private const float MoveLength = 15f;
	/// <summary>
	/// Vertical step of the highlight bar per option row: row n is placed n × 33 units below row 0.
	/// </summary>
	private const float OptionListBGMoveLength = 33f;
	private GameObject SettingsButtonBorder;
	/// <summary>
	/// Index of the menu item the border is on. It also selects which OptionList, OptionListBG and
	/// FocusedOptionListItem entry the option methods act on.
	/// </summary>
	private int FocusedMenuItemIndex = 0;
	private Vector3 SettingsBtnBorderOriginalPosition;
	private Vector3 OptionListItemOriginalPosition;
	/// <summary>
	/// Scene-object names of the menu items. Their order fixes the indices used by MoveBorderTo and
	/// by the per-item arrays below.
	/// </summary>
	private string[] Settings_Item_Name = new string[]{
		"Settings_scene_selection",
		"Settings_light_effect",
		"Settings_brightness"
	};
	/// <summary>
	/// Number of UILabels under each item's option list, read once in Start. MoveOptionListBGTo
	/// uses it to reject rows past the end.
	/// </summary>
	private int[] OptionListItemsCount = new int[3];
	/// <summary>
	/// Per item, the option row the highlight bar was last moved to.
	/// </summary>
	private int[] FocusedOptionListItem = new int[3];
	private GameObject[] OptionListBG = new GameObject[3];
	private GameObject[] OptionList = new GameObject[3];
	private GameObject Scene_Selcetion_Normal_Btn;
	private GameObject Scene_Selcetion_Cinema_Btn;
	private GameObject Light_Effect_Normal_Btn;
	private GameObject Light_Effect_Lightly_Btn;
	private GameObject Light_Effect_Strong_Btn;
	private GameObject Light_Effect_Classic_Btn;
	private Vector3 SettingsPanelOriginalPosition;

	//位移时间
	float startTime;
	float endTime = -1;
	private GameObject[] SettingsMenuItems;

	// Use this for initialization
	void Start () {
		Debug.Log("PlayerVideoPlayerSettings start");
		SettingsButtonBorder = GameObject.Find("SettingsButtonBorder");
		SettingsBtnBorderOriginalPosition = SettingsButtonBorder.transform.localPosition;
		SettingsMenuItems = new GameObject[Settings_Item_Name.Length];
		for (int i = 0; i < Settings_Item_Name.Length; i++) {
			// Option-list lookups run only when option lists are supported; otherwise OptionList
			// and OptionListBG keep their null entries and only the menu items are found.
			if (PlayerVideoPlayerConstants.IsSettingsOptionListSupported) {
				OptionListBG[i] = GameObject.Find(Settings_Item_Name[i] + "/OptionList/BG");
				OptionList[i] = GameObject.Find(Settings_Item_Name[i] + "/OptionList");
				// Counts labels in the whole subtree, so every UILabel under the list counts as a
				// row.
				OptionListItemsCount[i] = OptionList[i].GetComponentsInChildren<UILabel>().Length;
			}
			SettingsMenuItems[i] = GameObject.Find(Settings_Item_Name[i]);
			UIEventListener.Get(SettingsMenuItems[i]).onClick += OnMenuItemClick;
			UIEventListener.Get(SettingsMenuItems[i]).onHover += OnHover;
		}
		if (PlayerVideoPlayerConstants.IsSettingsOptionListSupported) {
			// The first item's bar position is used as row 0 for all three lists, so the lists
			// need their bars at the same local spot.
			OptionListItemOriginalPosition = OptionListBG[0].transform.localPosition;
		}


		if (PlayerVideoPlayerConstants.IsSettingsOptionListSupported) {
			Scene_Selcetion_Normal_Btn = GameObject.Find("Settings_scene_selection/OptionList/Normal");
			Scene_Selcetion_Cinema_Btn = GameObject.Find("Settings_scene_selection/OptionList/Cinema");
			Light_Effect_Normal_Btn = GameObject.Find("Settings_light_effect/OptionList/Normal");
			Light_Effect_Lightly_Btn = GameObject.Find("Settings_light_effect/OptionList/Lightly");
			Light_Effect_Strong_Btn = GameObject.Find("Settings_light_effect/OptionList/Strong");
			Light_Effect_Classic_Btn = GameObject.Find("Settings_light_effect/OptionList/Classic");;
			// A missing option button simply gets no handlers. The light-effect buttons get hover
			// only, so clicking them does nothing here.
			if (Scene_Selcetion_Normal_Btn != null) {
				UIEventListener.Get(Scene_Selcetion_Normal_Btn).onHover += OnHover;
				UIEventListener.Get(Scene_Selcetion_Normal_Btn).onClick += OnClick;
			}
			if (Scene_Selcetion_Cinema_Btn != null) {
				UIEventListener.Get(Scene_Selcetion_Cinema_Btn).onHover += OnHover;
				UIEventListener.Get(Scene_Selcetion_Cinema_Btn).onClick += OnClick;
			}
			if (Light_Effect_Normal_Btn != null) {
				UIEventListener.Get(Light_Effect_Normal_Btn).onHover += OnHover;
			}
			if (Light_Effect_Lightly_Btn != null) {
				UIEventListener.Get(Light_Effect_Lightly_Btn).onHover += OnHover;
			}
			if (Light_Effect_Strong_Btn != null) {
				UIEventListener.Get(Light_Effect_Strong_Btn).onHover += OnHover;
			}
			if (Light_Effect_Classic_Btn != null) {
				UIEventListener.Get(Light_Effect_Classic_Btn).onHover += OnHover;
			}
		}
		// Instances.SettingsPanel must exist here. Its starting position is the visible place
		// SetVisibility returns it to.
		SettingsPanelOriginalPosition = Instances.SettingsPanel.transform.localPosition;
		
		if (!CurrentVisibility) {
			// A zero-length tween moves the panel 1000 units along z at once, the same hidden
			// position SetVisibility uses.
			TweenPosition.Begin(Instances.SettingsPanel, 0.0f, new Vector3(SettingsPanelOriginalPosition.x, SettingsPanelOriginalPosition.y, SettingsPanelOriginalPosition.z + 1000f));
		}
	}

	/**
	 * MouseHover
	 * */
	private void OnHover(GameObject obj, bool isOver){
		// While hidden, hover neither moves the bar nor updates IsObjectHover.
		if (!CurrentVisibility) {
			return;
		}

		if (isOver) {
			// Scene rows respond only while item 0 is focused, and Normal and Lightly only while
			// item 1 is focused. Strong and Classic move rows 2 and 3 of whichever list is
			// focused.
			if (obj == Scene_Selcetion_Normal_Btn) {
				if (FocusedMenuItemIndex == 0) {
					MoveOptionListBGTo(0);
				}
			} else if (obj == Scene_Selcetion_Cinema_Btn) {
				if (FocusedMenuItemIndex == 0) {
					MoveOptionListBGTo(1);
				}
			} else if (obj == Light_Effect_Strong_Btn) {
				MoveOptionListBGTo(2);
			} else if (obj == Light_Effect_Classic_Btn) {
				MoveOptionListBGTo(3);
			} else if (obj == Light_Effect_Normal_Btn) {
				if (FocusedMenuItemIndex == 1) {
					MoveOptionListBGTo(0);
				}
			} else if (obj == Light_Effect_Lightly_Btn) {
				if (FocusedMenuItemIndex == 1) {
					MoveOptionListBGTo(1);
				}
			} else {
				Debug.LogWarning("Obj not found!Please check it!!");
			}
		}
		// Set on both enter and exit, whichever object was hovered.
		PlayerVideoPlayerController.IsObjectHover = isOver;
	}

	private void OnClick(GameObject obj){
		if (!CurrentVisibility) {
			return;
		}
		// Saves the chosen scene so SetVisibility and UpdateOptionList can read it back, then
		// switches the live scene.
		if (Scene_Selcetion_Cinema_Btn == obj) {
			PlayerPrefs.SetString(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_CINEMA);
			GameObject.Find("FirstTimeEnterCinema").GetComponent<FirstTimeEnterCinema>().SetScene(FirstTimeEnterCinema.Scene.Cinema);
		} else if (obj == Scene_Selcetion_Normal_Btn) {
			PlayerPrefs.SetString(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_NORMAL);
			GameObject.Find("FirstTimeEnterCinema").GetComponent<FirstTimeEnterCinema>().SetScene(FirstTimeEnterCinema.Scene.Normal);
		}
	}

	/**
	 * MouseClick
	 * */
	private void OnMenuItemClick(GameObject obj){
		// A linear search maps the clicked object to its index; an object that is not a menu item
		// moves nothing.
		for (int i = 0; i < Settings_Item_Name.Length; i++) {
			if (obj == SettingsMenuItems[i]) {
				MoveBorderTo(i);
				break;
			}
		}

		// Each menu item also picks a scene, matched by object name: scene selection gives Normal,
		// light effect gives Cinema, and brightness gives Beach.
		if (obj.name.Equals("Settings_scene_selection")) {
			PlayerPrefs.SetString(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_NORMAL);
			GameObject.Find("FirstTimeEnterCinema").GetComponent<FirstTimeEnterCinema>().SetScene(FirstTimeEnterCinema.Scene.Normal);
		} else if (obj.name.Equals("Settings_light_effect")) {
			PlayerPrefs.SetString(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_CINEMA);
			GameObject.Find("FirstTimeEnterCinema").GetComponent<FirstTimeEnterCinema>().SetScene(FirstTimeEnterCinema.Scene.Cinema);
		} else if (obj.name.Equals("Settings_brightness")) {
			PlayerPrefs.SetString(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_BEACH);
			GameObject.Find("FirstTimeEnterCinema").GetComponent<FirstTimeEnterCinema>().SetScene(FirstTimeEnterCinema.Scene.Beach);
		} else {
			
		}
	}

	// Update is called once per frame
	void Update () {
	}

	/**
	 * 移动边框
	 * @param menuItemIndex 边框移动到的菜单项的索引
	 **/
	private void MoveBorderTo(int menuItemIndex){
		// This early return also skips UpdateOptionList, which is why SetVisibility sets
		// CurrentVisibility before calling here.
		if (!CurrentVisibility) {
			return;
		}

		//开始时间
		startTime = Time.time;
		//开始坐标（从当前所处的位置开始变化）
		Vector3 fromPos = SettingsButtonBorder.transform.localPosition;

		//指定菜单项移动至指定的位置
		switch (menuItemIndex) {
		// Indices outside 0 to 2 leave the border and focus unchanged, but the option lists are
		// still refreshed below.
		case 0:
			SettingsButtonBorder.transform.localPosition = SettingsBtnBorderOriginalPosition;
			FocusedMenuItemIndex = 0;
			break;
		case 1:
			SettingsButtonBorder.transform.localPosition = new Vector3(SettingsBtnBorderOriginalPosition.x + MoveLength, 
			                                                           SettingsBtnBorderOriginalPosition.y,
			                                                           SettingsBtnBorderOriginalPosition.z);
			FocusedMenuItemIndex = 1;
			break;
		case 2:
			// 30 is two MoveLength steps.
			SettingsButtonBorder.transform.localPosition = new Vector3(SettingsBtnBorderOriginalPosition.x + 30f, 
			                                                           SettingsBtnBorderOriginalPosition.y,
			                                                           SettingsBtnBorderOriginalPosition.z);
			FocusedMenuItemIndex = 2;
			break;
		default:
			break;
		}
		//完成时间
		endTime = Time.time;
		if (PlayerVideoPlayerConstants.IsSettingsOptionListSupported) {
			UpdateOptionList();
		}
	}

	private void UpdateOptionList(){
		if (!CurrentVisibility) {
			return;
		}

		// Only item 0 restores its highlight from the saved scene: Cinema gives row 1, and any
		// other value, including the default, gives row 0. Items 1 and 2 keep their last row.
		switch (FocusedMenuItemIndex) {
		case 0:
			string sceneKey = PlayerPrefs.GetString(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_DEFAULT);
			if (sceneKey.Equals(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_CINEMA)) {
				MoveOptionListBGTo(1);
			} else {
				MoveOptionListBGTo(0);
			}
			break;
		case 1:
			break;
		case 2:
			break;
		default:
			break;
		}

		// Enables only the focused item's UIPanel, so a single option list shows. Every OptionList
		// entry must have been found in Start; this method is called only when option lists are
		// supported.
		for (int i = 0; i < Settings_Item_Name.Length; i++) {
			if (i == FocusedMenuItemIndex) {
				OptionList[i].GetComponent<UIPanel>().enabled = true;
			} else {
				OptionList[i].GetComponent<UIPanel>().enabled = false;
			}

		}
	}

	private void MoveOptionListBGTo(int menuItemIndex){
		if (!CurrentVisibility) {
			return;
		}

		//开始时间
		startTime = Time.time;

		switch (menuItemIndex) {
		case 0:
			// Each case needs row ≤ count - 1. With 2 labels, rows 0 and 1 are accepted and row 2
			// is ignored, leaving the bar and FocusedOptionListItem as they were. With 0 labels
			// even row 0 is rejected.
			if (OptionListBG[FocusedMenuItemIndex] != null && 0 <= OptionListItemsCount[FocusedMenuItemIndex] - 1) {
				OptionListBG[FocusedMenuItemIndex].transform.localPosition = new Vector3(OptionListItemOriginalPosition.x, 
				                                                           OptionListItemOriginalPosition.y,
				                                                           OptionListItemOriginalPosition.z);
				FocusedOptionListItem[FocusedMenuItemIndex] = 0;
			}
			break;
		case 1:
			if (OptionListBG[FocusedMenuItemIndex] != null && 1 <= OptionListItemsCount[FocusedMenuItemIndex] - 1) {
				OptionListBG[FocusedMenuItemIndex].transform.localPosition = new Vector3(OptionListItemOriginalPosition.x, 
				                                                           OptionListItemOriginalPosition.y - OptionListBGMoveLength,
				                                                           OptionListItemOriginalPosition.z);
				FocusedOptionListItem[FocusedMenuItemIndex] = 1;
			}
			break;
		case 2:
			if (OptionListBG[FocusedMenuItemIndex] != null && 2 <= OptionListItemsCount[FocusedMenuItemIndex] - 1) {
				OptionListBG[FocusedMenuItemIndex].transform.localPosition = new Vector3(OptionListItemOriginalPosition.x, 
				                                                           OptionListItemOriginalPosition.y - OptionListBGMoveLength * 2,
				                                                           OptionListItemOriginalPosition.z);
				FocusedOptionListItem[FocusedMenuItemIndex] = 2;
			}
			break;
		case 3:
			if (OptionListBG[FocusedMenuItemIndex] != null && 3 <= OptionListItemsCount[FocusedMenuItemIndex] - 1) {
				// 99 equals three 33-unit steps, matching the spacing of the other rows.
				OptionListBG[FocusedMenuItemIndex].transform.localPosition = new Vector3(OptionListItemOriginalPosition.x, 
				                                                           OptionListItemOriginalPosition.y - 99f,
				                                                           OptionListItemOriginalPosition.z);
				FocusedOptionListItem[FocusedMenuItemIndex] = 3;
			}
			break;
		default:
			break;
		}
		//完成时间
		endTime = Time.time;
	}

	/// <summary>
	/// Static, so shared by every instance. It starts false, so Start hides the panel.
	/// </summary>
	public static bool CurrentVisibility = false;

	public void SetVisibility(bool visible){
		// Only panels on active objects are found, because the default search skips inactive ones.
		UIPanel[] panels = gameObject.GetComponentsInChildren<UIPanel>();
		foreach (UIPanel panel in panels)
		{
			panel.enabled = visible;
		}

		if (visible) {
			Instances.SettingsPanel.transform.localPosition = SettingsPanelOriginalPosition;
		} else {
			Instances.SettingsPanel.transform.localPosition = new Vector3(SettingsPanelOriginalPosition.x, SettingsPanelOriginalPosition.y, SettingsPanelOriginalPosition.z + 1000f);
		}
		// Must be set before MoveBorderTo, which does nothing while hidden.
		CurrentVisibility = visible;

		if (PlayerVideoPlayerConstants.IsSettingsOptionListSupported) {
			MoveBorderTo(FocusedMenuItemIndex);
		} else {
			// Without option lists the border shows the saved scene: Cinema gives 1, Beach gives
			// 2, and anything else gives 0.
			string key = PlayerPrefs.GetString(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_DEFAULT);
			int index = 0;
			if (key.Equals(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_CINEMA)) {
				index = 1;
			} else if (key.Equals(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_BEACH)) {
				index = 2;
			} else {
				index = 0;
			}
			MoveBorderTo(index);
		}
	}
}
