/*
 * Opens the screen chosen by screenId when this object is clicked. GetScreenByType maps the enum
 * to ScreenManager's screen instance and passes it to GoToScreen.
 */
using UnityEngine;
using DG.Tweening;

public class SwitchToOther : MonoBehaviour {
	public ScreenType screenId;

	void Start () {
		UIEventListener.Get(this.gameObject).onClick += onClick;
	}

	void Update () {	}

	void onClick(GameObject obj){
		ScreenManager.Instance.GoToScreen (this.GetScreenByType (this.screenId));
	}

	BScreen GetScreenByType(ScreenType screenId){
		switch (screenId) {
		case ScreenType.VideoLocalScreen:
			return ScreenManager.Instance.VideoLocalScreen;
		case ScreenType.VideoFavoriteScreen:
			return ScreenManager.Instance.VideoFavoriteScreen;
		case ScreenType.VideoHistoryScreen:
			return ScreenManager.Instance.VideoHistoryScreen;
		case ScreenType.VideoDownloadScreen:
			return ScreenManager.Instance.VideoDownloadScreen;
		// Any other ScreenType value opens the local video screen.
		default:
			return ScreenManager.Instance.VideoLocalScreen;
		}
	}
}
