using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Toast单例类. Toasts wait in a queue and show one at a time, each for its time, in one
/// ToastScreen. When the time is up the screen calls HandleMessage, which runs the toast's callback
/// and shows the next one, or lets the screen go when none is left.
/// </summary>
public class WingToastManager : SingleTon<WingToastManager>
{
    /// <summary>
    /// The toast on screen; null while none is shown.
    /// </summary>
    public GameObject ToastGameobj;

    private const float DefaultTime = 2f;
    private Queue<QueuedToast> mQueue = new Queue<QueuedToast>();

    /// <summary>
    /// A queued toast with what WingToast does not hold: the callback run when it ends and
    /// whether its background box shows.
    /// </summary>
    private class QueuedToast : WingToast
    {
        public Action _action;
        public bool _box;

        public QueuedToast(string value, GameObject Go, float time, Vector3 pos, float scale, Vector3 boxPos, Action action, bool box)
            : base(value, Go, time, pos, scale, boxPos)
        {
            _action = action;
            _box = box;
        }
    }

    public void Show(string value)
    {
        Show(value, true);
    }

    /// <param name="box">Shows the background box behind the text.</param>
    public void Show(string value, bool box)
    {
        Add(new QueuedToast(value, null, DefaultTime, Vector3.zero, 1f, Vector3.zero, null, box));
    }

    public void Show(string value, Vector3 boxPos)
    {
        Add(new QueuedToast(value, null, DefaultTime, Vector3.zero, 1f, boxPos, null, true));
    }

    /// <param name="parent">The toast is made under it (under "UI Root" when null).</param>
    public void Show(string value, GameObject parent, Vector3 pos, float scale)
    {
        Add(new QueuedToast(value, parent, DefaultTime, pos, scale, Vector3.zero, null, true));
    }

    /// <param name="callback">Runs when the toast's time is up.</param>
    public void Show(string value, Vector3 pos, float scale, Action callback, bool box = true)
    {
        Add(new QueuedToast(value, null, DefaultTime, pos, scale, Vector3.zero, callback, box));
    }

    public void Show(string value, GameObject parent, float time, Vector3 pos, float scale, Action callback, bool box)
    {
        Add(new QueuedToast(value, parent, time, pos, scale, Vector3.zero, callback, box));
    }

    public void Show(WingToastError error)
    {
        Show((int)error);
    }

    /// <summary>
    /// Shows the text of a message code (Constant.MSG_*); other codes show "ErrorCode" and the code.
    /// </summary>
    public void Show(int code)
    {
        switch (code)
        {
            case Constant.MSG_NONETWORK:
                Show(Localization.Get("Movie_Toast_No_Network"), true);
                break;
            case Constant.MSG_ADD_DOWNLOAD_OK:
                Show(Localization.Get("Detail_DownloadlistAdded"), true);
                break;
            default:
                Show("ErrorCode" + code, true);
                break;
        }
    }

    /// <summary>
    /// A toast the native side asks for, shown like any other.
    /// </summary>
    public void ShowConnom(string value)
    {
        Show(value, true);
    }

    public bool isshow()
    {
        return ToastGameobj != null;
    }

    /// <summary>
    /// Called by the ToastScreen when the toast's time is up. Runs its callback, then shows the
    /// next toast and returns false, or returns true when the queue is empty (the screen then
    /// destroys itself).
    /// </summary>
    public bool HandleMessage()
    {
        if (mQueue.Count > 0)
        {
            mQueue.Dequeue();
        }
        ToastScreen toast = ToastGameobj != null ? ToastGameobj.GetComponent<ToastScreen>() : null;
        if (toast != null && toast.ConfirmCallBack != null)
        {
            Action callback = toast.ConfirmCallBack;
            toast.ConfirmCallBack = null;
            callback();
        }
        if (mQueue.Count == 0 || ToastGameobj == null)
        {
            ToastGameobj = null;
            return true;
        }
        ShowFirst();
        return false;
    }

    /// <summary>
    /// Forgets every waiting toast; the ToastScreen calls it when it is destroyed.
    /// </summary>
    public void clearQueue()
    {
        mQueue.Clear();
        ToastGameobj = null;
    }

    private void Add(QueuedToast item)
    {
        VelbebexDebug.Log("WingToastManager Show: " + item._value);
        if (ToastGameobj != null)
        {
            mQueue.Enqueue(item);
            return;
        }
        // No toast on screen: anything left waiting went with a destroyed screen and is dropped.
        mQueue.Clear();
        mQueue.Enqueue(item);
        ShowFirst();
    }

    private void ShowFirst()
    {
        QueuedToast item = mQueue.Peek();
        if (ToastGameobj == null)
        {
            ToastGameobj = CreateToast(item._Go);
        }
        ToastScreen toast = ToastGameobj.GetComponent<ToastScreen>();
        toast.setAction(item._action);
        toast.SetPosition(item._pos, item._scale);
        if (item._boxPos != Vector3.zero)
        {
            toast.SetBoxPosition(item._boxPos);
        }
        toast.Show(item._value, item._time, item._box);
    }

    /// <summary>
    /// The "UI/ToastScreen" prefab, made under the parent.
    /// </summary>
    private GameObject CreateToast(GameObject parent)
    {
        if (parent == null)
        {
            parent = GameObject.Find("UI Root");
        }
        GameObject go = NGUITools.AddChild(parent, Resources.Load("UI/ToastScreen") as GameObject);
        go.name = "ToastScreen";
        return go;
    }
}
