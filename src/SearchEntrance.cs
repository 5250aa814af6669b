/*
 * Opens the search scene when this object, or the optional voice search object, is clicked, and
 * removes both click handlers when it is destroyed.
 */
using UnityEngine;

public class SearchEntrance : MonoBehaviour {

	public GameObject mVoiceSearch;
	
	void Start () {
		UIEventListener.Get(gameObject).onClick += OnSearchStart;

		if (mVoiceSearch != null) {
			UIEventListener.Get(mVoiceSearch).onClick += OnSearchStart;
		}
	}

	void OnSearchStart(GameObject go)
	{
		VelbebexDebug.Log ("OnSearchStart");
		// A nonzero FlyScreenMark is reset to 0 before the search scene is created.
		if(IOSAPI.FlyScreenMark!=0){	
			IOSAPI.FlyScreenMark=0;
			VelbebexDebug.Log("destroyFlyScreenSocket----IOSAPI.FlyScreenMark="+IOSAPI.FlyScreenMark);	
		} 
		SceneManager.instance.CreatScene(SceneManager.SceneTypePrefabs.search);
	}

	/// <summary>
	/// The handlers are removed with -= so a shared UIEventListener does not keep calling into this
	/// destroyed component.
	/// </summary>
	void OnDestroy(){
		if(UIEventListener.Get(gameObject).onClick != null)
		{
			UIEventListener.Get(gameObject).onClick -= OnSearchStart;
		}

		if (mVoiceSearch != null) {
			if(UIEventListener.Get(mVoiceSearch).onClick != null)
			{
				UIEventListener.Get(mVoiceSearch).onClick -= OnSearchStart;
			}
		}

	}
}
