/*
 * Keeps the model a list cell shows and writes text into its TextContents label; Clear drops the
 * model and sets the text to null.
 */
using UnityEngine;

public class MVideoItem : MonoBehaviour {
    public MVideoModel mVideoModel;

    public string text
    {
        set
        {
            GameObject name = transform.FindChild("TextContents").gameObject;
            UILabel labelName = name.GetComponent<UILabel>();
            labelName.text = value;
        }
    }

    public void Clear()
    {
        mVideoModel = null;
        this.text = null;
    }

}
