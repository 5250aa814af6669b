/*
 * Asks the native side for a JSON video list, converts each entry into a model tagged "local", and
 * passes the list to the child grid through a LocalVideoAdapter.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class LocalVideoLoadManager : MonoBehaviour {
    List<MVideoModel> mVideoModelList;
    public CustomGrid grid;
	LocalVideoAdapter mAdapter;
	// Use this for initialization

	void Start () {
		  Debug.Log("localvideo  Start");
		    // This replaces any grid assigned in the inspector with the first one found among the
		    // children.
		    grid = GetComponentInChildren<CustomGrid>();
		    mVideoModelList = new List<MVideoModel>();
		    initVideoList();
		    mAdapter = new LocalVideoAdapter(this);
		    mAdapter.Init();
		    mAdapter.MVideoModelList = mVideoModelList; 
		    grid.MBaseAdpter = mAdapter;
	}
	
	private void initVideoList(){
		string jsonStr = null;
		bool result = false;
		result = PicoUnityActivity.CallObjectMethod<string>(ref jsonStr, "getVideoListJson");
		
		Debug.Log("videoList : " + jsonStr);
		// If the call fails or returns null, the list stays empty and the grid gets an adapter
		// with no items.
		if (result && jsonStr != null)
		{
			JsonData data = JsonMapper.ToObject (jsonStr);
			JsonData list = data ["VideoList"];
			for (int i = 0; i < list.Count; i++) {
				JsonData videoJsonObj = list[i];
				MVideoModel model = MVideoModel.parserVideoJson(videoJsonObj);
				// The adapter loads the thumbnail and plays the file by this tag.
				model.VideoModelTag = "local";
				mVideoModelList.Add(model);
			}
		}
	}
	

	// Update is called once per frame
	void Update () {
	
	}
}
