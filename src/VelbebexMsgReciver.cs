/*
 * Receives string messages from the native Android or iOS layer and turns each one into Unity-side
 * effects: writes to static state holders such as VelbebexData, IOSAPI, PlayerMediaInfo and
 * UserData, broadcasts through MsgManager.SendMsg, toasts, or scene creation. Code gets the
 * receiver through the lazily created singleton, whose Awake passes the GameObject's name to the
 * native layer before the getter returns. Many handlers branch on SceneManager._sceneType, so the
 * same message can act differently in the player scene than elsewhere. Payloads arrive as plain
 * codes, numbers, '|'-separated fields, or JSON strings that are forwarded unparsed in a Bundle
 * for listeners to decode.
 */
using static SDKNative;
using System;
using System.Collections.Generic;
using UnityEngine;


public class VelbebexMsgReciver : MonoBehaviour
{
    /// <summary>
    /// Set only by the instance getter; Awake does not assign it, so a VelbebexMsgReciver created
    /// any other way is not stored here.
    /// </summary>
    private static VelbebexMsgReciver _instance = null;
    public static VelbebexMsgReciver instance
    {
        get
        {
            // Lazy creation: the first access builds a new GameObject and attaches this component,
            // and later accesses return that same component.
            if (_instance == null)
            {
                // This name is what Awake passes to the native layer, so changing it changes the
                // target name handed over there.
                GameObject mObj = new GameObject("VelbebexMsgReciver");
                // AddComponent on an active GameObject runs Awake at once, so the object name is
                // passed to the native layer before the getter returns.
                _instance = mObj.AddComponent<VelbebexMsgReciver>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        setUnityReceiveObjectName();
    }

    /// <summary>
    /// Hands this GameObject's name to the native layer through SDKNative.DeviceAPI. Every public
    /// handler below takes either one string or no argument.
    /// </summary>
    void setUnityReceiveObjectName()
    {
        SDKNative.DeviceAPI.SetVelbebexMsgReciverObject(this.gameObject.name);
    }

    //处理native向unity发送的消息请求
    //接下来是native to unity functions

    /// <summary>
    /// 显示Toast
    /// </summary>
    public void Android_SendToastStringToUnity(string msg)
    {
        // An empty message is logged and dropped. Otherwise msg is used as a localization key, so
        // the toast shows Localization.Get(msg) rather than the raw text.
        if (string.IsNullOrEmpty(msg))
        { VelbebexDebug.LogError(" Android_SendToastStringToUnity the msg is null!"); return; }
        VelbebexDebug.Log(" Android_SendToastStringToUnity   " + msg);
        WingToastManager.Instance.ShowConnom(Localization.Get(msg));
    }

    /// <summary>
    /// Result of a socket scan. An empty result counts as failure; any non-empty result is handed
    /// to ConnectionFlyScreen as the connection target.
    /// </summary>
    public void ScanSocket_finish(string result)
    {
        VelbebexDebug.Log("ScanSocket_finish----result:" + result);
        // The loading indicator is hidden first and switched back on only in the success branch,
        // so it stays hidden after a failure and stays visible while the connection starts.
        SDKNative.loading.SetActive(false);
        if (string.IsNullOrEmpty(result))
        {
            WingToastManager.Instance.Show(Localization.Get("Flyscreen_Scan_Fail"), true);
            MsgManager.Instance.SendMsg(MsgID.FlyscreenScanFail);
        }
        else
        {
            WingToastManager.Instance.Show(Localization.Get("Flyscreen_Scan_Success"), true);
            SDKNative.loading.SetActive(true);
            VideoRequestManager.Instance.ConnectionFlyScreen(result);
        }
    }

    /// <summary>
    /// A new scan value either connects at once or is stored for later. It connects at once only
    /// inside the movie scene while a local "fly" video is selected; otherwise the value goes into
    /// IOSAPI.FlyScreenUrl with FlyScreenMark set to 2. An empty result does nothing.
    /// </summary>
    public void ScanSocket_dataChange(string result)
    {
        VelbebexDebug.Log("ScanSocket_dataChange----result:" + result + "    update");
        if (!string.IsNullOrEmpty(result))
        {
            // All three conditions must hold; the same triple check is repeated in
            // ScanSocket_break.
            if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.movie
                && MovieData.Instance.VideoType == "localVideo"
                && MovieData.Instance.SubVideoType == "fly")
            {
                SDKNative.loading.SetActive(true);
                VideoRequestManager.Instance.ConnectionFlyScreen(result);
            }
            else
            {
                IOSAPI.FlyScreenUrl = result;
                IOSAPI.FlyScreenMark = 2;
            }
        }
    }

    /// <summary>
    /// FlyScreenMark is set to 3 whatever the scene. Only inside the movie scene with a local "fly"
    /// video is the local video list requested again.
    /// </summary>
    public void ScanSocket_break()
    {
        VelbebexDebug.Log("ScanSocket_break");
        IOSAPI.FlyScreenMark = 3;
        if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.movie
           && MovieData.Instance.VideoType == "localVideo"
           && MovieData.Instance.SubVideoType == "fly")
        {
            VideoRequestManager.Instance.GetLocalVideoList();
        }
    }

