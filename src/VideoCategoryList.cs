using System.Collections;

/// <summary>
/// The movie chooser's category lists, read from VideoCategoryData: each list maps a category's id
/// to its name, sorted by id.
/// </summary>
public static class VideoCategoryList
{
    /// <summary>
    /// The video types: the top-level categories.
    /// </summary>
    public static SortedList getVideoList()
    {
        return ToSortedList(VideoCategoryData.getCategoryList("0"));
    }

    /// <summary>
    /// The styles of a type: its child categories.
    /// </summary>
    public static SortedList getCategoryFliter(string id)
    {
        return ToSortedList(VideoCategoryData.getCategoryList(id));
    }

    /// <summary>
    /// The panoramic types: the children of the panorama entry ("360Video").
    /// </summary>
    public static SortedList getPanoramaList()
    {
        return ToSortedList(VideoCategoryData.getCategoryList("360Video"));
    }

    private static SortedList ToSortedList(ArrayList categories)
    {
        SortedList list = new SortedList();
        if (categories != null)
        {
            foreach (VideoCategoryModel category in categories)
            {
                list[category.CategoryId] = category.CategoryName;
            }
        }
        return list;
    }
}
