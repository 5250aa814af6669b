/*
 * Base for the home-bar mode buttons: it adds hover feedback and empty Show and Hide hooks, which
 * each subclass overrides with its own slide and scale tweens. Hovering shows the circle child and
 * moves the button 50 units toward the viewer in z; leaving reverses both.
 */
using DG.Tweening;
using UnityEngine;

public class Button_Home : PUI_ButtonBase
{
    
    public static GameObject effectGo;
    public EffectManager.Type effType;

    protected override void Start()
    {
        effType = EffectManager.Type.Circle;
        EffectManager.path = "EffectPrefab/";
    }

    protected override void OnClickCallBack(GameObject go)
    {
        base.OnClickCallBack(go);
        
    }

    protected override void OnHoverCallBack(GameObject go, bool isHover)
    {
        if (isHover)
        {
            go.transform.FindChild("circle").gameObject.SetActive(true);
            go.DOLocalMoveZ(-50, 0.3F);
            // On the lark2 headset, hovering swaps the SDK's dot sprite for its point object, and
            // leaving swaps them back.
            if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
            {
                SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = false;
                SDKNative.instance.point.SetActive(true);
            }
        }
        else
        {
            go.transform.FindChild("circle").gameObject.SetActive(false);
            go.DOLocalMoveZ(0, 0.3F);
            if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
            {
                SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = true;
                SDKNative.instance.point.SetActive(false);
            }
        }
    }
    
    public virtual void Show()
    {
    }

    public virtual void Hide()
    {

    }
}
