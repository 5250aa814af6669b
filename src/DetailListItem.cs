/*
 * Poster component that holds the bound list entry and writes its text to the child UILabel named
 * "Label".
 */
using UnityEngine;

public class DetailListItem : MonoBehaviour
{
    public DetailListItemMode Model;
    public DetailListItem()
    {
        

    }

    public string text
    {
        set
        {
            UILabel label = this.transform.FindChild("Label").GetComponent<UILabel>();
            label.text = value;
        }
    }


    public void Clear()
    {
        Model = null;
        text = null;
    }
}
