/*
 * Drives one slider bar whose meaning comes from its parent's name: brightness, voice or
 * wholeScreen. The filled sprite's width runs from 0 to 380 and maps to a 0 to 1 value. Hovering
 * tracks the pointer each frame, and a click sets the width from the last hovered point and writes
 * the value out. Brightness, volume and screen-scale messages redraw the bar.
 */
using UnityEngine;

public class _ProgressBar : PUI_ButtonBase, IMsgHandle
{
    public NewController _NewController;
    public GameObject currentValue;    
    public Transform loadingTips;
    private UISprite curBarSpr;
    private Transform mTran;
    private bool isHover;
    private Vector3 temp;
    protected override void Start()
    {
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.BrightnessChanged, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.VolumeChanged, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.videoScreenScale, this);
        mTran = transform;
        curBarSpr = currentValue.GetComponent<UISprite>();        
        // 190 is half of 380; initValue replaces it for the three known parents.
        curBarSpr.width = 190;
        loadingTips.localScale = Vector3.zero;
		loadingTips.GetComponent<UIWidget>().alpha = 0;
        UIEventListener.Get(gameObject).onHover += OnHoverCallBack;
        UIEventListener.Get(gameObject).onClick += OnClickCallBack;
        initValue();
    }    
    void Update()
    {
		if(isHover)
		{
			// Converts the UI camera's last hit to the bar's local space and keeps it in temp for
			// the next click; the tip sits 62 units right of the pointer.
			temp = mTran.InverseTransformPoint(UICamera.lastHit.point);
			loadingTips.localPosition = new Vector3(temp.x+62,0,0);
            SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = false;
            SDKNative.instance.point.SetActive(true);
        }
            
    }
    public void initValue()
    {
        if (transform.parent.name == "brightness")
        {
            // A device value in 0 to 1 scales to the 380 width, truncated: brightness 0.5 gives
            // 190.
            curBarSpr.width = (int)(SDKNative.DeviceAPI.GetBrightness()*380);
        } 
        if (transform.parent.name == "voice")
        {
            curBarSpr.width = (int)(SDKNative.DeviceAPI.GetVolume() * 380);
        }
        if (transform.parent.name == "wholeScreen")
        {
            curBarSpr.width = 60;
        }
    } 
    protected override void OnClickCallBack(GameObject go)
    {
        // The hit's local x becomes the width, so the bar's local origin is its zero end; temp
        // stays Vector3.zero until a hovered frame has run.
        curBarSpr.width = (int)temp.x;
        if (go.transform.parent.name == "wholeScreen")
        {
            // AdjustChangeVideo3D takes the 0 to 1 fraction, and its return is stored as the
            // screen scale that videoScreenScale messages map back.
            _NewController.initScreenScaleValue = _NewController.videoPlayer.screen.AdjustChangeVideo3D(curBarSpr.width / 380.0f);
        }
        else if (go.transform.parent.name == "brightness")
        {    
            SDKNative.DeviceAPI.SetBrightness(curBarSpr.width/ 380.0f);
        }
        else if (go.transform.parent.name == "voice")
        {            
            SDKNative.DeviceAPI.SetVolume(curBarSpr.width / 380.0f);
        }
    }
    protected override void OnHoverCallBack(GameObject go, bool isHover)
    {
		this.isHover = isHover;
        if (isHover)
        {
            loadingTips.localScale = Vector3.one;
            SDKNative.instance.isProgressBar = true;
            DG.Tweening.DOTween.To(()=> loadingTips.GetComponent<UIWidget>().alpha, x=> loadingTips.GetComponent<UIWidget>().alpha = x , 1, 0.3f);
        }
        else
        {
            loadingTips.localScale = Vector3.zero;
            SDKNative.instance.isProgressBar = false;
            DG.Tweening.DOTween.To(()=> loadingTips.GetComponent<UIWidget>().alpha, x=> loadingTips.GetComponent<UIWidget>().alpha = x , 0, 0.3f);
        }
    }
    public void HandleMessage(MsgID id, Bundle bundle)
    {
        switch (id)
        {
            case MsgID.BrightnessChanged:
                initValue();
                break;
            case MsgID.VolumeChanged:
                initValue();
                break;
            case MsgID.videoScreenScale:
                if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
                {              
                    if (transform.parent.name == "wholeScreen")
                    {   
                        // Inverse map from the 0.85 to 2.1 scale range onto 380 pixels: a scale of
                        // 1.475 gives (0.625 / 1.25) * 380 = 190.
                        curBarSpr.width = (int)((_NewController.initScreenScaleValue - 0.85f) / (2.1f - 0.85f) * 380);
                    }
                }
                break;
            default:
                break;
        }
    }
}
