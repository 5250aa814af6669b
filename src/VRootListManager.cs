/*
 * Pages a vertical video list left and right using three list panels handed to the base class.
 * Arrow input comes from InputManager events or the A and D keys. It passes guards on orientation,
 * loading, the current screen and running animations, then checks page bounds on the live or local
 * list controller. If the bounds allow it, it calls the base class's turn and asks that controller
 * for the neighbouring page. Each public method hands the three panels to the base class through
 * InitObject before calling the matching P method.
 */
using UnityEngine;

public class VRootListManager : BaseRootListManager
{
    private const string TAG = "VRootListManager";

    public  GameObject vlist1Obj;
    public  GameObject vlist2Obj;
    public  GameObject vlist3Obj;

    public ScreenType curScreenID;

    Vector3 vPosLeft;
    Vector3 vPosCenter;
    Vector3 vPosRight;
    bool childAnimflag = false;
    private void Awake()
    {
        // The panels' starting local positions are captured once here. ShowList later passes them
        // to InitPos as the left, center and right positions.
        vPosLeft = vlist1Obj.transform.localPosition;
        vPosCenter = vlist2Obj.transform.localPosition;
        vPosRight = vlist3Obj.transform.localPosition;

        // These static events fire whatever screen is shown. The curScreenID check in OnLeft and
        // OnRight limits paging to this manager's screen.
        InputManager.OnLeft += OnLeft;
        InputManager.OnRight += OnRight;
    }
    private void Start()
    {
    }

    private void Update()
    {
        // A and D call the same handlers as the input events, so the same guards apply.
        if (Input.GetKeyDown(KeyCode.A))
        {
            Debug.Log("VRootListManager--> left arrow down");
            OnLeft();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            Debug.Log("VRootListManager--> Right arrow down");
            OnRight();
        }
    }

    void OnLeft()
    {
        if (!ObjectInstanceUtil.CurIsVertical || ListLoadingCtl.GetLoadingState() 
            || ScreenManager.Instance.CurrentScreenID != curScreenID || GlobalClass.ListAnimationRunning
            || childAnimflag)
        {
            return;
        }

        TurnToLastPage();
    }

    void OnRight()
    {
        // Unlike OnLeft, going right is also blocked while a network dialog is showing.
        if (!ObjectInstanceUtil.CurIsVertical || ListLoadingCtl.GetLoadingState() 
            || ScreenManager.Instance.CurrentScreenID != curScreenID || GlobalClass.ListAnimationRunning
            || childAnimflag || NetDialogManager.Instance.IsShowingDialog)
        {
            return;
        }
        TurnToNextPage();
    }


    public void ClearState()
    {
        ResetP();

        ClearStateP();
    }

    public void ChangeStyles()
    {
        ChangeStylesP();
    }

    public void ShowList()
    {
        ObjectInstanceUtil.vRootListObj.SetActive(true);

        InitObject(vlist1Obj, vlist2Obj, vlist3Obj);

        InitPos(vPosLeft, vPosCenter, vPosRight);

        ResetP();

        ShowBothSideList();
    }

    public void HideList()
    {
        // The root object is set active here too, and the hiding itself is left to
        // HideBothSideList.
        ObjectInstanceUtil.vRootListObj.SetActive(true);

        InitObject(vlist1Obj, vlist2Obj, vlist3Obj);
        HideBothSideList();
    }

    public void SetAdapter(MBaseAdapter adapter)
    {
        InitObject(vlist1Obj, vlist2Obj, vlist3Obj);
        SetAdapterP(adapter);
    }

    public void NotifyDataSetChange(int page)
    {
        InitObject(vlist1Obj, vlist2Obj, vlist3Obj);
        NotifyDataSetChangeP(page);
    }

    public ChildListManager GetCurShowChildListManager()
    {
        InitObject(vlist1Obj, vlist2Obj, vlist3Obj);
        return GetCurShowChildListManagerP();
    }

    private bool NextPageConditionOK()
    {
        bool result = true;

        switch (curScreenID)
        {
            case ScreenType.VideoLiveListScreen:

                // On page 3 of 3, 3+1 > 3, so the next page is refused. Any screen other than live
                // or local always refuses.
                if (ObjectInstanceUtil.mOnlineListShowCtl.curPage + 1 > ObjectInstanceUtil.mOnlineListShowCtl.curTotalPage)
                {
                    result = false;
                }

                break;
            case ScreenType.VideoLocalScreen:

                if (ObjectInstanceUtil.mLocalListShowCtl.curPage + 1 > ObjectInstanceUtil.mLocalListShowCtl.curTotalPage)
                {
                    result = false;
                }

                break;
            default:
                return false;
        }

        return result;
    }

    private bool LastPageConditionOK()
    {
        bool result = true;

        switch (curScreenID)
        {
            case ScreenType.VideoLiveListScreen:

                // Going back is refused only on page 1 or below, since 1-1 < 1.
                if (ObjectInstanceUtil.mOnlineListShowCtl.curPage-1 < 1)
                {
                    result = false;
                }
                break;
            case ScreenType.VideoLocalScreen:

                if (ObjectInstanceUtil.mLocalListShowCtl.curPage-1 < 1)
                {
                    result = false;
                }
                break;
            default:
                return false;
        }

        return result;
    }

    private void TurnToLastPage()
    {
        // childAnimflag blocks new turns while this one runs, and it is cleared on every exit,
        // including the refused case below.
        childAnimflag = true;

        if (!LastPageConditionOK())
        {
            ToastManager.Instance.Show(-113);
            childAnimflag = false;
            return;
        }

        InitObject(vlist1Obj, vlist2Obj, vlist3Obj);
		// Paging back calls TurnRight, the opposite of TurnToNextPage's TurnLeft, before the
		// earlier page's data is requested.
		TurnRight();

        switch (curScreenID)
        {
            case ScreenType.VideoLiveListScreen://request on screen items

                ObjectInstanceUtil.mOnlineListShowCtl.RequestLastPageData();

                break;
            case ScreenType.VideoLocalScreen://request in screen items

                ObjectInstanceUtil.mLocalListShowCtl.RequestLastPageData();

                break;
            default:
                Debug.LogError("unknown screnn: id is " + curScreenID);
                break;
        }

        childAnimflag = false;
    }

    private void TurnToNextPage()
    {
        childAnimflag = true;

        if (!NextPageConditionOK())
        {
            ToastManager.Instance.Show(-103);
            childAnimflag = false;
            return;
        }

        InitObject(vlist1Obj, vlist2Obj, vlist3Obj);
		TurnLeft();

        switch (curScreenID)
        {
            case ScreenType.VideoLiveListScreen://request on screen items

                ObjectInstanceUtil.mOnlineListShowCtl.RequestNextPageData();

                break;
            case ScreenType.VideoLocalScreen://request in screen items

                ObjectInstanceUtil.mLocalListShowCtl.RequestNextPageData();

                break;
            default:
                Debug.LogError("unknown screnn: id is " + curScreenID);
                break;
        }

        childAnimflag = false;
    }

}
