/*
 * Controls the movie title bar through static methods. Start caches the label, back button and tab
 * scroll view by scene path, so updateTitleContent works only after Start has run. Clicking back
 * calls ScreenManager.OnBack.
 */
using UnityEngine;

public class TitleBarManager : MonoBehaviour {
	private static GameObject titleObj;
	private static GameObject backObj;
	private static UILabel mLable;
	private static GameObject mTitleBarScrollView;
	private static LiveListMenuManager mMenuManager;

	void Start () {
		titleObj = GameObject.Find ("UI Root/Movie/TitleBar/Label");
		backObj = GameObject.Find ("UI Root/Movie/TitleBar/Back");
		mTitleBarScrollView = GameObject.Find("UI Root/Movie/TitleBar/TitleTabBarScrollView");
		mLable = titleObj.GetComponent <UILabel> ();
		mMenuManager = mTitleBarScrollView.GetComponent<LiveListMenuManager> ();
		UIEventListener.Get(backObj).onClick = onClick;
	}

	/// <summary>
	/// Shortcut with id "-1", no sub-title and an empty selected id.
	/// </summary>
	public static void  updateTitleContent(string title){
		updateTitleContent ("-1", title, false, string.Empty);
	}

	public static void updateTitleContent(string id, string title, bool hasSubTitle, string subSelectTitleId){
		Debug.Log ("toMore : " + hasSubTitle);
		// With a sub-title, the label shrinks to width 40 and moves left, and the tab bar is
		// built; without one, it is 200 wide and centred, and the tab bar is hidden.
		if (hasSubTitle) {
			mLable.width = 40;
			titleObj.transform.localPosition = new Vector3 (-80, 126.2f, 0);
			mMenuManager.initMenuTabBar (id, title, subSelectTitleId);
		} else {
			mLable.width = 200;
			titleObj.transform.localPosition = new Vector3 (0, 128, 0);
		}
		mTitleBarScrollView.SetActive (hasSubTitle);
		mLable.text = title;
	}

	void onClick(GameObject obj){
		ScreenManager.Instance.OnBack ();
	}
}
