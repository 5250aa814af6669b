/*
 * Click handler for a "more videos" entry. It sets the orientation from OrderType, copies ID and
 * TitleName into the online list controller as its video type and name, and then moves from the
 * home screen to the live list screen, where List_Screen reads them back.
 */
using UnityEngine;

public class MoreVideo : MonoBehaviour {

    public string ID;
    public string OrderType;
    public string TitleName;

    public string videoType = string.Empty;

    void Start()
    {
        UIEventListener.Get(gameObject).onClick = onClick;
    }

    void onClick(GameObject obj)
    {
        // Only the exact string "1" selects a vertical list; any other value selects horizontal.
        // OrderType must not be null, because Equals is called on it.
        if (OrderType.Equals("1"))
        {
            ObjectInstanceUtil.CurIsVertical = true;
        }
        else
        {
            ObjectInstanceUtil.CurIsVertical = false;
        }
        
        Debug.Log("MoreVideo-->CLick--> ID=" + ID + " Name= " + TitleName + " OrderType= " + OrderType);
        ObjectInstanceUtil.mOnlineListShowCtl.SetVideoType(ID);
        ObjectInstanceUtil.mOnlineListShowCtl.SetVideoName(TitleName);

        // The video type and name are set before the screen change, so List_Screen's ACTIVE
        // handling sees the new values.
        ScreenManager.Instance.GoToScreen(ScreenManager.Instance.VideoHomeScreen, ScreenManager.Instance.VideoLiveListScreen);
    }

}
