/*
 * On click, shows the loading view and calls startScanFile on the platform activity. When
 * ScanFinish runs and loading was not cancelled, the local list reloads from page 1.
 */
using UnityEngine;

public class ScanBtn : MonoBehaviour {
    bool isCancelLoading = false;
    // Use this for initialization
    void Start () {
        UIEventListener.Get(gameObject).onClick += onClick;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    private void onClick(GameObject obj)
    {
        isCancelLoading = false;
        ListLoadingCtl.Instance.ShowLoadingView(true);
        // Each click adds the cancel handler, and a cancel or an uncancelled finish removes it, so
        // a second click in between adds it twice.
        ListLoadingCtl.OnCancelLoading += OnCancelLoading;
        bool state = PicoUnityActivity.CallObjectMethod("startScanFile");
    }

    public void ScanFinish()
    {
        Debug.Log("ScanFinish->scan local video finished");
        if (!isCancelLoading)
        {
            ObjectInstanceUtil.mLocalListShowCtl.GetLoalVideoList();
            ListLoadingCtl.OnCancelLoading -= OnCancelLoading;
        }
        
    }

    private void OnCancelLoading()
    { 
        isCancelLoading = true;
        ListLoadingCtl.OnCancelLoading -= OnCancelLoading;
        Debug.Log("ScanBtn->OnCancelLoading: isCancelLoading = " + isCancelLoading);
    }
}
