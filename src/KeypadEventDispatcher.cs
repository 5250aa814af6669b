/*
 * Once the controller has finished initialising, each press of joystick button 0 or the left mouse
 * button asks the view-lock callback whether the view is locked, and runs the controller callback
 * only when it returns false; with no view-lock callback set, the press is ignored.
 */
using UnityEngine;

public class KeypadEventDispatcher : MonoBehaviour
{
    public delegate bool CallBack();

    private CallBack ControllerCallback;
    private CallBack ViewLockCallback;

    // Update is called once per frame
    void Update()
    {
        if (!PlayerVideoPlayerController.IsControllerInitDone) return;


        if (Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.Mouse0))
        {
			if(PlayerUtils.IsFirstTimeEnterCinema())
			{
				return;
			}
			if(ViewLockCallback != null)
			{
				bool isViewLocked = ViewLockCallback();
				if(!isViewLocked)
				{
					if(ControllerCallback != null)
				    {
					    ControllerCallback();
				    }
				}
			}
        }
    }

    public void SetKeypadOKButtonCallbackForController(CallBack callback)
    {
        ControllerCallback = callback;
    }

    public void SetKeypadOKButtonCallbackForViewLock(CallBack callback)
    {
        ViewLockCallback = callback;
    }
}
