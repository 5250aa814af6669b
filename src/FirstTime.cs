/*
 * One-time dialog that shows the crosshair when its OK control is hovered and destroys its own
 * GameObject immediately when that control is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstTime : MonoBehaviour
{
    public GameObject                     ok_click = null;


    //方法概述:开始
    private void Start()
    {
        UIEventListener.Get(ok_click).onHover = (go, ishover) =>
        {
            if (ishover)
            {
                VelbebexInput.SetCrosshairActive(true);
            }
        };
        UIEventListener.Get(ok_click).onClick = OnClickok_key;
    }

    //方法概述:确定按钮的回调
    public void OnClickok_key(GameObject go)
    {
        DestroyImmediate(gameObject);
    }

}
