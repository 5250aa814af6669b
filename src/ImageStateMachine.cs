using UnityEngine;


public class ImageStateMachine {

    public const int STATE_360 = 100;
    public const int STATE_2D = 200;
    public const int STATE_LOCAL = 300;

    private static int curentState = 0;

    public static void setState(int state)
    {
        curentState = state;
    }

    public static int getState() {
        return curentState;
    }

}
