/*
 * Shared constants and static settings for the players: controller button names and tag, media
 * event codes, play state numbers, screen layers and object names, sprite and label names,
 * PlayerPrefs keys and values, timeouts and camera positions. Most are static fields rather than
 * const, so they are read at run time and can be reassigned, while the const members are fixed at
 * compile time.
 */
using UnityEngine;

public class PlayerVideoPlayerConstants {


    /// <summary>
    /// Two screen modes, with ScreenType2D as value 0 and ScreenType3D as value 1.
    /// </summary>
    public enum ScreenType
    {
        ScreenType2D,
        ScreenType3D
    }

	public const string ControllerBtnName_PlayAndPause = "PlayAndPause";
    public const string ControllerBtnName_Forward = "Forward";
    public const string ControllerBtnName_Backward = "Backward";
    public const string ControllerBtnName_Mode = "Mode";
    public const string ControllerBtnName_Settings = "Settings";
    public const string ControllerBtnName_FullScreen = "FullScreen";
	public const string ControllerBtnName_Volume = "Volume";

    /// <summary>
    /// Event codes are written in hex and are not consecutive; EncounteredError (0x010A) falls
    /// between ReachEnd and PositionChanged in value though declared last.
    /// </summary>
    public const int MediaCallBackEvent_Buffering = 0x0103;
    public const int MediaCallBackEvent_Playing = 0x0104;
    public const int MediaCallBackEvent_Paused = 0x0105;
    public const int MediaCallBackEvent_Stopped = 0x0106;
    public const int MediaCallBackEvent_ReachEnd = 0x0109;
    public const int MediaCallBackEvent_PositionChanged = 0x010c;
    public const int MediaCallBackEvent_HardwareAccelerationError = 0x3000;
    public const int MediaCallBackEvent_EncounteredError = 0x010A;

    public const float ReportPlayedTimeInterval = 60f;

    public const long FirstTimeReportInterval = 30000; //30s

	/// <summary>
	/// A compile-time constant, unlike ControllerAutoHide below, which is a static field and can be
	/// changed at run time.
	/// </summary>
	public const bool ControllerAutoHide360 = true;

    /// <summary>
    /// Layers 29 to 31 sit at the top of Unity's 0 to 31 layer range.
    /// </summary>
    public static int ScreenLayerFor2D = 29;
    public static int ScreenLayerForLeft = 30;
    public static int ScreenLayerForRight = 31;

    public static string ScreenNameForLeft = "PlayerLeftScreen";

    public static string ScreenNameForRight = "PlayerRightScreen";

    public static string ScreenNameFor2D = "Player2DScreen";

    /// <summary>
    /// 0.5625 is 9 divided by 16, the height-to-width ratio getVideoRatio returns for a 1920 by
    /// 1080 video.
    /// </summary>
    public static float StandardVideoRatio = 0.5625f; // AR = 9:16

    /// <summary>
    /// States run from 0 to 7, and PLAY_STATE_MAX is one past the last state.
    /// </summary>
    public static int PLAY_STATE_NOTHING_SPECIAL = 0;
    public static int PLAY_STATE_OPENING = 1;
    public static int PLAY_STATE_BUFFERING = 2;
    public static int PLAY_STATE_PLAYING = 3;
    public static int PLAY_STATE_PAUSED = 4;
    public static int PLAY_STATE_STOPPED = 5;
    public static int PLAY_STATE_ENDED = 6;
    public static int PLAY_STATE_ERROR = 7;
    public static int PLAY_STATE_MAX = 8;
    /// <summary>
    /// The slashes make GameObject.Find treat it as a hierarchy path; the same string is passed to
    /// the Java player as its position object.
    /// </summary>
    public static string ScreenObjName = "cinema/ScreenPanel/cinema_screen_quad";

    public static string ScreenObjNameFor360 = "Player360SceneModel";

    /// <summary>
    /// 30 * 1000 = 30000, on the same scale as FirstTimeReportInterval.
    /// </summary>
    public static long BackwardForwardLength = 30 * 1000;

    /// <summary>
    /// Player360UIControl attaches its hover handler to every object with this tag.
    /// </summary>
    public static string ControllerBtnTag = "MediaController";

    public static string SystemInfoObjsTag = "PlayerSystemInfoDisplay";

    /// <summary>
    /// Button labels in Chinese: pause and play.
    /// </summary>
    public static string ControllerBtnText_Pause = "暂停";
    public static string ControllerBtnText_Play = "播放";
    public static string ControllerBtnText_3D = "3D";
    public static string ControllerBtnText_2D = "2D";

    public static string SpriteName_Play = "play";
    public static string SpriteName_Pause = "pause";
    public static string SpriteName_Play_360 = "360_play_normal";
    public static string SpriteName_Pause_360 = "360_pause_normal";

    public static string SpriteName_2D = "btn_play_2d_normal";
    public static string SpriteName_3D = "btn_play_3d_normal";

    public static string SpriteName_ViewLock_Unlock = "play_lockscreen_pressed";

    public static string SpriteName_Exit_FullScreen = "play_magnify_close";

    public static string VideoLengthTextObjName = "VideoLengthText";

    public static string VideoCurrentTimeTextObjName = "VideoCurrentTimeText";
    
    public static string FloatTimeTextObjName = "FloatTimeText";
    
    public static string ProgressBarObjName = "ProgressBar";

    public static string VideoNameTextObjName = "VideoNameText";

    public static string BufferingTextObjName = "BufferingPercentageText";

    public static string BufferingIconObjName = "BufferingIcon";

    public static string PREF_PLAYER_SETTINGS_SCENE_KEY = "player_settings_scene";
    /// <summary>
    /// DEFAULT and CINEMA hold the same string, and GetCurrentScene compares against DEFAULT first,
    /// mapping that value to Normal.
    /// </summary>
    public static string PREF_PLAYER_SETTINGS_SCENE_VALUE_DEFAULT = "cinema";
    public static string PREF_PLAYER_SETTINGS_SCENE_VALUE_NORMAL = "normal";
    public static string PREF_PLAYER_SETTINGS_SCENE_VALUE_CINEMA = "cinema";
    public static string PREF_PLAYER_SETTINGS_SCENE_VALUE_BEACH = "beach";

    public static string PREF_IS_FIRST_TIME_ENTER_CINEMA_KEY = "is_first_time_enter_cinema";
    /// <summary>
    /// GetCurrentScene also uses this "true" default as the fallback for a missing scene key.
    /// </summary>
    public static string PREF_IS_FIRST_TIME_ENTER_CINEMA_VALUE_DEFAULT = "true";
    public static string PREF_IS_FIRST_TIME_ENTER_CINEMA_VALUE_TRUE = "true";
    public static string PREF_IS_FIRST_TIME_ENTER_CINEMA_VALUE_FALSE = "false";

    public static float NetworkStatusAlertShowTimeout = 20.0f;
    public static float NetworkStatusAlertDismissTimeout = 5.0f;

    /// <summary>
    /// The beach start position sits slightly below the origin and back along z; the cinema
    /// position is the origin.
    /// </summary>
    public static Vector3 OriginalCameraPositionForBeach = new Vector3(0f, -0.02f, -3.61f);
    public static Vector3 OriginalCameraPositionForCinema = new Vector3(0f,0f,0f);

    public static bool IsBlobLightProjectorOn = true;

    public static bool ControllerAutoHide = true;

    public static bool IsSettingsOptionListSupported = false;
}
