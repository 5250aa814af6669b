/*
 * Singleton that keeps one "ConfirmScreen" object under "UI Root". Each Show finds that object or
 * instantiates it from the "UI/ConfirmScreen" resource, places it only on creation, activates it
 * and hands text, mode, callback and button count to ConfirmScreen.Set. Hide deactivates it, and
 * CanClose tells whether the last Show asked for two buttons.
 */
using System;
using UnityEngine;

/// <summary>
/// 确认提示单例类
/// </summary>

public class WingConfirmManager : SingleTon<WingConfirmManager>
{

    /// <summary>
    /// Button count from the latest Show. It is 0 before any call, so CanClose is false until then.
    /// </summary>
    int mBtnCount;

    GameObject mGameObj;
    /// <summary>
    /// Set by Show and cleared by Hide. Unlike Visible, it does not read the object's active state.
    /// </summary>
    public bool isShow;


    /// <summary>
    /// 弹出确认提示UIconfirmScreen
    /// </summary>
    /// <param name="value">确认提示框弹出信息</param>
    public void Show(string value, bool normal = true, Action<int> act = null, int btnCount = 2)
    {
        isShow = true;
        GameObject gameObject = GameObject.Find("UI Root");
        if (gameObject == null)
        {
            VelbebexDebug.LogError("UI Root not exist");
            return;
        }

        mBtnCount = btnCount;
        // An existing screen is reused with the position, scale and labels it already has. The
        // placement below applies only to a new one.
        mGameObj = gameObject.GetNGUIComponentByID("ConfirmScreen");
        if (mGameObj == null)
        {
            string path = "UI/ConfirmScreen";
            GameObject go = (GameObject)Resources.Load(path);
            if (go == null) throw new System.ArgumentException("toast no found at path ");
            // Assigning transform.parent keeps the world pose and changes the local values, so the
            // prefab's local position and scale are read first and reapplied after parenting.
            Vector3 pos = go.transform.localPosition;
            Vector3 scale = go.transform.localScale;
            mGameObj = (GameObject)GameObject.Instantiate(go);
            mGameObj.transform.parent = gameObject.transform;
            mGameObj.name = "ConfirmScreen";         
            //Toast的位置
            if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
            {
                if (PlayerMain.playertype == PlayerType.Player3D)
                {//3d影片
                    mGameObj.transform.localPosition = new Vector3(0, 80, 800f);
                }
                else if (PlayerMain.playertype == PlayerType.Player360 || PlayerMain.playertype == PlayerType.Player3603D)
                {//360影片
                    mGameObj.transform.localPosition = new Vector3(0f, 0, 900f);
                }
                else
                {
                    mGameObj.transform.localPosition = pos;
                }
            }
            else
            {
                mGameObj.transform.localPosition = pos;
            }

            mGameObj.transform.localScale = scale;
        }

        mGameObj.SetActive(true);
        ConfirmScreen toast = mGameObj.GetComponent<ConfirmScreen>();
        toast.Set(value, normal, act, btnCount);
    }

    //确认按钮，取消按钮内容自定义
    public void Show(string value, string sure, string concel, Vector3 pos, Vector3 scale, bool normal = true, Action<int> act = null, int btnCount = 2)
    {
        // Sets the labels after Show, so they land on the screen Show just found or created. They
        // stay on that reused screen for later calls.
        Show(value, pos, scale, normal, act, btnCount);
        ConfirmScreen toast = mGameObj.GetComponent<ConfirmScreen>();
        toast.setlabel(sure, concel);
    }

    public void Show(string value, Vector3 pos, Vector3 scale, bool normal = true, Action<int> act = null, int btnCount = 2)
    {
        isShow = true;
        GameObject gameObject = GameObject.Find("UI Root");
        if (gameObject == null)
        {
            VelbebexDebug.LogError("UI Root not exist");
            return;
        }

        mBtnCount = btnCount;
        mGameObj = gameObject.GetNGUIComponentByID("ConfirmScreen");
        if (mGameObj == null)
        {
            string path = "UI/ConfirmScreen";
            GameObject go = (GameObject)Resources.Load(path);
            if (go == null) throw new System.ArgumentException("toast no found at path ");
            mGameObj = (GameObject)GameObject.Instantiate(go);
            mGameObj.transform.parent = gameObject.transform;
            mGameObj.name = "ConfirmScreen";
            // Applies the caller's position and scale, again only to a newly created screen.
            mGameObj.transform.localPosition = pos;
            mGameObj.transform.localScale = scale;
        }

        mGameObj.SetActive(true);
        ConfirmScreen toast = mGameObj.GetComponent<ConfirmScreen>();
        toast.Set(value, normal, act, btnCount);
    }

    public void Hide()
    {
        if (mGameObj != null)
        {
            mGameObj.SetActive(false);
        }
        isShow = false;
    }

    public bool Visible()
    {
        if (mGameObj == null) return false;
        return mGameObj.activeSelf;
    }

    public bool CanClose()
    {
        // True only for exactly 2 buttons; a count of 1 or 3 gives false.
        return mBtnCount == 2;
    }
}
