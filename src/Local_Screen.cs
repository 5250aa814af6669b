/*
 * Shows and hides the local video list. Every state change first forces vertical orientation.
 * ACTIVE hooks the local list controller, shows its root list, sets the video type to "localVideo"
 * and hides the network dialog. HIDDEN undoes the hooks, hides the arrows, resets paging to zero
 * and hides the root list.
 */
using UnityEngine;

public class Local_Screen : BScreen
{
    void Start()
    {
        
    }
    void OnButtonClick(GameObject obj)
    {
        
    }

    public override void SetState(VelbebexElementState newState,ScreenType LastScreen)
    {
        Debug.Log("Local_Screen SetState " + newState + " LastScreen= " + LastScreen);
        // This is set before either branch, so CurIsVertical stays true after hiding. List_Screen
        // restores its own saved value when it reactivates from a non-home screen.
        ObjectInstanceUtil.CurIsVertical = true;
        if (newState == VelbebexElementState.ACTIVE)
        {
            Debug.Log("Local_Screen register mImageLoader");

            ObjectInstanceUtil.mLocalListShowCtl.AddDelegation();
            ObjectInstanceUtil.mLocalListShowCtl.mVideoAdapter.mImageLoader.RegisterListener(ObjectInstanceUtil.mLocalListShowCtl.mVideoAdapter);
            ObjectInstanceUtil.mLocalListShowCtl.mRootListManager.ShowList();
            ObjectInstanceUtil.mLocalListShowCtl.SetVideoType("localVideo");
            NetDialogManager.Instance.ShowDialog(false);
        }
        if (newState == VelbebexElementState.HIDDEN)
        {

            // Teardown undoes the ACTIVE setup: the delegation is removed, the loader listener is
            // unregistered and the loader state is cleared.
            ObjectInstanceUtil.mLocalListShowCtl.RemoveDelegation();
            ObjectInstanceUtil.mLocalListShowCtl.mVideoAdapter.mChildListManager.SetPostersHoverFalse();
            ObjectInstanceUtil.mLocalListShowCtl.mVideoAdapter.mImageLoader.UnRegisterListener();
            ObjectInstanceUtil.mLocalListShowCtl.mVideoAdapter.mImageLoader.ClearState();

            ObjectInstanceUtil.mListLeftArrow.SetActive(false);
            ObjectInstanceUtil.mListRightArrow.SetActive(false);

            // Paging always resets here, unlike List_Screen, which resets only when LastScreen is
            // home.
            ObjectInstanceUtil.mLocalListShowCtl.curPage = 0;
            ObjectInstanceUtil.mLocalListShowCtl.curTotalPage = 0;
            ObjectInstanceUtil.mLocalListShowCtl.mRootListManager.HideList();
        }

        GameObject rootList;
    }
}
