/*
 * Shows and hides the online video list. ACTIVE hooks the list controller's delegation and
 * registers its adapter with the image loader. Coming from the home screen, it shows the vertical
 * or horizontal root list according to CurIsVertical, stores the video type as the selected menu
 * item, sets the title and requests data. Coming from any other screen, it rebuilds the title from
 * the stored menu item, resets the arrows and restores the saved orientation. HIDDEN saves the
 * orientation, undoes the hooks, hides the dialog and arrows, and resets paging only when
 * LastScreen is home.
 */
using UnityEngine;
using BestHTTP;

public class List_Screen : BScreen
{
    bool isVerticalList;
    void Start()
    {

    }

    void Update()
    {

    }

    public override void SetState(VelbebexElementState newState, ScreenType LastScreen)
    {
        
        Debug.Log("List_Screen SetState " + newState);

        GameObject rootList;
        // The name and type are whatever was last set on the online list controller, for example
        // by MoreVideo.onClick through SetVideoType and SetVideoName.
        string videoName = ObjectInstanceUtil.mOnlineListShowCtl.GetVideoName();
        string videoType = ObjectInstanceUtil.mOnlineListShowCtl.GetVideoType();
        Debug.Log("List_Screen videoType " + videoType + " videoName= " + videoName);
        if (newState == VelbebexElementState.ACTIVE)
        {
            ObjectInstanceUtil.mOnlineListShowCtl.AddDelegation();
            Debug.Log("List_Screen register mImageLoader");

            // This registration is paired with UnRegisterListener and ClearState in the HIDDEN
            // branch.
            ObjectInstanceUtil.mOnlineListShowCtl.mVideoAdapter.mImageLoader.RegisterListener(ObjectInstanceUtil.mOnlineListShowCtl.mVideoAdapter);
            
            if (LastScreen == ScreenType.VideoHomeScreen)
            {
                if (ObjectInstanceUtil.CurIsVertical)
                {
                    ObjectInstanceUtil.mVRootListManager.ShowList();
                }
                else
                {
                    ObjectInstanceUtil.mHRootListManager.ShowList();
                }
                // The stored type is what the else branch later uses for the title when this
                // screen comes back from somewhere other than home.
                ObjectInstanceUtil.curSelectMenuItemId = videoType;

                TitleBarManager.updateTitleContent(videoType,videoName,true, videoType);
                ObjectInstanceUtil.mOnlineListShowCtl.RequestNetData();
            }
            else
            {
                string curSelectSubId = ObjectInstanceUtil.curSelectMenuItemId;
                Debug.Log("List_Screen curSelectSubId: " + curSelectSubId + " videoName= " + videoName);
                TitleBarManager.updateTitleContent(videoType, videoName, true, curSelectSubId);
                ObjectInstanceUtil.mOnlineListShowCtl.ResetArrowStatus();

                // Restores the orientation saved in the HIDDEN branch. This undoes changes made
                // while away, such as Local_Screen forcing CurIsVertical to true.
                ObjectInstanceUtil.CurIsVertical = ObjectInstanceUtil.LastIsVertical;
            }


        }
        if (newState == VelbebexElementState.HIDDEN)
        {

            // Saved first, so the orientation in use while this screen was visible can be restored
            // on a later return from a non-home screen.
            ObjectInstanceUtil.LastIsVertical = ObjectInstanceUtil.CurIsVertical;
            ObjectInstanceUtil.mOnlineListShowCtl.mVideoAdapter.mChildListManager.SetPostersHoverFalse();
            ObjectInstanceUtil.mOnlineListShowCtl.RemoveDelegation();
            ObjectInstanceUtil.mOnlineListShowCtl.mVideoAdapter.mImageLoader.UnRegisterListener();
            ObjectInstanceUtil.mOnlineListShowCtl.mVideoAdapter.mImageLoader.ClearState();

            NetDialogManager.Instance.ShowDialog(false);

            ObjectInstanceUtil.mListLeftArrow.SetActive(false);
            ObjectInstanceUtil.mListRightArrow.SetActive(false);

            // Paging goes back to zero and the root list is hidden only on this path; from other
            // screens, the page position and the visible list are kept.
            if (LastScreen == ScreenType.VideoHomeScreen)
            {
                ObjectInstanceUtil.mOnlineListShowCtl.curPage = 0;
                ObjectInstanceUtil.mOnlineListShowCtl.curTotalPage = 0;
                // CurIsVertical decides which root list is hidden, the same choice that ShowList
                // used.
                if (ObjectInstanceUtil.CurIsVertical)
                {
                    ObjectInstanceUtil.mVRootListManager.HideList();
                }
                else
                {
                    ObjectInstanceUtil.mHRootListManager.HideList();
                }
            }
        }
    }

}
