/*
 * Drives four buttons that slide forward when the background is hovered, tilt while hovered, and
 * slide back once neither the background nor a button is hovered. Update polls the two hover flags
 * every frame. animationIsRun blocks a new forward slide until resetStatus clears it one slide
 * duration later. A click disables the clicked button's collider, shows it Disabled and re-enables
 * the previously clicked one, so at most one button is selected. In the Down position status,
 * slides are skipped and the tilt angle is zero.
 */
using UnityEngine;

public class OtherButton_Screen : BScreen
{
    public GameObject local;
    public GameObject favorite;
    public GameObject history;
    public GameObject download;

    /// <summary>
    /// Only y and z of these positions are used; each button keeps its own x while sliding.
    /// </summary>
    private Vector3 backPos;
    private Vector3 frontPos;
    /// <summary>
    /// Length of each slide in seconds. It is also the Invoke delay before resetStatus clears
    /// animationIsRun.
    /// </summary>
    private float durationTime = 0.2f;

    /// <summary>
    /// True from the start of a slide until resetStatus runs. While it is set, background hover
    /// neither starts gotoFront nor tilts the buttons.
    /// </summary>
    private bool animationIsRun = false;
    private bool isFront = false;
    private bool buttonOnHover = false;
    private bool bgOnHover = false;

    /// <summary>
    /// The button currently shown as Disabled with its collider off; null until the first click.
    /// </summary>
    public GameObject lastSeclectedObj;

    void resetStatus()
    {
        animationIsRun = false;
    }

    void Start()
    {
        UIEventListener.Get(this.gameObject).onHover += onHover;

        UIEventListener.Get(local).onHover += onItemHover;
        UIEventListener.Get(favorite).onHover += onItemHover;
        UIEventListener.Get(history).onHover += onItemHover;
        UIEventListener.Get(download).onHover += onItemHover;

        UIEventListener.Get(local).onClick += onItemClick;
        UIEventListener.Get(favorite).onClick += onItemClick;
        UIEventListener.Get(history).onClick += onItemClick;
        UIEventListener.Get(download).onClick += onItemClick;

        // Front and back differ only in z (260 versus 270), so the buttons move 10 units along z.
        frontPos = new Vector3(0f, -150f, 260f);
        backPos = new Vector3(0f, -150f, 270f);
    }

    void Update()
    {
        // In the Down status the buttons are never sent back here, and gotoBack would return early
        // anyway.
        if (ScreenManager.Instance.currentPosStatus == PosStatus.Down)
        {
            return;
        }
        // Fires once per forward slide, because gotoBack clears isFront. For example, the pointer
        // leaving both the background and the buttons starts it.
        if (!buttonOnHover && !bgOnHover && isFront)
        {
            gotoBack();
        }
    }

    void onItemClick(GameObject obj)
    {
        // The previous selection is restored before the new one is disabled. With its collider
        // off, the clicked button can't be clicked again until another one is chosen.
        if (lastSeclectedObj != null)
        {
            lastSeclectedObj.GetComponent<BoxCollider>().enabled = true;
            lastSeclectedObj.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
        }
        obj.GetComponent<BoxCollider>().enabled = false;
        obj.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);

        lastSeclectedObj = obj;

