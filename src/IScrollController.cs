/*
 * Contract a scrolling list uses to count rows, fetch each row's data, bind a row object and
 * request or confirm more rows.
 */
using UnityEngine;

/// <summary>
/// 滚动列表数据接口
/// </summary>
public interface IScrollController
{
    int SCDataCount();
    object SCGetData(int dataIndex);
    void SCRowItemDataUpdate(GameObject go, int wrapIndex, int realIndex);
    void SCGetMoreDatas();
    void SCOnGetMoreDatasSuccess();
}
