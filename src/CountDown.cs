/*
 * Singleton label that counts down five seconds, then takes a screenshot through the eye manager
 * on the SDK head and calls CameraFader. showCountDown starts the coroutine only while the label
 * is hidden, and first turns the crosshair and setHamingBirdShow off. Outside the player scene
 * type, the coroutine turns them back on for the countdown, off again after hiding, and on after
 * the capture.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

using System.Collections;

public class CountDown : MonoBehaviour
{
    public static CountDown Instance;
    public UILabel text;
    private bool ishow = false;
    Pvr_UnitySDKEyeManager _DralaVikEyeManager;
    // Use this for initialization
    void Awake()
    {
        Instance = this;
        // Starts hidden, with scale zero and a fade toward alpha 0.
        Hide();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Show()
    {
        transform.localScale = Vector3.one;
        DOTween.To(() => { return GetComponent<UIWidget>().alpha; }, x => { GetComponent<UIWidget>().alpha = x; }, 1f, 0.3f);
        ishow = true;
    }
    public void Hide()
    {
        // Scale drops to zero at once, so the 0.3 s alpha tween runs on a widget that is already
        // scaled to zero.
        transform.localScale = Vector3.zero;
        DOTween.To(() => { return GetComponent<UIWidget>().alpha; }, x => { GetComponent<UIWidget>().alpha = x; }, 0f, .3f);
        ishow = false;
    }
    public void showCountDown()
    {
        if (!ishow)
        {
            VelbebexInput.SetCrosshairActive(false);
            SDKNative.instance.setHamingBirdShow(false);
            StartCoroutine("waitAnimation");
        }
    }
    IEnumerator waitAnimation()
    {
        if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
        {
            VelbebexInput.SetCrosshairActive(true);
            SDKNative.instance.setHamingBirdShow(true);
        }
        int currentTime = 0;
        if (!ishow)
        {
            text.text = "5";
            Show();
            // currentTime comes from parsing the "5" just written, so it is 5. The label then
            // reads 5s, 4s, 3s, 2s and 1s, one second each, and the loop stops once currentTime
            // reaches 1.
            int.TryParse(text.text, out currentTime);
            text.text = 5 + "s";
            yield return new WaitForSeconds(1f);
        }
        // If the label was already shown, currentTime stays 0, so this loop is skipped and the
        // label hides at once.
        while (currentTime > 1)
        {
            currentTime--;
            text.text = (currentTime) + "s";
            yield return new WaitForSeconds(1f);
        }

        Hide();

        if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
        {
            VelbebexInput.SetCrosshairActive(false);
            SDKNative.instance.setHamingBirdShow(false);
        }
        // This 0.4 s wait is longer than the 0.3 s fade-out started by Hide.
        yield return new WaitForSeconds(0.4f);
        _DralaVikEyeManager = SDKNative.instance.head.GetComponent<Pvr_UnitySDKEyeManager>();
        if (_DralaVikEyeManager !=null)
        {
            _DralaVikEyeManager.ScreenShotFun();
        }
        CameraFader.Instance.FadeTo(1f, 0f, 2f);
        if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
        {
            VelbebexInput.SetCrosshairActive(true);
            SDKNative.instance.setHamingBirdShow(true);
        }
    }
}
