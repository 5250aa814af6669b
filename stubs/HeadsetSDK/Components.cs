// Stand-in for the headset SDK's scene components (Pvr_Controller, Pvr_ControllerManager,
// Pvr_UnitySDKEyeManager) and its HandNess enum, in the global namespace as the SDK has them. There is no
// headset here: these only keep the state that the project reads. Not the SDK's code.
using Pvr_UnitySDKAPI;
using UnityEngine;

public enum HandNess
{
    Right,
    Left
}

public class Pvr_Controller : MonoBehaviour
{
    public HandNess handness = HandNess.Right;

    /// <summary>Switches the controller to the other hand.</summary>
    public void ChangeHandNess()
    {
        handness = handness == HandNess.Left ? HandNess.Right : HandNess.Left;
    }
}

public class Pvr_ControllerManager : MonoBehaviour
{
    /// <summary>True while a long press is going on and during the frame its key is released, so that the
    /// release is not taken for a short press.</summary>
    public static bool longPressclock
    {
        get { return Controller.LongPressClock; }
    }
}

public class Pvr_UnitySDKEyeManager : MonoBehaviour
{
    /// <summary>How many screenshots were asked for; nothing is captured here.</summary>
    public int screenShots;

    public void ScreenShotFun()
    {
        screenShots++;
    }
}
