/*
 * Wraps Unity's legacy Input API and scene-object lookups behind static calls for headset keys,
 * axes, recentering and the crosshair. Key and axis queries read the Input Manager directly.
 * Crosshair calls find their objects by paths from SDKNative and do nothing when VelbebexData.HMD
 * is lark2.
 */
using UnityEngine;
using static BaseAPI;

public class VelbebexInput
{
    public static bool isshowcontroller = false;

    /// <summary>
    /// The headset keys come through the input manager's buttons and the arrow keys.
    /// </summary>
    public static bool GetKeyDown(PicoKeyCode key)
    {
        switch (key)
        {
            case PicoKeyCode.SUBMIT:
                return Input.GetButtonDown("Submit");
            case PicoKeyCode.CANCEL:
                return Input.GetButtonDown("Cancel");
            case PicoKeyCode.RECENTER:
                return Input.GetButtonDown("Recenter");
            case PicoKeyCode.UP:
                return Input.GetKeyDown(KeyCode.UpArrow);
            case PicoKeyCode.DOWN:
                return Input.GetKeyDown(KeyCode.DownArrow);
            case PicoKeyCode.LEFT:
                return Input.GetKeyDown(KeyCode.LeftArrow);
            case PicoKeyCode.RIGHT:
                return Input.GetKeyDown(KeyCode.RightArrow);
            case PicoKeyCode.LOCKSCREEN:
                return Input.GetKeyDown(KeyCode.L);
        }
        // Any PicoKeyCode not listed above reports false rather than throwing.
        return false;
    }

    /// <summary>
    /// The enum member's name is used as the axis name, so each VelbebexDirection value needs an
    /// Input Manager axis of exactly that name; Unity throws ArgumentException for an axis it does
    /// not know.
    /// </summary>
    public static float GetAxis(VelbebexDirection direction)
    {
        return Input.GetAxis(direction.ToString());
    }

    public static void Recenter()
    {
        InputManager.instance.Recenter();
    }
    public static void LockScreen()
    {

    }
    /// <summary>
    /// Goes through the private setCrossHairActive, which hides without deactivating, unlike the
    /// public SetCrosshairActive.
    /// </summary>
    public static void HideCrosshair()
    {
        setCrossHairActive(false);
    }

    public static void ShowCrosshair()
    {
        setCrossHairActive(true);
    }
    /// <summary>
    /// Activates or deactivates the whole crosshair object; a path that finds nothing is ignored.
    /// </summary>
    public static void SetCrosshairActive(bool flag)
    {
        if (VelbebexData.HMD != hmdType.lark2)
        {
            string crossPath = SDKNative.instance.getCrossHairPath();
            GameObject gameObject = GameObject.Find(crossPath);
            if (gameObject != null)
            {
                gameObject.SetActive(flag);
            }
        }
    }

    /// <summary>
    /// Keeps the crosshair active but toggles its renderer, its VelbebexCross component and the
    /// UICamera, so pointer input stops while it is hidden. A found crosshair without VelbebexCross
    /// throws.
    /// </summary>
    private static void setCrossHairActive(bool isActive)
    {
        if (VelbebexData.HMD != hmdType.lark2)
        {
            // GameObject.Find only returns active objects, which is why this path keeps the
            // crosshair active and toggles its parts, so the next lookup still finds it.
            string crossPath = SDKNative.instance.getCrossHairPath();
            string UICameraPath = SDKNative.instance.getUICameraPath();

            GameObject gameObject = GameObject.Find(crossPath);
            if (gameObject != null)
            {
                gameObject.GetComponent<Renderer>().enabled = isActive;
                VelbebexCross mChpico3DCroassHair = gameObject.GetComponent<VelbebexCross>();
                mChpico3DCroassHair.enabled = isActive;
            }
            // Looked up whether or not the crosshair was found; a found object without a UICamera
            // component throws here too.
            GameObject gameObject2 = GameObject.Find(UICameraPath);
            if (gameObject2 != null)
            {
                UICamera mChpicoUICamera = gameObject2.GetComponent<UICamera>();
                mChpicoUICamera.enabled = isActive;
            }
        }
    }
}
