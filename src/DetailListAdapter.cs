/*
 * Adapts a list of DetailListItemMode entries to DetailList's poster pool. Size reports the entry
 * count, getView copies one entry's name and model onto a poster's DetailListItem, and ClearView
 * empties and hides a poster.
 */
using UnityEngine;
using System.Collections.Generic;

public class DetailListAdapter :MBaseAdapter
{
    private List<DetailListItemMode> mDListModelList;
    private MonoBehaviour mMonoBehaviour;
    private DetailList mDetailList;
    private Dictionary<int, int> mUrlToItemIndexMap;


    public DetailListAdapter(MonoBehaviour behaviour, DetailList detailList)
    {
        mMonoBehaviour = behaviour;
        mDetailList = detailList;
        mDListModelList = new List<DetailListItemMode>();
        mUrlToItemIndexMap = new Dictionary<int, int>();
    }

    /// <summary>
    /// DetailListShowManager assigns the same list instance it keeps itself, so clearing that list
    /// in place also changes Size here.
    /// </summary>
    public List<DetailListItemMode> DLItemList
    {
        get
        {
            return mDListModelList;
        }
        set
        {
            mDListModelList = value;
        }
    }

    #region MBaseAdapter
    public int Size()
    {
        return mDListModelList.Count;
    }

    public void getView(int index, GameObject cell)
    {

        if (mDListModelList.Count <= 0)
        {
            Debug.Log("DetailListAdapter getView count is 0");
            return;
        }
        DetailListItem item = cell.GetComponent<DetailListItem>();
        // index must be below Count; DetailList only passes indices below Size.
        DetailListItemMode temp = mDListModelList[index];
        item.text = temp.Name;
        item.Model = temp;
    }

    public void ClearView(int index, GameObject gObj)
    {
        DetailListItem item = gObj.GetComponent<DetailListItem>();
        item.Clear();
        gObj.SetActive(false);
    }
    #endregion
}
