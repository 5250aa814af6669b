using UnityEngine;
using BaseAPI;

/// <summary>
/// Crosshair helpers; both do nothing on the lark2 headset.
/// </summary>
public class VelbebexInput
{
    public static bool isshowcontroller = false;
    public static void LockScreen()
    {

    }
    public static void HideCrosshair()
    {
        setCrossHairActive(false);
    }

    public static void ShowCrosshair()
    {
        setCrossHairActive(true);
    }
    /// <summary>
    /// Activates or deactivates the whole crosshair object, which is not the same as the private
    /// setCrossHairActive.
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
            string crossPath = SDKNative.instance.getCrossHairPath();
            string UICameraPath = SDKNative.instance.getUICameraPath();

            GameObject gameObject = GameObject.Find(crossPath);
            if (gameObject != null)
            {
                gameObject.GetComponent<Renderer>().enabled = isActive;
                VelbebexCross mChpico3DCroassHair = gameObject.GetComponent<VelbebexCross>();
                mChpico3DCroassHair.enabled = isActive;
            }
            GameObject gameObject2 = GameObject.Find(UICameraPath);
            if (gameObject2 != null)
            {
                UICamera mChpicoUICamera = gameObject2.GetComponent<UICamera>();
                mChpicoUICamera.enabled = isActive;
            }
        }
    }
}
