/*
 * Drives one tab in the episode page strip. The tab shows either a range such as "21-40" or an
 * ellipsis that moves to the previous or next page. It records which kind it is in ChangePage,
 * which EpisodeManager's click handler reads. While hovered, it swaps the headset cursor and shows
 * a highlight rectangle.
 */
using DG.Tweening;
using UnityEngine;

public class EpisodeItem : MonoBehaviour
{

    public UILabel mText;
    public GameObject mSelectBox;
    public GameObject mRect;

    /// <summary>
    /// 0 for a range tab, -1 for an ellipsis tab that goes back a page, +1 for one that goes
    /// forward; OnPageClick branches on this value.
    /// </summary>
    [HideInInspector]
    public int ChangePage;

    [HideInInspector]
    public int StartIdx;

    [HideInInspector]
    public int EndIdx;

    [HideInInspector]
    public int OmitIdx;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(this.gameObject).onHover = OnHoverCallBack;
    }

    void OnDisable()
    {
        // Resets the hover state, so a tab disabled while hovered does not come back raised or
        // highlighted.
        AnimationManager.DOLocalMoveZ(gameObject, 0, 0.3f);
        mRect.SetActive(false);
    }

    public void SetIndex(int startIndex, int endIndex)
    {
        StartIdx = startIndex;
        EndIdx = endIndex;
        mText.text = startIndex + "-" + endIndex;
        ChangePage = 0;
    }

    public void SetOmit(int index, bool start)
    {
        OmitIdx = index;
        if (start)
        {
            mText.text = index + "...";
            ChangePage = -1;
        }
        else
        {
            mText.text = "...." + index;
            ChangePage = 1;
        }

    }

    public void SetSelect(bool value)
    {
        // Unselected tabs get grey text (179/255 per channel) and no selection box.
        mText.color = value ? Color.white : new Color(179 / 255.0f, 179 / 255.0f, 179 / 255.0f);
        mSelectBox.SetActive(value);
    }

    protected void OnHoverCallBack(GameObject go, bool isHover)
    {
        if (isHover)
        {
            if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
            {
                SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = false;
                SDKNative.instance.point.SetActive(true);
            }

            mRect.SetActive(true);
        }
        else
        {
            if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
            {
                SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = true;
                SDKNative.instance.point.SetActive(false);
            }

            AnimationManager.DOLocalMoveZ(go, 0, 0.3f);
            mRect.SetActive(false);
        }
    }

}
