/*
 * Routes a video type string to the list controller for that type through ObjectInstanceUtil.
 */
using UnityEngine;
using System;

public class ListMainManager : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    public void SetVideoType(string type)
    {
        // Matching is exact and case-sensitive. "Recommand" does nothing, and any other unmatched
        // string goes to the online list controller. A null type throws on Equals.
        if (type.Equals("Recommand"))
        {
        }
        else if (type.Equals("localVideo"))
        {
            ObjectInstanceUtil.mLocalListShowCtl.SetVideoType(type);
        }
        else if (type.Equals("Favourite"))
        {
            ObjectInstanceUtil.mFavouriteListShowCtl.SetVideoType(type);
        }
        else if (type.Equals("History"))
        {
            ObjectInstanceUtil.mHistoryListShowCtl.SetVideoType(type);
        }
        else if (type.Equals("Download"))
        {
            ObjectInstanceUtil.mDownloadListShowCtl.SetVideoType(type);
        }
        else
        {
            ObjectInstanceUtil.mOnlineListShowCtl.SetVideoType(type);
        }
    }
}