    /// <summary>
    /// Same failure path as an empty result in ScanSocket_finish; the result argument is not read.
    /// </summary>
    public void ScanSocket_failed(string result)
    {
        SDKNative.loading.SetActive(false);
        WingToastManager.Instance.Show(Localization.Get("Flyscreen_Scan_Fail"), true);
        MsgManager.Instance.SendMsg(MsgID.FlyscreenScanFail);
    }
    /// <summary>
    /// Pico播放器 获取action
    /// </summary>
    /// <param name="action"></param>
    public void Native_GetAction(string action)
    {
        // Codes "1", "2" and "3" select Player3D, Player3603D and Player360. If the player scene
        // is already open with that type on Android, only SetUnityReady is called; otherwise the
        // type is set. Example: "2" on Android while the player scene shows Player3603D calls
        // SetUnityReady, and the scene is still created afterwards.
        VelbebexDebug.Log("[dawn player] Native_GetAction_home");
        switch (action)
        {
            case "1":
                if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player
                && PlayerMain.playertype == PlayerType.Player3D && Application.platform == RuntimePlatform.Android)
                {
                    DeviceAPI.SetUnityReady();
                }
                else
                {
                    PlayerMain.SetPlayerType(PlayerType.Player3D);
                }
                break;
            case "2":
                if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player
                && PlayerMain.playertype == PlayerType.Player3603D && Application.platform == RuntimePlatform.Android)
                {
                    DeviceAPI.SetUnityReady();
                }
                else
                {
                    PlayerMain.SetPlayerType(PlayerType.Player3603D);
                }
                break;
            case "3":
                if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player
                && PlayerMain.playertype == PlayerType.Player360 && Application.platform == RuntimePlatform.Android)
                {
                    DeviceAPI.SetUnityReady();
                }
                else
                {
                    PlayerMain.SetPlayerType(PlayerType.Player360);
                }
                break;
        }

        // Runs for every action, including codes the switch does not match, which leave the player
        // type unchanged.
        SceneManager.instance.CreatScene(SceneManager.SceneTypePrefabs.player);
    }

    /// <summary>
    /// Pico播放器 获取播放类型
    /// </summary>
    /// <param name="msg"></param>
    public void Native_SendPlayerTypeToUnity(string msg)
    {
        // An empty message returns before any scene is created. Both "2DVideo" and "3DVideo" map
        // to Player3D, and an unknown string keeps the current type but still creates the player
        // scene.
        if (string.IsNullOrEmpty(msg))
        {
            VelbebexDebug.LogError(" Native_SendURLToUnity the msg is null!"); return;
        }
        switch (msg)
        {
            case "2DVideo":
                PlayerMain.SetPlayerType(PlayerType.Player3D);
                break;
            case "3DVideo":
                PlayerMain.SetPlayerType(PlayerType.Player3D);
                break;
            case "360Video":
                PlayerMain.SetPlayerType(PlayerType.Player360);
                break;
            case "3603DVideo":
                PlayerMain.SetPlayerType(PlayerType.Player3603D);
                break;
            default:
                break;
        }
        SceneManager.instance.CreatScene(SceneManager.SceneTypePrefabs.player);
    }



    /// <summary>
    /// Android 获取当前音量
    /// </summary>
    /// <param name="volume"></param>
    public void Native_SendVolumeToUnity(string volume)
    {
        VelbebexDebug.Log("[dawn] current volume :" + volume);

        // The volume is parsed as a float; an empty or unparsable value leaves everything
        // unchanged and sends no message.
        float curvolume = 0;

        if (!string.IsNullOrEmpty(volume) && float.TryParse(volume, out curvolume))
        {
            VelbebexData.currentVolume = curvolume;
            MsgManager.Instance.SendMsg(MsgID.VolumeChanged);
            // The broadcast goes out in every scene, but the on-screen volume widget is built only
            // when the MoreManage panel is hidden and the player scene is not active.
            if (!MoreManage.Instance.isShow && SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
            {
                // SetCommonType is called immediately before CreatCommonPrefab, the same pairing
                // VolumeChange uses.
                SceneManager.SetCommonType(SceneManager.CommonTypePrefabs.VolumeAjust);
                VolumeStatusChange volumeStatus = SceneManager.instance.CreatCommonPrefab().GetComponent<VolumeStatusChange>();
                volumeManager shoujiAjust = volumeStatus.shoujiAjust.GetComponent<volumeManager>();
                shoujiAjust.Android_SendVolumeToUnity(curvolume);
            }
        }
    }

    //Android 获取亮度调节成功后的值
    public void Native_SendBrightnessToUnity(string value)
    {
        VelbebexDebug.Log("[dawn] current BrightnessValue :" + value);
        float curvalue = 0;
        // Unparsable or empty values are ignored. In the player scene the value goes to
        // InitPlayerSceneBrightness; any other scene writes InitMovieSceneBrightness, then
        // BrightnessChanged is broadcast.
        if (!string.IsNullOrEmpty(value) && float.TryParse(value, out curvalue))
        {
            if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
            {
                VelbebexData.InitPlayerSceneBrightness = curvalue;
            }
            else
            {
                VelbebexData.InitMovieSceneBrightness = curvalue;
            }
            MsgManager.Instance.SendMsg(MsgID.BrightnessChanged);
        }
    }

    /// <summary>
    /// 蓝牙设备连接状态
    /// 0=连接 -1=断开
    /// </summary>
    /// <param name="msg"></param>
    public void Native_SendLarkStatusToUnity(string msg)
    {
        VelbebexDebug.Log("BLE Android_SendBluetoothStatusToUnity"+msg);
        if (string.IsNullOrEmpty(msg))
        { VelbebexDebug.LogError(" Native_SendBluetoothToUnity the msg is null!"); return; }
        // Only "0" and "-1" act; any other non-empty value is logged and ignored.
        if(msg == "0") {
            MsgManager.Instance.SendMsg(MsgID.BluetoothisOpen);
            // Toast "Lark is connected"
            if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
                WingToastManager.Instance.Show(Localization.Get("Bluetooth_Connected"), true);
            else
            {
                // Vector3 equality in Unity is approximate, so this tests whether the head sits at
                // the origin; the two branches differ only in toast position and scale.
                if(SDKNative.instance.head.transform.position == Vector3.zero)
                {
                    WingToastManager.Instance.Show(Localization.Get("Bluetooth_Connected"), new Vector3(1, 40, 8900), 15, null,true);
                }
                else
                {
                    WingToastManager.Instance.Show(Localization.Get("Bluetooth_Connected"), new Vector3(1, 90, 2804), 1.7f, null, true);
                }
            }
        } 
        else if(msg == "-1")
        {   
            MsgManager.Instance.SendMsg(MsgID.BluetoothisClose);

            // A disconnect also resets the recorded sensor type to unknown before any toast is
            // shown.
            VelbebexData.pSonser = VelbebexData.pSonserType.unknown;
            if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
            {
                WingToastManager.Instance.Show(Localization.Get("Bluetooth_Disconnected"), true);
                // In the two lark2 guide and reset scenes the disconnect also clears
                // Lark2Instruction.isBluetooth.
                if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.lark2_guide ||
                    SceneManager._sceneType == SceneManager.SceneTypePrefabs.lark2_reset)
                {
                    Lark2Instruction.isBluetooth = false;
                }
            }
            else
            {
                if (SDKNative.instance.head.transform.position == Vector3.zero)
                {
                    WingToastManager.Instance.Show(Localization.Get("Bluetooth_Disconnected"), new Vector3(1, 40, 8900), 15, null,true);
                }
                else
                {
                    WingToastManager.Instance.Show(Localization.Get("Bluetooth_Disconnected"), new Vector3(1, 90, 2804), 1.7f, null, true);
                }
            }
        }
    }

    /// <summary>
    ///  蓝牙开关监听回调
    /// </summary>
    /// <param name="msg"></param>
    public void Native_SendBluetoothSwitchToUnity(string msg)
    {
        // An empty message is logged without returning; it then matches neither code, so nothing
        // is sent.
        if (string.IsNullOrEmpty(msg))
        {
            VelbebexDebug.LogError("msg is null");
        }
        // Only "12" and "10" send a message; every other value is ignored.
        if (msg == "12")
        {
            MsgManager.Instance.SendMsg(MsgID.BluetoothSwitchOpen);
        }
        else if(msg == "10")
        {
            MsgManager.Instance.SendMsg(MsgID.BluetoothSwitchClose);
        }
    } 

    public void Android_SendLanguageToUnity(string language)
    {
        // The language is only logged; nothing else reads it here.
        VelbebexDebug.Log("current android system language is " + language);
    }

    /// <summary>
    /// 网络状态
    /// </summary>
    /// <param name="msg"></param>
    public void Native_SendWifiStatusToUnity(string msg)
    {
        VelbebexDebug.Log("[dawn] Native_SendWifiStatusToUnity" + msg);
        if (string.IsNullOrEmpty(msg))
        { VelbebexDebug.LogError("the msg is null!"); return; }

        // int.Parse needs an integer string. Code 0 sends WifiNetworkClose, 1 sends
        // WifiChangeMobileNetwork and 2 sends MobileNetworkChangeWifi; other integers send
        // nothing.
        int msgCode = int.Parse(msg);
        switch (msgCode)
        {
            case 0:
                MsgManager.Instance.SendMsg(MsgID.WifiNetworkClose);
                break;
            case 2:
                MsgManager.Instance.SendMsg(MsgID.MobileNetworkChangeWifi);
                break;
            case 1:
                MsgManager.Instance.SendMsg(MsgID.WifiChangeMobileNetwork);
                break;
        }
    }

    /// <summary>
    /// Same parsing and the same code-to-message mapping as Native_SendWifiStatusToUnity, including
    /// the log text.
    /// </summary>
    public void IOS_SendWifiStatusToUnity(string msg)
    {
        VelbebexDebug.Log("[dawn] Native_SendWifiStatusToUnity" + msg);
        if (string.IsNullOrEmpty(msg))
        { VelbebexDebug.LogError("the msg is null!"); return; }

        int msgCode = int.Parse(msg);
        switch (msgCode)
        {
            case 0:
                MsgManager.Instance.SendMsg(MsgID.WifiNetworkClose);
                break;
            case 2:
                MsgManager.Instance.SendMsg(MsgID.MobileNetworkChangeWifi);
                break;
            case 1:
                MsgManager.Instance.SendMsg(MsgID.WifiChangeMobileNetwork);
                break;
        }
    }

    public void Android_SendPhoneStatusToUnity(string msg)
    {
        VelbebexDebug.Log("[dawn] Native_SendPhoneStatusToUnity" + msg);
        if (string.IsNullOrEmpty(msg))
        { VelbebexDebug.LogError("the msg is null!"); return; }

        // "1" sets PhoneStatus and broadcasts PauseIsOn; "2" clears it and broadcasts PlayIsOn;
        // other values change nothing.
        if (msg == "1")
        {
            VelbebexData.PhoneStatus = true;
            MsgManager.Instance.SendMsg(MsgID.PauseIsOn);
        }
        else if (msg == "2")
        {
            VelbebexData.PhoneStatus = false;
            MsgManager.Instance.SendMsg(MsgID.PlayIsOn);
        }
    }

    /// <summary>
    /// Android 获取电量
    /// </summary>
    /// <param name="status">0:未知,1:正在充电,2:放电,3:充满,4:未充电，5.低电量</param>
    public void Native_SendBatteryStatusToUnity(string status)
    {
        VelbebexDebug.Log("[dawn] current BatteryStatus :" + status);

        if (string.IsNullOrEmpty(status))
        { VelbebexDebug.LogError("[dawn] Native_SendBatteryStatusToUnity the msg is null!"); return; }

        // The payload is "status|level", with level as a fraction. Example: "1|0.5" stores status
        // 1 as a BatteryStatus and level (int)(0.5 * 100) = 50; the cast truncates, so 0.999 gives
        // 99.
        string[] bat = status.Split('|');
        VelbebexData.currentBatteryStatus = (BaseNativeInterfaces.BatteryStatus)(int.Parse(bat[0]));
        // BatteryStatusUpdate is sent once after the status and again after the level, so the
        // first listener call sees the new status with the previous level.
        MsgManager.Instance.SendMsg(MsgID.BatteryStatusUpdate);
        VelbebexData.currentBatteryLevel = (int)(float.Parse(bat[1]) * 100);
        MsgManager.Instance.SendMsg(MsgID.BatteryStatusUpdate);
    }

    /// <summary>
    /// Keyboard shortcuts call handlers with fixed inputs: L sets volume "0", X sends six
    /// placeholder film-code fields, Q opens the MoreManage panel, and Z raises error code 1.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            VolumeChange("0");
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            Native_ShowFilmCodeInfo("aaa|aaa|aaa|aaa|aaa|aaa");
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            MoreManage.Instance.Show();
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            CallbackMedaiPlayerErroEvent("1");
        }
    }

    public void VolumeChange(string volume)
    {
        int curvolume = 0;
        // The volume must parse as an integer; anything else does nothing. Outside the player
        // scene a LarkVolume common prefab is created; in the player scene the existing
        // Home_Manager.volumeChanged object is activated and reused.
        if (!string.IsNullOrEmpty(volume) && int.TryParse(volume, out curvolume))
        {
            if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
            {
                SceneManager.SetCommonType(SceneManager.CommonTypePrefabs.LarkVolume);
                // Both branches look up a child named "LarkHeadSet" and pass the volume to its
                // larkVolumeAjust component.
                SceneManager.instance.CreatCommonPrefab().transform.FindChild("LarkHeadSet").
                    GetComponent<larkVolumeAjust>().show(curvolume);
            }
            else
            {
                Home_Manager.Instance.volumeChanged.SetActive(true);
                Home_Manager.Instance.volumeChanged.transform.FindChild("LarkHeadSet")
                    .GetComponent<larkVolumeAjust>().show(curvolume);
            }
        }
    }

    /// <summary>
    /// 视频历史记录列表
    /// </summary>
    /// <param name="json"></param>
    public void MediaLookIds(string json)
    {
        // The JSON is not parsed here; it travels under the key "json" and listeners of
        // MediaLookIdsMsg decode it. The following JSON handlers use the same pattern with their
        // own message IDs.
        Bundle info = new Bundle();
        info.SetValue("json", json);
        MsgManager.Instance.SendMsg(MsgID.MediaLookIdsMsg, info);
    }

    public void currMediaLookId(string json)
    {
        Bundle info = new Bundle();
        info.SetValue("json", json);
        MsgManager.Instance.SendMsg(MsgID.CurrMediaLookIdMsg, info);
    }

    /// <summary>
    /// 视频缩略图
    /// </summary>
    /// <param name="json"></param>
    public void Native_LocalVideoThumbNailSendToUnity(string json)
    {
        Bundle info = new Bundle();
        info.SetValue("json", json);
        MsgManager.Instance.SendMsg(MsgID.ThumbNail, info);
    }

    /// <summary>
    /// 本地视频扫描结束
    /// </summary>
    /// <param name="json"></param>
    public void Native_LocalVideoScanFinishToUnity(string json)
    {
        Bundle info = new Bundle();
        info.SetValue("json", json);
        MsgManager.Instance.SendMsg(MsgID.LocalScanFinish, info);
    }

    /// <summary>
    /// 历史播放记录
    /// </summary>
    /// <param name="json"></param>
    public void Native_HistoryVideoQueryFinishToUnity(string json)
    {
        VelbebexDebug.Log("GetLocalHistoryList result is " + json);
        int totalPage = 0;
        // totalPage is filled through the ref argument while the list is parsed.
        List<HistoryModel> modelList = JsonDataUtil.ParseLocalHistoryVideoList(json, ref totalPage);

        // With no subscriber on onGetHistoryData the parsed list is dropped. Otherwise it goes out
        // under the category "History" with MovieData's current page and the parsed page count.
        if (WingVideoDataManager.onGetHistoryData != null)
        {
            WingVideoDataManager.onGetHistoryData("History", modelList, MovieData.Instance.MCurrentPage, totalPage);
        }
    }

    public void Native_SendNonFluencyToUnity(string msg)
    {
        // msg is not read. The report uses "0" as the mid for locally provided videos and the real
        // Mid otherwise, plus the title.
        BigDataManager.Instance.NestAgent("playError", "nonfluency",
                            "mid", MovieData.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL ? "0" : MovieData.Instance.PlayModel.Mid,
                            "name", MovieData.Instance.PlayModel.Title);
    }

    public void GetVoiceResultFromiOS(string result)
    {
        // The recognized text is forwarded under the key "result" rather than "json".
        Bundle info = new Bundle();
        info.SetValue("result", result);
        MsgManager.Instance.SendMsg(MsgID.SpeechResult, info);
    }

    public void Speech_Begin(string result)
    {
        // The argument is ignored; only the start of speech input is broadcast.
        MsgManager.Instance.SendMsg(MsgID.BeginSpeech);
    }

    public void iTunes_ScanComplete(string json)
    {
        Bundle info = new Bundle();
        info.SetValue("json", json);
        MsgManager.Instance.SendMsg(MsgID.ITunesScanFinish, info);
    }

    public void albumScanComplete(string json)
    {
        Bundle info = new Bundle();
        info.SetValue("json", json);
        MsgManager.Instance.SendMsg(MsgID.AlbumScanFinish, info);
    }

    /// <summary>
    /// 下载回调
    /// </summary>
    /// <param name="value"></param>
    public void Native_DownloadMsgSendToUnity(string value)
    {
        VelbebexDebug.Log("Native_DownloadMsgSendToUnity " + value);
        Bundle info = new Bundle();
        info.SetValue("msg", value);
        MsgManager.Instance.SendMsg(MsgID.UpdateDownloadMsg, info);
    }

    public void Native_DiskAvailableSendToUnity(string str)
    {
        // The argument is not read; every call shows the same disk-space toast.
        WingToastManager.Instance.Show(Localization.Get("Toast_DISIK_NOT_AVA"), true);
    }

    public void Native_SendTokenToUnity(string str)
    {
        // Stored exactly as received, with no check for empty input.
        UserData.Token = str;
    }

    /// <summary>
    /// Member values must match the integers the native player sends, because
    /// CallbackMedaiPlayerEvent casts the parsed number straight to this enum.
    /// </summary>
    public enum EventId
    {
        PVR_EXPLAYER_UNKNOWN = 0,   //  未知
        PVR_EXPLAYER_UNREADY = 1,   //  准备解析
        PVR_EXPLAYER_PARSEURL = 2,  //  开始解析
        PVR_EXPLAYER_PREPAREING = 3, // 开始加载文件
        PVR_EXPLAYER_READY = 4,     // 可以播放
        PVR_EXPLAYER_PLAYING = 5,   // 正在播放
        PVR_EXPLAYER_PAUSED = 6     //  暂停
    }

    /// <summary>
    /// 播放状态回调 
    /// </summary>
    /// <param name="msg"></param>
    public void CallbackMedaiPlayerEvent(string msg)
    {
        VelbebexDebug.Log("[dawn] CallbackMedaiPlayerEvent " + msg);

        int result = -1;
        // Non-numeric input is logged and ignored. Example: "5" casts to PVR_EXPLAYER_PLAYING and
        // sends MediaPlayerPlaying; "0" and values outside 0–6 send nothing.
        if (!int.TryParse(msg, out result))
        {
            VelbebexDebug.LogError("param error:" + msg);
            return;
        }

        switch ((EventId)result)
        {
            case EventId.PVR_EXPLAYER_UNREADY:
                MsgManager.Instance.SendMsg(MsgID.MediaPlayerNotReady);
                break;
            case EventId.PVR_EXPLAYER_UNKNOWN:
                break;
            case EventId.PVR_EXPLAYER_PAUSED:
                MsgManager.Instance.SendMsg(MsgID.MediaPlayerPaused);
                break;
            case EventId.PVR_EXPLAYER_PLAYING:
                MsgManager.Instance.SendMsg(MsgID.MediaPlayerPlaying);
                break;
            case EventId.PVR_EXPLAYER_READY:
                MsgManager.Instance.SendMsg(MsgID.MediaPlayerReady);
                break;
            case EventId.PVR_EXPLAYER_PARSEURL:
                MsgManager.Instance.SendMsg(MsgID.MediaPlayerParseURL);
                break;
            case EventId.PVR_EXPLAYER_PREPAREING:
                MsgManager.Instance.SendMsg(MsgID.MediaPlayerPrepareing);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 错误类型
    /// </summary>
    public enum PlayerErrorType
    {
        PVR_CODEC_ERROR_NONE = 0,

        /// <summary>
        /// 播放过程中出现网络错误
        /// </summary>
        PVR_CODEC_ERROR_WLAN = 1,

        /// <summary>
        /// 连接失败
        /// </summary>
        PVR_CODEC_ERROR_MALFORMED = 2,

        /// <summary>
        /// 缓冲超时
        /// </summary>
        PVR_CODEC_ERROR_RECONTENT = 3,

        /// <summary>
        /// 加密播放地址解密失败
        /// </summary>
        PVR_CODEC_ERROR_URL_DECODE = 4,

        /// <summary>
        /// 播放一个无效的网络地址,视频不存在
        /// </summary>
        PVR_CODEC_ERROR_VIDEO_NOT_EXIST = 5,

        /// <summary>
        /// Pc端没有开启Apk
        /// </summary>
        PVR_CODEC_ERROR_SEAGULL_PC_OFF = 6,

        /// <summary>
        /// 66p以上视频不支持
        /// </summary>
        PVR_CODEC_ERROR_66P_SOFT4K = 7,
    }

    public void CallbackMedaiPlayerErroEvent(string msg)
    {
        VelbebexDebug.Log("[dawn] CallbackMedaiPlayerErroEvent " + msg);

        int result = -1;
        // Non-numeric input is logged and ignored, and integers outside 0–7 fall to default with
        // no effect.
        if (!int.TryParse(msg, out result))
        {
            VelbebexDebug.LogError("param error:" + msg);
            return;
        }

        // Every listed code sets erroState to true, code 0 included. Codes 1–7 first send
        // MedaiPlayerBufferingEnd, so listeners get it before the error message; for example "3"
        // sends MedaiPlayerBufferingEnd, then PVR_CODEC_ERROR_RECONTENT.
        switch ((PlayerErrorType)result)
        {
            case PlayerErrorType.PVR_CODEC_ERROR_NONE:
                MsgManager.Instance.SendMsg(MsgID.PVR_CODEC_ERROR_NONE);
                VelbebexData.erroState = true;
                break;
            case PlayerErrorType.PVR_CODEC_ERROR_WLAN:
                MedaiPlayerBufferingEnd();
                MsgManager.Instance.SendMsg(MsgID.PVR_CODEC_ERROR_WLAN);
                VelbebexData.erroState = true;
                break;
            case PlayerErrorType.PVR_CODEC_ERROR_MALFORMED:
                MedaiPlayerBufferingEnd();
                MsgManager.Instance.SendMsg(MsgID.PVR_CODEC_ERROR_MALFORMED);
                VelbebexData.erroState = true;
                break;
            case PlayerErrorType.PVR_CODEC_ERROR_RECONTENT:
                MedaiPlayerBufferingEnd();
                MsgManager.Instance.SendMsg(MsgID.PVR_CODEC_ERROR_RECONTENT);
                VelbebexData.erroState = true;
                break;
            case PlayerErrorType.PVR_CODEC_ERROR_URL_DECODE:
                MedaiPlayerBufferingEnd();
                MsgManager.Instance.SendMsg(MsgID.PVR_CODEC_ERROR_URL_DECODE);
                VelbebexData.erroState = true;
                break;
            case PlayerErrorType.PVR_CODEC_ERROR_VIDEO_NOT_EXIST:
                MedaiPlayerBufferingEnd();
                MsgManager.Instance.SendMsg(MsgID.PVR_CODEC_ERROR_VIDEO_NOT_EXIST);
                VelbebexData.erroState = true;
                break;
            case PlayerErrorType.PVR_CODEC_ERROR_SEAGULL_PC_OFF:
                MedaiPlayerBufferingEnd();
                MsgManager.Instance.SendMsg(MsgID.PVR_CODEC_ERROR_SEAGULL_PC_OFF);
                VelbebexData.erroState = true;
                break;
            case PlayerErrorType.PVR_CODEC_ERROR_66P_SOFT4K:
                MedaiPlayerBufferingEnd();
                MsgManager.Instance.SendMsg(MsgID.PVR_CODEC_ERROR_66P_SOFT4K);
                VelbebexData.erroState = true;
                break;
            default:
                break;
        }
    }

    public void Native_VideoPlayerIsShuttingDown(string msg)
    {
        VelbebexDebug.Log("[dawn] Native_VideoPlayerIsShuttingDown " + msg);

        int result = -1;
        if (!int.TryParse(msg, out result))
        {
            VelbebexDebug.LogError("param error:" + msg);
            return;
        }

        // The parsed value travels as an integer under "IsShuttingDown", not as the original
        // string.
        Bundle bundle = new Bundle();
        bundle.SetValue("IsShuttingDown", result);
        MsgManager.Instance.SendMsg(MsgID.IsShuttingDown, bundle);
    }

	/// <summary>
	/// 播放结束
	/// </summary>
	public void MedaiPlayerEndReached()
	{
		// Broadcast with no payload; listeners decide what ending playback means.
		MsgManager.Instance.SendMsg(MsgID.MediaPlayerEndReached);
	}

    /// <summary>
    /// 重新缓冲已恢复
    /// </summary>
    public void MedaiPlayerRecontentIsOK()
    {
        // Broadcast with no payload once buffering has recovered.
        MsgManager.Instance.SendMsg(MsgID.MedaiPlayerRecontentIsOK);
    }

    /// <summary>
    ///  重缓冲结束
    /// </summary>
    public void MedaiPlayerBufferingEnd()
    {
        // Also called from CallbackMedaiPlayerErroEvent before codes 1–7 are reported.
        MsgManager.Instance.SendMsg(MsgID.MedaiPlayerBufferingEnd);
    }

    /// <summary>
    ///  获取当前播放时间的
    /// </summary>
    /// <param name="msg">0是播放时间 1是视频总时间</param>
    public void Native_VideoPlayingData(string msg)
    {
        VelbebexDebug.Log("[dawn VIDEO]  Native_VideoPlayingData :" + msg);

        if (string.IsNullOrEmpty(msg))
        {
            VelbebexDebug.LogError("[dawn VIDEO]  Native_VideoPlayingData the msg is null!");
            return;
        }
        // The payload is "time|duration". Example: "12|3600" stores PlayingTime 12 and
        // VideoDuration 3600, and VideoRefeshTime is sent once after both are set.
        string[] playData = msg.Split('|');

        VelbebexData.PlayingTime = int.Parse(playData[0]);
        VelbebexData.VideoDuration = int.Parse(playData[1]);
        MsgManager.Instance.SendMsg(MsgID.VideoRefeshTime);
    }


    /// <summary>
    ///  获取当前缓冲进度
    /// </summary>
    /// <param name="msg">缓冲的进度</param>
    public void Native_VideoCacheData(string msg)
    {
        VelbebexDebug.Log("player video Native_VideoCacheData" + msg);

        if (string.IsNullOrEmpty(msg))
        {
            VelbebexDebug.LogError("[dawn VIDEO]  Native_VideoCaCheData the msg is null!");
            return;
        }

        // The whole message must be one integer; it becomes CacheValue before VideoCacheValue is
        // broadcast.
        VelbebexData.CacheValue = int.Parse(msg); 
        MsgManager.Instance.SendMsg(MsgID.VideoCacheValue);
    }

    /// <summary>
    ///  当前下载的网速
    /// </summary>
    /// <param name="msg">获取当前网速</param>
    public void Native_VideoPlayerNetSpeed(string msg)
    {
        VelbebexDebug.Log("[dawn VIDEO]  Native_VideoPlayerNetSpeed :" + msg);

        if (string.IsNullOrEmpty(msg))
        {
            VelbebexDebug.LogError("[dawn VIDEO]  Native_VideoPlayerNetSpeed the msg is null!");
            return;
        }
        // The whole message must be one integer; it becomes NetWorkSpeed before VideoNetSpeed is
        // broadcast.
        VelbebexData.NetWorkSpeed = int.Parse(msg); 
        MsgManager.Instance.SendMsg(MsgID.VideoNetSpeed);
    }

    /// <summary>
    /// 获取当前的视频分辨率
    /// </summary>
    /// <param name="msg">获取当前视频分辨率 WIDTH ，HEIGHT </param>
    public void Native_VideoTextrueChange(string msg)
    {
        VelbebexDebug.Log("[dawn VIDEO]  Native_VideoTextrueChange :" + msg);

        if (string.IsNullOrEmpty(msg))
        {
            VelbebexDebug.LogError("[dawn VIDEO]  Native_VideoPlayerNetSpeed the msg is null!");
            return;
        }

        // The payload is "width|height". Example: "3840|1920" sets MediaWidth 3840 and MediaHeight
        // 1920; both are written before VideoTextrueChange goes out.
        string[] playTextrueData = msg.Split('|');
        PlayerMediaInfo.MediaHeight = int.Parse(playTextrueData[1]);
        PlayerMediaInfo.MediaWidth = int.Parse( playTextrueData[0]);
        MsgManager.Instance.SendMsg(MsgID.VideoTextrueChange);
    }


    /// <summary>
    /// 爱奇艺用，选集类型
    /// </summary>
    public void Native_isEpisodeShow()
    {
        // Broadcast with no payload; it carries no episode data of its own.
        MsgManager.Instance.SendMsg(MsgID.isEpisodeShow);
    }

    /// <summary>
    /// 显示影院信息
    /// </summary>
    /// <param name="msg"></param>
    public void Native_ShowFilmCodeInfo(string msg)
    {
        // At least six '|'-separated fields are required and VelbebexData.filmcode must hold six
        // entries; fields 0–5 fill slots 0–5, and any extra fields are ignored.
        string[] codeInfo = msg.Split('|');
        for (int i = 0; i < 6; i++)
        {
            VelbebexData.filmcode[i] = codeInfo[i];
        }
        MsgManager.Instance.SendMsg(MsgID.FilmCodeInfo_Open);
    }

    public void IOS_BackbtnClick(string msg)
    {
        // Teardown runs in a fixed order: the analytics send, then destroying the MovieData
        // object, resetting FlyScreenMark to 0, releasing the scene, input and device managers,
        // clearing user info, and unloading unused assets.
        BigDataManager.Instance.SendMessage();
        UnityEngine.Object.DestroyImmediate(MovieData.Instance.gameObject);
        IOSAPI.FlyScreenMark = 0;
        SceneManager.instance.Release();
        InputManager.instance.Release();
        DeviceAPI.Release();
        UserData.clearUserInfo();
        Resources.UnloadUnusedAssets();
        // Application.LoadLevel(0) loads the first scene in the build list, restarting from there
        // with the state above cleared.
        Application.LoadLevel(0);
    }

    public void Android_BackbtnClick(string msg)
    {
        BigDataManager.Instance.SendMessage();
        // DeviceAPI is released only when leaving from the player scene; every call then quits the
        // activity.
        if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
        {
            DeviceAPI.Release();
        }
        DeviceAPI.QuitActivity();
    }
}
