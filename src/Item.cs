/*
 * Sets the name and description labels found under this object's child transforms.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    private UILabel labelName;

    private UILabel labelDes;
    /// <summary>
    /// Must be called before setting text or Des, because those setters use the cached labels
    /// directly.
    /// </summary>
    public void Init()
    {
        labelName = transform.FindChild("LabelName").GetComponent<UILabel>();
        labelDes = transform.FindChild("LabelDes").GetComponent<UILabel>();
    }
    public string text
    {
        set
        {
            labelName.text = value;
        }
    }
    public string Des
    {
        set
        {
            labelDes.text = value;
        }
    }

}
