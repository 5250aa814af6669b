/*
 * Holds one video-browsing state as seven string fields, all empty at construction and after
 * ClearState. EqualsTo compares them in the fixed order type, style, order, limit, page,
 * itemListShow, keyword, and returns the code of the first difference. A difference in a later
 * field is therefore hidden behind an earlier one. Clone copies every field, and IsValid requires
 * only type and style.
 */
using System;

public class VideoStateModel
{
    /// <summary>
    /// Zero means equal, and each kind of difference has its own negative code from -1 to -9.
    /// </summary>
    public const int CODE_ALL_EQUAL = 0x0000;
    public const int CODE_ALL_NOT_EQUAL = -0x0001;
    public const int CODE_TYPE_NOT_EQUAL = -0x0002;
    public const int CODE_STYLE_NOT_EQUAL = -0x0003;
    public const int CODE_ORDER_NOT_EQUAL = -0x0004;
    public const int CODE_LIMIT_NOT_EQUAL = -0x0005;
    public const int CODE_PAGE_GREATER = -0x0006;
    public const int CODE_PAGE_NOT_EQUAL = -0x0007;
    public const int CODE_ITEMLISTSHOW_NOT_EQUAL = -0x0008;
    public const int CODE_KEYWORD_NOT_EQUAL = -0x0009;

    /// <summary>
    /// These fields are public and can be set to null. EqualsTo calls Equals on this instance's
    /// fields, so a null field here that is reached throws, while a null on the other side only
    /// counts as a difference.
    /// </summary>
    public string type;
    public string style;
    public string order;
    public string limit;
    public string page;
    public string itemListShow;
    public string keyword;

    public VideoStateModel()
    {
        type = string.Empty;
        style = string.Empty;
        order = string.Empty;
        limit = string.Empty;
        page = string.Empty;
        itemListShow = string.Empty;
        keyword = string.Empty;
    }

    /*
     *  判断两次检索的状态对象是否相等
     */
    public int EqualsTo(VideoStateModel stateTagModel)
    {
        if (stateTagModel == null)
        {
            return CODE_ALL_NOT_EQUAL;
        }

        // 类型不相同
        if (!type.Equals(stateTagModel.type))
        {
            return CODE_TYPE_NOT_EQUAL;
        }

        // 风格不相同
        if (!style.Equals(stateTagModel.style))
        {
            return CODE_STYLE_NOT_EQUAL;
        }

        // 排序方式不同
        if (!order.Equals(stateTagModel.order))
        {
            return CODE_ORDER_NOT_EQUAL;
        }

        // 分页大小不相同
        if (!limit.Equals(stateTagModel.limit))
        {
            return CODE_LIMIT_NOT_EQUAL;
        }

        // 当前页码不相同
        if (!page.Equals(stateTagModel.page))
        {
            // Only differing pages are parsed, and int.Parse throws on empty or non-numeric text.
            // With this page "3", an argument page "5" gives CODE_PAGE_GREATER and "2" gives
            // CODE_PAGE_NOT_EQUAL. With this page "03" and argument "3", the strings differ but
            // parse equal, which also gives CODE_PAGE_NOT_EQUAL.
            int lastPage = int.Parse(page); // 曾经显示的视频已经被缓存起来，状态模型中的页码指向当前缓存的结尾
            int curPage = int.Parse(stateTagModel.page);
            VelbebexDebug.Log("VideoStateTagModel-> EqualsTo curPage: " + curPage + " lastPage: " + lastPage);
            if (curPage > lastPage)
            {
                return CODE_PAGE_GREATER;
            }
            return CODE_PAGE_NOT_EQUAL;
        }

        // 菜单是否展开
        if (!itemListShow.Equals(stateTagModel.itemListShow))
        {
            return CODE_ITEMLISTSHOW_NOT_EQUAL;
        }

        // 搜索关键词是否相同
        if (!keyword.Equals(stateTagModel.keyword))
        {
            return CODE_KEYWORD_NOT_EQUAL;
        }

        return CODE_ALL_EQUAL;
    }

    /*
     *  获取副本
     */
    public VideoStateModel Clone()
    {
        // Strings are immutable, so later changes to either copy's fields do not affect the other.
        VideoStateModel clone = new VideoStateModel();
        clone.type = type;
        clone.style = style;
        clone.order = order;
        clone.limit = limit;
        clone.page = page;
        clone.itemListShow = itemListShow;
        clone.keyword = keyword;
        return clone;
    }

    /*
     *  判断状态数据是否完整有效
     */
    public bool IsValid()
    {
        // 视频类型为空，则非法
        if (type == null || string.Empty.Equals(type))
        {
            return false;
        }

        // 风格为空，则非法
        if (style == null || string.Empty.Equals(style))
        {
            return false;
        }

        return true;
    }

    public void ClearState()
    {
        type = string.Empty;
        style = string.Empty;
        order = string.Empty;
        limit = string.Empty;
        page = string.Empty;
        itemListShow = string.Empty;
        keyword = string.Empty;
    }
}
