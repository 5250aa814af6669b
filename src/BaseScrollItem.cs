/*
 * Base for scroll list entries: Init must store the controller before UpdateData, which fetches
 * the entry's data through SCGetData and hides the object when that data is null.
 */
using UnityEngine;

public class BaseScrollItem : MonoBehaviour
{
    protected IScrollController mController;
    protected int itemDataIndex;
    protected object itemData;

    public void Init(IScrollController controller)
    {
        this.mController = controller;
    }

    public virtual void UpdateData(int index)
    {
        this.itemDataIndex = index;
        this.itemData = this.mController.SCGetData(itemDataIndex);

        if (itemData == null)
            gameObject.SetActive(false);
        else
            gameObject.SetActive(true);
    }
}
