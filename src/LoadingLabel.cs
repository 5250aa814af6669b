/*
 * Shows or hides a toast made of two named children of this object, a "LoadingText" label and a
 * "ReloadingBtn" label. ShowToast maps an integer code from Constant.NWERROR to message text and,
 * for the no-network case, a reload button caption, then activates each child whose text was set
 * and deactivates the other. HidToast deactivates both, and DelayHidToast calls it after a wait
 * when run as a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class LoadingLabel : MonoBehaviour {

    GameObject curGameObject;

	// Use this for initialization
	void Start () {
        curGameObject = gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// msgType is a Constant.NWERROR value cast to int. An unmatched value logs an error and still
    /// shows the generic unknown-error text.
    /// </summary>
    public void ShowToast(int msgType)
    {

        GameObject TextCom = transform.FindChild("LoadingText").gameObject;
        GameObject RebtnCom = transform.FindChild("ReloadingBtn").gameObject;

        String msgText = null;
        String btnText = null;
        // Only NO_NETWORK sets btnText, so every other code hides the reload button.
        switch (msgType)
        {
            case (int)Constant.NWERROR.NO_NETWORK:
                msgText = Constant.TOAST_NO_NETWORK;
                btnText = Constant.TOAST_RELOADING_BTN;
                break;
            case (int)Constant.NWERROR.NO_MOREDATA:
                msgText = Constant.TOAST_NO_MOREDATA;
                break;
            case (int)Constant.NWERROR.NOLOGIN:
                msgText = Constant.TOAST_NO_LOGIN;
                break;
            case (int)Constant.NWERROR.HISTORY_VIDEO:
                msgText = Constant.TOAST_NO_HISTORY_VIDEO;
                break;
            case (int)Constant.NWERROR.COLLECT_VIDEO:
                msgText = Constant.TOAST_NO_COLLECT_VIDEO;
                break;
            case (int)Constant.NWERROR.CACHE_VIDEO:
                msgText = Constant.TOAST_NO_CACHE_VIDEO;
                break;
            case (int)Constant.NWERROR.NO_VIDEO:
                msgText = Constant.TOAST_NO_VIDEO;
                break;
            case (int)Constant.NWERROR.PLAY_PAUSE_ERROR:
                msgText = Constant.TOAST_PAUSE_JSON_ERROR;
                break;
            case (int)Constant.NWERROR.NO_LOCALVIDEO:
                msgText = Constant.TOAST_NO_LOCALVIDEO;
                break;
            default:
                msgText = Constant.TOAST_UNKNOWN_ERROR;
                Debug.LogError("Unknown msg type: " + msgType);
                break;
        }

        if (msgText != null)
        {
            TextCom.GetComponent<UILabel>().text = msgText;
            TextCom.SetActive(true);
        }
        else
        {
            TextCom.SetActive(false);
        }

        // A null btnText deactivates the button, so a button left over from an earlier no-network
        // toast does not stay visible.
        if (btnText != null)
        {
            RebtnCom.GetComponent<UILabel>().text = btnText;
            RebtnCom.SetActive(true);
        }
        else
        {
            RebtnCom.SetActive(false);
        }
         
    }

    /// <summary>
    /// Runs only when started with StartCoroutine. For example, with 2f both children are hidden
    /// two seconds later.
    /// </summary>
    IEnumerator DelayHidToast(float second)
    {
        yield return new WaitForSeconds(second);
        HidToast();
    }

    /// <summary>
    /// The labels' text is left as it is, and the next ShowToast overwrites it.
    /// </summary>
    public void HidToast()
    {
        GameObject TextCom = transform.FindChild("LoadingText").gameObject;
        GameObject RebtnCom = transform.FindChild("ReloadingBtn").gameObject;
        TextCom.SetActive(false);
        RebtnCom.SetActive(false);
    }
 }