        // The selection changes even in the Down status; only the slide back is skipped.
        if (ScreenManager.Instance.currentPosStatus == PosStatus.Down)
        {
            return;
        }
        gotoBack();
    }

    /// <summary>
    /// Tilt around x is 0 degrees in the Down status and 30 degrees otherwise.
    /// </summary>
    float GetRotationValue()
    {
        float rotationValue = 0;
        if (ScreenManager.Instance.currentPosStatus == PosStatus.Down)
        {
            rotationValue = 0;
        }
        else
        {
            rotationValue = 30;
        }
        return rotationValue;
    }

    void onItemHover(GameObject obj, bool isHover)
    {
        // One flag serves all four buttons, so the latest hover event from any of them sets it.
        buttonOnHover = isHover;
        if (isHover)
        {
            Quaternion quaternion;
            quaternion = new Quaternion();
            quaternion.eulerAngles = new Vector3(GetRotationValue(), 0, 0);
            // All four buttons tilt together over 0.3 seconds, whichever one is hovered.
            TweenRotation.Begin(local, 0.3f, quaternion);
            TweenRotation.Begin(favorite, 0.3f, quaternion);
            TweenRotation.Begin(history, 0.3f, quaternion);
            TweenRotation.Begin(download, 0.3f, quaternion);
        }
        else
        {
            Quaternion quaternion;
            quaternion = new Quaternion();
            quaternion.eulerAngles = new Vector3(0, 0, 0);
            TweenRotation.Begin(local, 0.3f, quaternion);
            TweenRotation.Begin(favorite, 0.3f, quaternion);
            TweenRotation.Begin(history, 0.3f, quaternion);
            TweenRotation.Begin(download, 0.3f, quaternion);
        }
    }

    void onHover(GameObject obj, bool isHover)
    {
        bgOnHover = isHover;

        if (isHover)
        {
            // While a slide is running, entering the background does nothing. Leaving it always
            // tilts the buttons back to zero.
            if (!animationIsRun)
            {
                gotoFront();
                
                Quaternion quaternion;
                quaternion = new Quaternion();
                quaternion.eulerAngles = new Vector3(GetRotationValue(), 0, 0);
                TweenRotation.Begin(local, 0.3f, quaternion);
                TweenRotation.Begin(favorite, 0.3f, quaternion);
                TweenRotation.Begin(history, 0.3f, quaternion);
                TweenRotation.Begin(download, 0.3f, quaternion);
            }
        }
        else
        {
            Quaternion quaternion;
            quaternion = new Quaternion();
            quaternion.eulerAngles = new Vector3(0, 0, 0);
            TweenRotation.Begin(local, 0.3f, quaternion);
            TweenRotation.Begin(favorite, 0.3f, quaternion);
            TweenRotation.Begin(history, 0.3f, quaternion);
            TweenRotation.Begin(download, 0.3f, quaternion);
        }
    }

    public void gotoFront()
    {
        if (ScreenManager.Instance.currentPosStatus == PosStatus.Down)
        {
            return;
        }

        // isFront is set before the tweens start, so Update can send the buttons back as soon as
        // neither hover flag is set.
        animationIsRun = true;
        isFront = true;
        TweenPosition.Begin(local, durationTime, new Vector3(local.transform.localPosition.x, frontPos.y, frontPos.z));
        TweenPosition.Begin(favorite, durationTime, new Vector3(favorite.transform.localPosition.x, frontPos.y, frontPos.z));
        TweenPosition.Begin(history, durationTime, new Vector3(history.transform.localPosition.x, frontPos.y, frontPos.z));
        TweenPosition.Begin(download, durationTime, new Vector3(download.transform.localPosition.x, frontPos.y, frontPos.z));

        // Invoke finds resetStatus by name, so renaming that method means changing this string
        // too.
        Invoke("resetStatus", durationTime);
    }

    public void gotoBack()
    {
        if (ScreenManager.Instance.currentPosStatus == PosStatus.Down)
        {
            return;
        }

        animationIsRun = true;
        // Clearing isFront here stops Update from calling gotoBack again on later frames.
        isFront = false;
        TweenPosition.Begin(local, durationTime, new Vector3(local.transform.localPosition.x, backPos.y, backPos.z));
        TweenPosition.Begin(favorite, durationTime, new Vector3(favorite.transform.localPosition.x, backPos.y, backPos.z));
        TweenPosition.Begin(history, durationTime, new Vector3(history.transform.localPosition.x, backPos.y, backPos.z));
        TweenPosition.Begin(download, durationTime, new Vector3(download.transform.localPosition.x, backPos.y, backPos.z));

        Invoke("resetStatus", durationTime);
    }

    public override void SetState(VelbebexElementState newState)
    {
        base.SetState(newState);
        switch (newState)
        {
            case VelbebexElementState.ACTIVE:
                break;
            case VelbebexElementState.HIDDEN:
                // Hiding re-enables the selected button but keeps lastSeclectedObj. The next click
                // restores it again before disabling the newly clicked button.
                if (lastSeclectedObj != null)
                {
                    lastSeclectedObj.GetComponent<BoxCollider>().enabled = true;
                    lastSeclectedObj.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                }
                break;
        }
    }
}
