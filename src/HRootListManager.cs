/*
 * Drives the three-list carousel for one screen. Awake records the lists' scene positions as the
 * left, center and right slots and subscribes to InputManager's left and right events, and the A
 * and D keys in Update serve as a second input source. A left input requests the previous page and
 * a right input the next one. Each checks the screen state, then the page bounds, then rotates the
 * lists through BaseRootListManager and asks mOnlineListShowCtl for data. Most public entry points
 * call InitObject first; ClearState and ChangeStyles do not, so another entry point must have run
 * before them.
 */
using UnityEngine;

/// <summary>
/// 父节点的list管理类
/// </summary>
public class HRootListManager : BaseRootListManager
{
	private const string TAG = "HRootListManager";
	public GameObject hlist1Obj;
	public GameObject hlist2Obj;
	public GameObject hlist3Obj;
	private Vector3 hPosLeft;
	private Vector3 hPosCenter;
	private Vector3 hPosRight;
    private bool childAnimflag = false;
	public ScreenType curScreenID;

	void Awake ()
	{
        // The positions of hlist1Obj to hlist3Obj at Awake become the left, center and right
        // slots, so the scene must place them in that order.
        hPosLeft = hlist1Obj.transform.localPosition;
		hPosCenter = hlist2Obj.transform.localPosition;
		hPosRight = hlist3Obj.transform.localPosition;
		Debug.Log ("HRootListManager--> posLeft-- X: " + hPosLeft.x + "-- Y: " + hPosLeft.y + "-- Z: " + hPosLeft.z);
		Debug.Log ("HRootListManager--> posCenter-- X: " + hPosCenter.x + "-- Y: " + hPosCenter.y + "-- Z: " + hPosCenter.z);
		Debug.Log ("HRootListManager--> posRight-- X: " + hPosRight.x + "-- Y: " + hPosRight.y + "-- Z: " + hPosRight.z);
        InputManager.OnLeft += OnLeft;
        InputManager.OnRight += OnRight;
    }
	
	void Start ()
	{

	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.A)) {
            Debug.Log("HRootListManager--> left arrow down");
            OnLeft ();
		}
		if (Input.GetKeyDown (KeyCode.D)) {
            Debug.Log("HRootListManager--> Right arrow down");
            OnRight ();
		}
	}


	/**
	 * 向左移动
	 */
	private void OnLeft ()
	{
		// avoid vertical response
        if ((ObjectInstanceUtil.CurIsVertical) || (ListLoadingCtl.GetLoadingState()) || (ScreenManager.Instance.CurrentScreenID != curScreenID))
		{
			return;
		}
		// childAnimflag is true only while TurnToLastPage or TurnToNextPage is executing.
		if (GlobalClass.ListAnimationRunning || childAnimflag)
		{
		    return;
		}

		TurnToLastPage ();
	}

	/**
	 * 向右移动
	 */
	private void OnRight ()
	{
        // avoid vertical response
        if ((ObjectInstanceUtil.CurIsVertical) || (ListLoadingCtl.GetLoadingState()) || (ScreenManager.Instance.CurrentScreenID != curScreenID))
        {
			return;
		}
		// Only the next-page direction also waits for a network dialog to close.
		if (GlobalClass.ListAnimationRunning || childAnimflag || NetDialogManager.Instance.IsShowingDialog)
        {
		    return;
		}

		TurnToNextPage ();
	}

	public void ClearState ()
	{
		ResetP ();
		ClearStateP ();
	}

	public void ChangeStyles ()
	{
		ChangeStylesP ();
	}

	public void ShowList ()
	{
		InitObject (hlist1Obj, hlist2Obj, hlist3Obj);
		InitPos (hPosLeft, hPosCenter, hPosRight);
		ResetP ();
		ShowBothSideList ();
	}

	public void HideList ()
	{
		InitObject (hlist1Obj, hlist2Obj, hlist3Obj);
		HideBothSideList ();
	}


	#region INTERFACE_API

	public void SetAdapter (MBaseAdapter adapter)
	{
		InitObject (hlist1Obj, hlist2Obj, hlist3Obj);
		SetAdapterP (adapter);
	}

	public void NotifyDataSetChange (int page)
	{
		InitObject (hlist1Obj, hlist2Obj, hlist3Obj);
		NotifyDataSetChangeP (page);
	}

	public ChildListManager GetCurShowChildListManager ()
	{
		InitObject (hlist1Obj, hlist2Obj, hlist3Obj);
		return GetCurShowChildListManagerP ();
	}
	#endregion

	///<summary>
	///Determining whether to turn the next page
	///</summary>
	private bool NextPageConditionOK ()
	{
		bool flag = true;

		switch (curScreenID)
		{
		    case ScreenType.VideoLiveListScreen:
		        // Example: page 3 of 3 gives 4 > 3, so there is no next page; screens other than
		        // VideoLiveListScreen never page.
		        if ((ObjectInstanceUtil.mOnlineListShowCtl.curPage + 1) > ObjectInstanceUtil.mOnlineListShowCtl.curTotalPage)
		        {
		            flag = false;
		        }

		        break;
		    default:
		        flag = false;
		        break;
		}


		return flag;
	}


	///<summary>
	///Determining whether to turn the last page
	///</summary>
	private bool LastPageConditionOK ()
	{
		bool flag = true;

		switch (curScreenID)
		{
		    case ScreenType.VideoLiveListScreen:
		        // Page 1 gives 0 < 1, so there is no previous page; pages count from 1.
		        if ((ObjectInstanceUtil.mOnlineListShowCtl.curPage - 1) < 1)
		        {
		            flag = false;
		        }
		        break;
		    default:
		        flag = false;
		        break;
		}

		return flag;
	}


	/**
	 * show last page, op is request data
	 */
	private void TurnToLastPage ()
	{
		Debug.Log ("HRootListManager-->TurnToNextPage curScreenID= " + curScreenID);
        childAnimflag = true;
        if (!LastPageConditionOK ())
		{
			// Shows a toast and returns without moving the lists.
			ToastManager.Instance.Show (-113);
            childAnimflag = false;
            return;
		}

		// InitObject rebinds the fields, then TurnRight brings the left list into the center
		// before the previous page's data is requested.
		InitObject (hlist1Obj, hlist2Obj, hlist3Obj);
		TurnRight ();

		switch (curScreenID) {
            case ScreenType.VideoLiveListScreen:
                ObjectInstanceUtil.mOnlineListShowCtl.RequestLastPageData();
                break;
            // Do not have other screen to do this
            default:
                Debug.LogError("unknown screnn: id is " + curScreenID);
		        break;
		}
        childAnimflag = false;

	}


	/**
	 * show next page, op is request data
	 */
	private void TurnToNextPage ()
	{
		Debug.Log ("HRootListManager-->TurnToNextPage curScreenID= " + curScreenID);
        childAnimflag = true;
        if (!NextPageConditionOK ())
		{
			ToastManager.Instance.Show (-103);
            childAnimflag = false;
            return;
		}

		InitObject (hlist1Obj, hlist2Obj, hlist3Obj);
		// Next page: TurnLeft brings the right list into the center before the data request.
		TurnLeft ();

		switch (curScreenID) {
		    case ScreenType.VideoLiveListScreen:
		        ObjectInstanceUtil.mOnlineListShowCtl.RequestNextPageData();
		        break;
            // Do not have other screen to do this
            default:
                Debug.LogError("unknown screnn: id is " + curScreenID);
		        break;
		}
        childAnimflag = false;
    }
}
