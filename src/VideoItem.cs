/*
 * Holds a video model and sets its child name and description labels.
 */
using UnityEngine;

public class VideoItem : MonoBehaviour
{
    public MVideoModel mVideoModel;
    public string text
    {
        set
        {
            // The child label is looked up again on every set rather than cached.
            UILabel labelName = transform.FindChild("LabelName").GetComponent<UILabel>();
            labelName.text = value;
        }
    }
    public string Des
    {
        set
        {
            UILabel labelDes = transform.FindChild("LabelDes").GetComponent<UILabel>();
            labelDes.text = value;
        }
    }

}
