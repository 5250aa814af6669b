using UnityEngine;

/// <summary>
/// The head gaze: the ray along the head's forward, and whether the gaze is the pointer, which it
/// is while no controller is connected (as RootManager reads the controller state).
/// </summary>
public class GazeManager : SingleTon<GazeManager>
{
    public Ray ray;

    public bool IsGazeUsing
    {
        get { return Pvr_UnitySDKAPI.Controller.UPvr_GetControllerState() != Pvr_UnitySDKAPI.ControllerState.Connected; }
    }

    /// <summary>
    /// Points ray from the head camera (the main camera when there is no headset rig) along its
    /// forward.
    /// </summary>
    public void changeRay()
    {
        Transform head = null;
        if (SDKNative.instance != null && SDKNative.instance.head != null)
        {
            head = SDKNative.instance.head.transform;
        }
        else if (Camera.main != null)
        {
            head = Camera.main.transform;
        }
        if (head != null)
        {
            ray = new Ray(head.position, head.forward);
        }
    }
}
