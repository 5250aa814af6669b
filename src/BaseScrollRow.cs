using UnityEngine;

/// <summary>
/// One row of a ScrollController's list. The row at rowIndex shows the items
/// rowIndex * ItemCount .. rowIndex * ItemCount + ItemCount - 1 of the data list; an item with no data
/// hides itself. The items are set in the prefab, or else taken from the row's children.
/// </summary>
public class BaseScrollRow : MonoBehaviour
{
    [SerializeField]
    protected BaseScrollItem[] mScrollItems;

    /// <summary>
    /// Items in the row.
    /// </summary>
    public int ItemCount
    {
        get { return mScrollItems == null ? 0 : mScrollItems.Length; }
    }

    /// <summary>
    /// Hands the controller to every item. It must run before the first UpdateData.
    /// </summary>
    public void Init(IScrollController controller)
    {
        if (mScrollItems == null || mScrollItems.Length == 0)
            mScrollItems = GetComponentsInChildren<BaseScrollItem>(true);

        for (int i = 0; i < mScrollItems.Length; i++)
        {
            mScrollItems[i].Init(controller);
        }
    }

    public virtual void UpdateData(int index)
    {
        for (int i = 0; i < mScrollItems.Length; i++)
        {
            mScrollItems[i].UpdateData(index * mScrollItems.Length + i);
        }
    }
}
