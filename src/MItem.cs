/*
 * Sets the text of the child labels LabelName and LabelDes; Init must run first to find them, or
 * the setters have nothing to write to.
 */
using UnityEngine;

public class MItem : MonoBehaviour {

    private UILabel labelName;
    private UILabel labelDes;

	// Use this for initialization
    public void Init () {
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
