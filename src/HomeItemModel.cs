/*
 * Plain data for one home row, which BaseHomeItem.BindData copies onto the row.
 */
using System.Collections.Generic;
public class HomeItemModel
{
    private string categoryID;

    public string CategoryID
    {
        get { return categoryID; }
        set { categoryID = value; }
    }
    private string tileName;

    public string TileName
    {
        get { return tileName; }
        set { tileName = value; }
    }
    public List<MVideoModel> PosterList;
    /// <summary>
    /// Defaults to "1", the same default as BaseHomeItem.OrderType.
    /// </summary>
    private string order = "1";

    public string Order
    {
        get { return order; }
        set { order = value; }
    }
}
