/*
 * Vertical volume slider on the home screen, where the filled bar's height is the volume times
 * 178. While the pointer hovers, a fading tip tracks the pointer's height each frame. A click sets
 * the bar to that height, sets the device volume to match and logs the click. VolumeChanged
 * messages redraw the bar from the device volume.
 */
using DG.Tweening;
using UnityEngine;
using static SDKNative;

public class homeVolume : MonoBehaviour, IMsgHandle
{
    public GameObject currentValue, totalValue;
    public Transform loadingTips;
    private Transform mTran;
    private UISprite curBarSpr;
    private bool isHover;
    private Vector3 temp;

    private void Start()
    {
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.VolumeChanged, this);
        mTran = totalValue.transform;
        curBarSpr = currentValue.GetComponent<UISprite>();
        // The bar starts empty and the tip starts hidden and transparent until initValue and
        // hovering set them.
        curBarSpr.height = 0;
        loadingTips.localScale = Vector3.zero;
        loadingTips.GetComponent<UIWidget>().alpha = 0;
        UIEventListener.Get(mTran.gameObject).onHover += OnHoverCallBack;
        UIEventListener.Get(mTran.gameObject).onClick += OnClickCallBack;
        initValue();
    }

    protected void OnClickCallBack(GameObject go)
    {
        // temp is the last hover point in the bar's local space, plus 100; e.g. temp.y of -20
        // gives height 80 and volume 80/178, about 0.45.
        curBarSpr.height =(int) temp.y + 100;
        // Dividing by 178 turns the height back into the 0–1 volume that initValue scales by 178.
        DeviceAPI.SetVolume(curBarSpr.height / 178f);
        SingleTon<BigDataManager>.Instance.NestAgent("clickPanel", "onceVolume", new string[]
        {
            "mid", SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL ? "0" : SingletonForInstance<MovieData>.Instance.PlayModel.Mid,
            "name",SingletonForInstance<MovieData>.Instance.PlayModel.Title
        });
    }

    protected void OnHoverCallBack(GameObject go, bool isHover)
    {
        this.isHover = isHover;
        if (isHover)
        {
            loadingTips.localScale = Vector3.one;
            SDKNative.instance.isProgressBar = true;
            // Fades the tip's alpha to 1 over 0.3 s; ending the hover fades it back to 0.
            DOTween.To(() => loadingTips.GetComponent<UIWidget>().alpha, (float x) =>
            { loadingTips.GetComponent<UIWidget>().alpha = x; }, 1, 0.3f);
        }
        else
        {
            loadingTips.localScale = Vector3.zero;
            SDKNative.instance.isProgressBar = false;
            DOTween.To(() => loadingTips.GetComponent<UIWidget>().alpha, (float x) =>
            { loadingTips.GetComponent<UIWidget>().alpha = x; }, 0, 0.3f);
        }
    }

    public void initValue()
    {
        curBarSpr.height = (int)(DeviceAPI.GetVolume() * 178);
    }

    private void Update()
    {
        if (isHover)
        {
            // The pointer's last hit in the bar's local space, kept for the click handler; the tip
            // is placed 40 units above it.
            temp = mTran.InverseTransformPoint(UICamera.lastHit.point);
            loadingTips.localPosition = new Vector3(0, temp.y + 40, 0);
            // While hovering, the SDK's dot renderer is disabled and its point object is shown,
            // every frame.
            SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = false;
            SDKNative.instance.point.SetActive(true);
        }
    }

    public void HandleMessage(MsgID id, Bundle bundle)
    {
        switch (id)
        {
            case MsgID.VolumeChanged:
                initValue();
                break;
        }
    }
}
