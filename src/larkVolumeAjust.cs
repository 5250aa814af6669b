/*
 * Headset volume indicator. show fades a picture in and moves a dot along a background to one of
 * seven slots for the volume; Update fades the picture out two seconds later. In the player scene,
 * show also repositions and rescales the whole object.
 */
using UnityEngine;
using static SDKNative;
using UnityEngine.UI;
using DG.Tweening;

public class larkVolumeAjust : MonoBehaviour
{
    //360  lark界面相关
    public GameObject LarkHeadSetPic;
    public GameObject dot;
    public GameObject bgTexture;

    /// <summary>
    /// Time of the last show, or -1 while no fade-out is pending; each call to show restarts the
    /// two seconds.
    /// </summary>
    private float downTime = -1f;

    public void Hide()
    {
        LarkHeadSetPic.GetComponent<UIPanel>().alpha = 0;
    }

    /// <summary>
    /// volume 当前音量值
    /// </summary>
    /// <param name="volume"></param>
    public void show(int volume)
    {
        //larkvolumAjust 调整大小
        if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
        {
            base.gameObject.transform.localPosition = new Vector3(0, -0.3f, -54.1f);
            base.gameObject.transform.localScale = new Vector3(0.03f, 0.03f, 0.8f);
        }
        TweenAlpha.Begin(LarkHeadSetPic, 0.3f, 1);
        setVolume(volume);
        downTime = Time.time;
    }

    void Update()
    {
        if (downTime != -1f && Time.time - downTime > 2f)
        {
            downTime = -1f;
            TweenAlpha.Begin(LarkHeadSetPic, 0.3f, 0);
        }
        
    }

    private void setVolume(int volume)
    {
        int count = 3;
        // Volume steps 0–15 map to slots 0–6, and any other value falls back to slot 3, the
        // middle.
        switch (volume)
        {
            case 0:
            case 1:
                count = 0;
                break;
            case 2:
            case 3:
                count = 1;
                break;
            case 4:
            case 5:
            case 6:
                count = 2;
                break;
            case 7:
            case 8:
            case 9:
                count = 3;
                break;
            case 10:
            case 11:
                count = 4;
                break;
            case 12:
            case 13:
                count = 5;
                break;
            case 14:
            case 15:
                count = 6;
                break;
            default:
                count = 3;
                break;
        }
        float w = bgTexture.GetComponent<UITexture>().width;
        Vector3 v = dot.transform.localPosition;
        // Slot 3 is centred and each slot is 0.88/7 of the background width; e.g. width 700 and
        // slot 5 give x = 176.
        dot.transform.localPosition = new Vector3(w * 0.88f / 7 * (count - 3), v.y, v.z);

    }
}
