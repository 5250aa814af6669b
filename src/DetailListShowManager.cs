//视频管理类
using UnityEngine;
using System.Collections.Generic;

public class DetailListShowManager : MonoBehaviour, DetailListDataManager.DetailListDataListener
{

    private DetailListDataManager mDataManager;
    private DetailList detailList;
    private DetailListAdapter mDetailListAdapter;
    //当前类别的视频列表
    private List<DetailListItemMode> curlList;
    //通知服务器等待新数据
    private bool isLoading = false;
    //是否有更多数据
    private bool hasMoreData = false;
   
    private const int MAX_ITEM_COUNT = 100;

    public DetailListShowManager()
    {
    }

    #region Unity  Method

	/// <summary>
	/// Must run on the same GameObject as DetailList; a missing DetailList throws. It creates the
	/// data manager with itself as the listener and installs the adapter, so SetData and DetailList
	/// paging only work after this Start.
	/// </summary>
	void Start()
	{
        mDataManager = new DetailListDataManager(this);
		mDataManager.SetListener(this);
        detailList = this.gameObject.GetComponent<DetailList>();
        if (detailList == null)
        {
            Debug.LogError("GetComponent DetailList failed");
            throw
                new UnityException("GetComponent DetailList failed");
        }
        mDetailListAdapter = new DetailListAdapter(this, detailList);
	    detailList.SetAdapter(mDetailListAdapter);
	}

	// Update is called once per frame
	void Update ()
	{
        if (isLoading)
        {
        }

	}

    #endregion Unity Method
    
    public void SetData(string tvid, string cid)
    {
        mDataManager.GetDetailList(tvid, cid);
    }

    private void ShowDetailList(List<DetailListItemMode> list)
    {
        // curlList and the adapter share one list instance.
        curlList = list;
        mDetailListAdapter.DLItemList = list;
        detailList.NotifyDataSetChange();
        Debug.Log("ShowDetailList  ....  " + list.Count);
    }

    public void ClearData()
    {
        // Clears the shared list in place, so the adapter's Size becomes 0 without a new list.
        if(curlList != null){
            curlList.Clear();
        }
        mDetailListAdapter.DLItemList = curlList;
    }

    #region VideoListDataListener

    public void DetailListCallbcak(string key, List<DetailListItemMode> list, bool hasMoreData)
    {
        Debug.Log("DetailListCallbcak-  is null " + (list == null));
        this.hasMoreData = hasMoreData;
        // A null list, from an "error" reply or a count of zero, is ignored, and the previous
        // contents stay shown.
        if (list == null)
        {
            Debug.LogError("VideoListCallbcak-> Invalid parameter, list is null");
            return;
        }
        Debug.Log("VideoListCallbcak-> count " + list.Count);

        ShowDetailList(list);
    }
    #endregion VideoListDataListener
}
