/*
 * Boot object. On its first frame outside iOS, it keeps the screen awake and loads scene 1
 * directly. On iOS it registers its name with IOSAPI and waits; Native_GetAction then stores the
 * action, preloads Main additively and sets a flag so Update loads scene 1 on the next frame.
 * OnDestroy unregisters it on iOS.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class start : MonoBehaviour
{
    bool hadSetting = false;
    bool haveToStartScene = false;
    // Use this for initialization
    void Start()
    {
        VelbebexDebug.Log("unity first1");
    }

    // Update is called once per frame
    void Update()
    {
        if (!hadSetting)
        {
            hadSetting = true;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                IOSAPI.settingStartSceneGameObject(this.gameObject.name);
            }
            else
            {
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
                Application.LoadLevel(1);
                return;
            }
        }
        if (haveToStartScene)
        {
            haveToStartScene = false;
            // Set just before scene 1 loads, so that scene starts with this value.
            VelbebexData.VelbebexCrossValue = 0.9f;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            Application.LoadLevel(1);
        }
        else
        {
            // While waiting on iOS, the sleep timeout is reset to the system setting each frame.
            if (Screen.sleepTimeout != SleepTimeout.SystemSetting)
            {
                Screen.sleepTimeout = SleepTimeout.SystemSetting;
            }
        }
    }

    public void Native_GetAction(String action)
    {
        Main.iosAction = action;
        haveToStartScene = true;
        StartCoroutine(StartLoading());
    }

    IEnumerator StartLoading()
    {
        int displayProgress = 0;
        AsyncOperation op = Application.LoadLevelAdditiveAsync("Main");
        // Activation is held back while loading runs up to 0.9, the point where Unity stops when
        // activation is disabled.
        op.allowSceneActivation = false;
        while (op.progress < 0.9f)
        {
            yield return new WaitForEndOfFrame();
        }
        while (displayProgress < 101)
        {
            displayProgress += 60;
        }
        op.allowSceneActivation = true;
        VelbebexDebug.Log("load main");
    }
    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy()
    {
        // Clears the registration only if the iOS branch of the first frame ran.
        if (hadSetting && Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSAPI.settingStartSceneGameObject(null);
        }
    }
}
