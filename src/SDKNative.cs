using UnityEngine;

/// <summary>
/// The headset rig of the Home scene: the head camera, the gaze dot and pointer, the lark2
/// controller model and its recent screen. DeviceAPI, the native bridge, is declared with it.
/// </summary>
public partial class SDKNative : MonoBehaviour
{
    public static SDKNative instance;
    /// <summary>
    /// The lobby's loading spinner; PosterManager hands it over.
    /// </summary>
    public static GameObject loading;

    public GameObject head;
    public GameObject dot;
    public GameObject point;
    public GameObject lark2recent;
    public GameObject lark2pad;
    public Pvr_UnitySDKEyeManager sdk;
    public bool isProgressBar;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows or hides the lark2 controller model; other headsets have none.
    /// </summary>
    public void setHamingBirdShow(bool show)
    {
        if (lark2pad != null)
        {
            lark2pad.SetActive(show && VelbebexData.HMD == BaseAPI.hmdType.lark2);
        }
    }

    public void Recenter()
    {
        head.transform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// False stops head tracking, so the view stays where it is.
    /// </summary>
    public void SetLock(bool tracking)
    {
        sdk.enabled = tracking;
    }

    /// <summary>
    /// The crosshair is the gaze dot.
    /// </summary>
    public string getCrossHairPath()
    {
        return PathOf(dot.transform);
    }

    /// <summary>
    /// The head camera carries the UICamera.
    /// </summary>
    public string getUICameraPath()
    {
        return PathOf(head.transform);
    }

    private static string PathOf(Transform t)
    {
        string path = t.name;
        for (Transform p = t.parent; p != null; p = p.parent)
        {
            path = p.name + "/" + path;
        }
        return "/" + path;
    }
}
