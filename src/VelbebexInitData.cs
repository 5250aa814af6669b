using DG.Tweening;
using static SDKNative;
using System;
using UnityEngine;

public class VelbebexInitData : MonoBehaviour
{

    private bool isfirst = true;

    public static VelbebexInitData Instance { get; private set; }




    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        Instance = this;
    }



    public Font MicrosoftYH;
    public Font Arial;

	// Update is called once per frame
	void Update()
    {
        if (isfirst)
        {
            isfirst = false;
            NetConstant.setWebServer();
            GetSystemLanguage();
            InitVolume();
            InitBrightness();
            InitIsNetAllow();
        }
    }
    /// <summary>
    /// 请求网络状态是否准许
    /// </summary>
    private void InitIsNetAllow()
    {
        VelbebexData.isWLANAllow = DeviceAPI.IsWlanAllow();
    }

    private void InitVolume()
    {
        VelbebexData.currentVolume = SDKNative.DeviceAPI.GetVolume();
    }

    public static void InitBrightness()
    {
        if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
        {
            VelbebexData.InitMovieSceneBrightness = SDKNative.DeviceAPI.GetBrightness();
            VelbebexDebug.Log("[jdoe] intInitBrightness InitMovieSceneBrightness " + VelbebexData.InitMovieSceneBrightness);
        }
        else
        {
            VelbebexData.InitPlayerSceneBrightness = SDKNative.DeviceAPI.GetBrightness();
            VelbebexDebug.Log("[jdoe] intInitBrightness InitPlayerSceneBrightness " + VelbebexData.InitPlayerSceneBrightness);
        }

    }

    private void GetSystemLanguage()
    {
        String _systemLanguage = "cn";
#if UNITY_EDITOR
#else
            _systemLanguage = DeviceAPI.GetLanguage();
#endif


        SetLanguage(_systemLanguage);
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="systemLanguage"></param>
    private void SetLanguage(String systemLanguage)
    {
        String languageTag = "English";
        switch (systemLanguage)
        {
            case "cn":
                languageTag = "Chinese";
                break;
            case "en":
                languageTag = "English";
                break;
            case "ja":
                languageTag = "Japanese";
                break;
            default:
                languageTag = "English";
                break;
        }
        Localization.language = languageTag;
    }
}
