/*
 * Hides this page's two labels, then runs the given callback at once, with no tween in between.
 */
using UnityEngine;
using DG.Tweening;

public class SecondPageManager : MonoBehaviour {
    public GameObject controller; //控制器
    public GameObject Label1;
    public GameObject Label2;
    public GameObject VolumeUp;
    public GameObject VolumeDown;



    public void hideSecond(TweenCallback action)
    {

        Label1.SetActive(false);
        Label2.SetActive(false);

        action();
    }
}
