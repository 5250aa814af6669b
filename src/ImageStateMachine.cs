using UnityEngine;


/// <summary>
/// One global state shared by all loaders and controllers; setState changes it for all of them.
/// </summary>
public class ImageStateMachine {

    public const int STATE_360 = 100;
    public const int STATE_2D = 200;
    public const int STATE_LOCAL = 300;

    // The viewer opens on the device's albums; nothing sets another state.
    private static int curentState = STATE_LOCAL;

    public static void setState(int state)
    {
        curentState = state;
    }

    public static int getState() {
        return curentState;
    }

}
