/*
 * Timed toast. Show sets localized text, a duration and box visibility, and restarts the timer.
 * Update waits out the duration, then asks WingToastManager.HandleMessage whether to close: on
 * true it destroys itself, and on false it waits another full period. Destroying it clears
 * WingToastManager's queue through OnDestroy.
 */
using System;
using UnityEngine;

public class ToastScreen : MonoBehaviour
{
    public UILabel mLabel;
    public System.Action ConfirmCallBack;
    private float mlastTime;
    /// <summary>
    /// Duration in seconds; it is 1 until Show replaces it.
    /// </summary>
    private float mlimitTime = 1;
    public GameObject Bg;
    private GameObject baseGo;
    public GameObject box;
    private Vector3 _boxPos = Vector3.zero;

    void Start() { }

    public void Show(string value, float time = 2f, bool _box = true)
    {
        gameObject.SetActive(true);
        // value is a localization key, not display text.
        mLabel.text = Localization.Get(value);
        mlimitTime = time;
        mlastTime = 0f;
        box.SetActive(_box);

    }

    void Update()
    {
        mlastTime += Time.deltaTime;
        if (mlastTime > mlimitTime)
        {
            if (WingToastManager.Instance.HandleMessage())
            {
                Clear();
            }
            else
            {
                // Restarting from zero means a toast with time 2 is asked again 2 seconds later,
                // not every frame.
                mlastTime = 0;
            }
        }
    }

    public void setAction( Action callback)
    {
        ConfirmCallBack = callback;
    }

    /// <summary>
    /// Both positioning methods ignore their arguments and apply the preset for the current scene
    /// type.
    /// </summary>
    public void SetPosition(Vector3 pos,float scale)
    {
        setBoxandBgPosandscale();
    }

    public void SetBoxPosition(Vector3 pos)
    {
        setBoxandBgPosandscale();
    }

    //直接清空toast
    public void Clear()
    {
        // Destroy takes effect at the end of the frame, so clearing the callback after it still
        // runs.
        Destroy(gameObject);
        ConfirmCallBack = null;
    }

    void OnDestroy()
    {
        WingToastManager.Instance.clearQueue();
    }

    /// <summary>
    /// 不同的类型的页面不同的toast的位置和大小
    /// </summary>
    private void setBoxandBgPosandscale()
    {
        // Scene types without a case leave the transform unchanged. Only the movie list also moves
        // the box.
        switch (SceneManager._sceneType)
        {
            //详情页
            case SceneManager.SceneTypePrefabs.detail:
                gameObject.transform.localPosition = new Vector3(0, 0, -22);
                gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                break;
            //点播列表
            case SceneManager.SceneTypePrefabs.movie:
                gameObject.transform.localPosition = new Vector3(190f, 0, -22);
                gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                box.transform.localPosition = new Vector3(0f, 0f, -150f);
                break;
            //播放页
            case SceneManager.SceneTypePrefabs.player:
                gameObject.transform.localPosition = new Vector3(0f, 50f, -10f);
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                break;
            //搜索页
            case SceneManager.SceneTypePrefabs.search:
            case SceneManager.SceneTypePrefabs.lark2_reset:
            case SceneManager.SceneTypePrefabs.lark2_guide:
                gameObject.transform.localPosition = new Vector3(0f, 0, -22);
                gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                break;

        }
    }
}
