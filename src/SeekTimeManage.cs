/*
 * Shows a forward or rewind indicator briefly. ForwardandBackwardEvent sets the icon, then runs
 * waitAnimation, which shows the widget (scale one, alpha fading to 1 over 0.3 seconds), waits one
 * second and hides it again. Awake publishes the instance through the static Instance field.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SeekTimeManage : MonoBehaviour {
    public static SeekTimeManage Instance;
    public GameObject backward;
    public GameObject forward;
    private bool ishow;
    void Awake()
    {
        Instance = this;
    }

    public void Show()
    {
        this.transform.localScale = Vector3.one;
        DOTween.To(() => { return transform.GetComponent<UIWidget>().alpha; }, (x) => { transform.GetComponent<UIWidget>().alpha = x; }, 1.0f, 0.3f);
        ishow = true;
    }

    public void Hide()
    {
        this.transform.localScale = Vector3.zero;
        DOTween.To(() => { return transform.GetComponent<UIWidget>().alpha; }, (x) => { transform.GetComponent<UIWidget>().alpha = x; }, 0, 0.3f);
        ishow = false;
    }

    public void ForwardandBackwardEvent(bool isforward)
    {
        if(isforward)
        {
            forward.GetComponent<UISprite>().spriteName = "ic_forward_actionbar_360player";
        }else
        {
            forward.GetComponent<UISprite>().spriteName = "ic_rewind_actionbar_360player";
        }

        if(ishow)
        {
            // Restarting the coroutine while visible resets the one-second timer, so repeated
            // presses keep the indicator up.
            this.StopCoroutine("waitAnimation");
            this.StartCoroutine("waitAnimation");
        }
        else
        {
            this.StartCoroutine("waitAnimation");
        }
    }

    IEnumerator waitAnimation()
    {
        if(!ishow)
        {
            Show();
        }
        yield return new WaitForSeconds(1f);
        Hide();
    }
}
