/*
 * Slides this object along a fixed horizontal track for the 3D or 360 layout, and moves a label to
 * one of three offsets chosen by rank.
 */
using UnityEngine;

public class MovePrompt : MonoBehaviour
{
    public Transform lable;
    private Vector3 startVector3_3d = new Vector3(-307f,159f,0f);
    private Vector3 endVector3_3d = new Vector3(311f,159f,0f);
    private Vector3 startVector3_360 = new Vector3(-306f,127f,0);
    private Vector3 endVector3_360 = new Vector3(310,127,0);
    public void move(float value, int flag)
    {
        // Any flag other than 3 or 360 leaves the position unchanged.
        if(flag==3)
        {
            // value is a 0–1 fraction: interpolate from start to end, plus an x offset that
            // shrinks from 17 at 0 to 0 at 1; e.g. value 0.5 gives x = -307 + 309 + 8.5 = 10.5.
            this.transform.localPosition = startVector3_3d + (endVector3_3d - startVector3_3d) * value +new Vector3(17*(100-value*100)/100,0,0);
        }else if(flag == 360)
        {
            this.transform.localPosition = startVector3_360 + (endVector3_360 - startVector3_360) * value + new Vector3(17 * (100 - value * 100) / 100, 0, 0);
        }
        
    }

    public void movePromptTime(int rank)
    {
        switch (rank)
        {
            // Ranks outside 1–3 leave the label where it is.
            case 1:
                lable.localPosition = new Vector3(7, 13, 0);
                break;
            case 2:
                lable.localPosition = new Vector3(20, 13, 0);
                break;
            case 3:
                lable.localPosition = new Vector3(30, 13, 0);
                break;
        }
    }
}
