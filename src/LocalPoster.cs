/*
 * One poster slot in the local video list. Setting Model fills its title and size labels, hovering
 * moves it forward and shows an outline, and clicking hides the local panel, plays its video and
 * writes its Index to LocalManager.PlayIndex. LocalManager assigns Index and Model and loads the
 * icon texture, recording that in Load.
 */
using UnityEngine;

public class LocalPoster : MonoBehaviour
{
    public UITexture mIcon;
    public UILabel mName;
    public UILabel mSize;
    public GameObject mSelectBox;
    public GameObject mRect;

    private LocalVideoModel mModel;
    /// <summary>
    /// Set true by LocalManager once a thumbnail texture is applied, which stops repeat loads.
    /// </summary>
    public bool Load;
    /// <summary>
    /// Position of this poster's video in the cached local list, set while pages are built.
    /// </summary>
    public int Index;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(gameObject).onHover = OnHover;
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    void OnDestroy()
    {
        if (mIcon.mainTexture != null)
        {
            // Destroys whatever texture the icon holds, which for loaded thumbnails is the one
            // created at runtime by LocalManager.
            UnityEngine.Object.Destroy(mIcon.mainTexture);
            mIcon.mainTexture = null;
        }
    }
    
    public LocalVideoModel Model
    {
        get { return mModel; }
        set
        {
            // The value must be non-null, since its title and size are read at once to refresh the
            // labels.
            mModel = value;
            mName.text = mModel.VideoModelTitle;
            mSize.text = CommonTools.FormatFileSize(mModel.VIDEOSIZE);
        }
    }

    void OnClick(GameObject go)
    {
        UIManager.Instance.HidePanel(UIManager.PanelType.Local);
        SDKNative.DeviceAPI.playLocalVideoNoChangeScreenType(Model.PlayURL, (int)PlayerMediaInfo.VideoType);
        //能定位本地播放的item

        LocalManager.Instance.PlayIndex = Index;
    }

    void OnHover(GameObject go, bool state)
    {
        if (state)
        {
            // Moves the poster to -50 on local Z over 0.3 seconds and shows mRect; leaving the
            // poster reverses both.
            AnimationManager.DOLocalMoveZ(go, -50, 0.3f);
            mRect.SetActive(true);
        }
        else
        {
            AnimationManager.DOLocalMoveZ(go, 0, 0.3f);
            mRect.SetActive(false);
        }
    }

    public void SetSelect(bool value)
    {
        mSelectBox.SetActive(value);
    }
}
