using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of posters shown through a fixed pool of rows: the BaseScrollRow children of this object,
/// in their order. Row slot i shows data row mFirstRow + i, so the pool is a window that scrolling
/// moves over the data list; items past the end of the data hide themselves.
/// The scroll bar's value is the scroll position: 0 shows the first rows and 1 the last ones. The bar
/// reaching 1 is the end of the list: onGetMoreData asks the owner for the next page, which the owner
/// appends to the same list before calling SCOnGetMoreDatasSuccess.
/// </summary>
public class ScrollController : MonoBehaviour, IScrollController
{
    /// <summary>
    /// Asks for the next page. True means there is no more data to come.
    /// </summary>
    public delegate bool OnGetMoreData();

    public OnGetMoreData onGetMoreData;
    /// <summary>
    /// Shows (true) or hides (false) the loading sign while a page asked for is on its way.
    /// </summary>
    public Action<bool> onLoading;
    public UIScrollBar mScrollBar;

    private BaseScrollRow[] mRows;
    private List<BaseModel> mDataList;
    private int mFirstRow;
    // A page has been asked for and has not arrived yet.
    private bool mIsLoading;
    // The owner said that no page is left; cleared by the next InitDataList.
    private bool mNoMoreData;
    // Set while this class moves the bar itself, so that its own change is not taken as a scroll.
    private bool mSettingBar;

    void Awake()
    {
        InitRows();
    }

    /// <summary>
    /// Runs once, at Awake or at the first call made while the object has not woken yet.
    /// </summary>
    void InitRows()
    {
        if (mRows != null)
            return;
        mRows = GetComponentsInChildren<BaseScrollRow>(true);
        for (int i = 0; i < mRows.Length; i++)
        {
            mRows[i].Init(this);
        }
        if (mScrollBar != null)
            mScrollBar.onChange.Add(new EventDelegate(OnScrollBarChange));
    }

    /// <summary>
    /// Shows list, the list that the owner keeps and appends pages to. isReset false keeps the scroll
    /// position (going back to the screen, or a list rebuilt in place).
    /// </summary>
    public void InitDataList(List<BaseModel> list, bool isReset = true)
    {
        InitRows();
        mDataList = list;
        mIsLoading = false;
        mNoMoreData = false;
        if (isReset)
            mFirstRow = 0;
        RefreshScrollView();
    }

    /// <summary>
    /// Shows the list again after it changed in place (an item deleted, a page appended), keeping the
    /// scroll position as far as the list still reaches. The list is then shown, so the loading sign
    /// goes unless a page is still on its way (the owner shows it before deleting an item in place).
    /// </summary>
    public void RefreshScrollView()
    {
        InitRows();
        mFirstRow = Mathf.Clamp(mFirstRow, 0, MaxFirstRow());
        for (int i = 0; i < mRows.Length; i++)
        {
            SCRowItemDataUpdate(mRows[i].gameObject, i, mFirstRow + i);
        }
        UpdateScrollBar();
        if (!mIsLoading && onLoading != null)
            onLoading(false);
    }

    /// <summary>
    /// Plays the rows' entry animation.
    /// </summary>
    public void PlayAnimat()
    {
        InitRows();
        for (int i = 0; i < mRows.Length; i++)
        {
            ScrollRowView row = mRows[i] as ScrollRowView;
            if (row != null)
                row.ItemMoveAnimat();
        }
    }

    #region IScrollController

    public int SCDataCount()
    {
        return mDataList == null ? 0 : mDataList.Count;
    }

    public object SCGetData(int dataIndex)
    {
        if (mDataList == null || dataIndex < 0 || dataIndex >= mDataList.Count)
            return null;
        return mDataList[dataIndex];
    }

    /// <summary>
    /// Binds the row object go, in pool slot wrapIndex, to data row realIndex.
    /// </summary>
    public void SCRowItemDataUpdate(GameObject go, int wrapIndex, int realIndex)
    {
        BaseScrollRow row = go.GetComponent<BaseScrollRow>();
        if (row != null)
            row.UpdateData(realIndex);
    }

    /// <summary>
    /// Asks the owner for the next page, once at a time, and shows the loading sign until it arrives.
    /// A page the owner already holds may arrive during the call.
    /// </summary>
    public void SCGetMoreDatas()
    {
        if (mIsLoading || mNoMoreData || onGetMoreData == null)
            return;
        VelbebexDebug.Log("ScrollController: end of the list, asking for more data");
        mIsLoading = true;
        if (onGetMoreData())
        {
            mIsLoading = false;
            mNoMoreData = true;
        }
        else if (mIsLoading && onLoading != null)
        {
            onLoading(true);
        }
    }

    /// <summary>
    /// The owner has appended the page asked for to the list.
    /// </summary>
    public void SCOnGetMoreDatasSuccess()
    {
        mIsLoading = false;
        if (onLoading != null)
            onLoading(false);
        RefreshScrollView();
    }

    #endregion

    int ItemsPerRow()
    {
        return mRows.Length == 0 ? 0 : mRows[0].ItemCount;
    }

    int RowCount()
    {
        int perRow = ItemsPerRow();
        if (perRow == 0)
            return 0;
        return (SCDataCount() + perRow - 1) / perRow;
    }

    // The first row shown when the list is scrolled to its end.
    int MaxFirstRow()
    {
        return Mathf.Max(0, RowCount() - mRows.Length);
    }

    // Puts the bar where the rows shown are.
    void UpdateScrollBar()
    {
        if (mScrollBar == null)
            return;
        int max = MaxFirstRow();
        mSettingBar = true;
        mScrollBar.value = max > 0 ? (float)mFirstRow / max : 0f;
        mSettingBar = false;
    }

    // The bar was moved: show the rows at its position, and at the end ask for more.
    void OnScrollBarChange()
    {
        if (mSettingBar)
            return;
        int firstRow = Mathf.RoundToInt(mScrollBar.value * MaxFirstRow());
        if (firstRow != mFirstRow)
        {
            mFirstRow = firstRow;
            for (int i = 0; i < mRows.Length; i++)
            {
                SCRowItemDataUpdate(mRows[i].gameObject, i, mFirstRow + i);
            }
        }
        if (mScrollBar.value >= 1f)
            SCGetMoreDatas();
    }
}
