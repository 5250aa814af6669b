/*
 * Holds shared constants and a few mutable static defaults for the video player: integer event and
 * play-state codes, timing intervals, scene and screen object names, layer numbers, sprite names,
 * preference keys and values, and the screen type enum that PlayerVideoScreen switches on.
 */
using UnityEngine;

public class PlayerConstants
{
	public const int MediaCallBackEvent_Buffering = 0x103;
	public const int MediaCallBackEvent_Playing = 0x104;
	public const int MediaCallBackEvent_Paused = 0x105;
	public const int MediaCallBackEvent_Stopped = 0x106;
	public const int MediaCallBackEvent_ReachEnd = 0x109; 
	public const int MediaCallBackEvent_PositionChanged = 0x10c;
	public const int MediaCallBackEvent_HardwareAccelerationError = 0x3000;
	public const int MediaCallBackEvent_EncounteredError = 0x10a;
	
	public const float ReportPlayedTimeInterval = 60f;
	public const long FirstTimeReportInterval = 30000; // In milliseconds
	
	public const float UpdateProgressBarTimeClip = 1.0f;
	
	public const string SCENCE_BEACH_NAME   = "Scene_Beach";
	public const string SCENCE_CINIMAL_NAME = "Scene_Cinimal";
	
	public const string SCREEN_PLAYER_3D = "Video_Player_3D";
	public const string SCREEN_PLAYER_360 = "Video_Player_360";
	public const string SCREEN_PLAYER_3603D_LEFT = "Video_Player_3603D_Left";
	public const string SCREEN_PLAYER_3603D_RIGHT = "Video_Player_3603D_Right"; 
	public const string VIDEO_PLAYER = "Video_Player";
	
	public const string MODE_3603D_LEFT_RIGHT = "ic_left_right";
	public const string MODE_3603D_TOP_BOTTOM = "ic_up_down";
	
	/// <summary>
	/// PlayerVideoScreen.InitScreen handles every value except Unknown, which falls to its default
	/// branch and changes nothing; ScreenType180 is recorded there as ScreenType360.
	/// </summary>
	public enum ScreenType{ ScreenType2D, ScreenType3D, ScreenType3603DTB, ScreenType3603DLR, ScreenType360, ScreenType180, Unknown } ;
	
	/// <summary>
	/// These layer numbers are written to GameObject.layer, which Unity limits to 0–31; the 360
	/// screen also takes layer 29, and the 3D left and right screens get 30 and 31.
	/// </summary>
	public static int ScreenLayerFor2D     = 29;
	public static int ScreenLayerForLeft   = 30;
	public static int ScreenLayerForRight  = 31;
	
	public static string ScreenNameForLeft    = "PlayerLeftScreen";
	public static string ScreenNameForRight   = "PlayerRightScreen";
	public static string ScreenNameFor2D      = "Player2DScreen";
	
	/// <summary>
	/// Compared against MediaHeight / MediaWidth when CreateScreenObject sizes portrait media.
	/// </summary>
	public static float StandardVideoRatio = 0.5625f; // 9:16
	
	public static int PLAY_STATE_NOT_READYL = 1;
	public static int PLAY_STATE_ENDED      = 2;
	public static int PLAY_STATE_PLAYING    = 3;
	public static int PLAY_STATE_PAUSED     = 4;
	
	public static long BackwardForwardLength = 10 * 1000;
	
	public static string ControllerBtnText_3D  = "3D";
	public static string ControllerBtnText_2D  = "2D";
	
	public static string SpriteName_ViewLock_Unlock  = "play_lockscreen_pressed";
	public static string SpriteName_Exit_FullScreen   = "play_magnify_close";
	
	// Constants used for SharePreference.
	public static string PREF_PLAYER_SETTINGS_SCENE_KEY   = "player_settings_scene";
	/// <summary>
	/// The default scene value equals the cinema value, so an unset preference resolves to cinema;
	/// likewise the first-time default below equals the true value.
	/// </summary>
	public static string PREF_PLAYER_SETTINGS_SCENE_VALUE_DEFAULT = "cinema";
	public static string PREF_PLAYER_SETTINGS_SCENE_VALUE_NORMAL  = "normal";
	public static string PREF_PLAYER_SETTINGS_SCENE_VALUE_CINEMA  = "cinema";
	public static string PREF_PLAYER_SETTINGS_SCENE_VALUE_BEACH   = "beach";
	public static string PREF_IS_FIRST_TIME_ENTER_CINEMA_KEY = "is_first_time_enter_cinema_3d";
	public static string PREF_IS_FIRST_TIME_ENTER_CINEMA_KEY_360 = "is_first_time_enter_cinema_360";
	public static string PREF_IS_FIRST_TIME_ENTER_CINEMA_VALUE_DEFAULT = "true";
	public static string PREF_IS_FIRST_TIME_ENTER_CINEMA_VALUE_TRUE  = "true";
	public static string PREF_IS_FIRST_TIME_ENTER_CINEMA_VALUE_FALSE = "false";
	
	/// <summary>
	/// These are static and not readonly, so other code can reassign them; both start at the
	/// origin.
	/// </summary>
	public static Vector3 OriginalCameraPositionForBeach  = new Vector3(0.0f, 0.0f, 0.0f);
	public static Vector3 OriginalCameraPositionForCinema = new Vector3(0.0f, 0.0f, 0.0f);

}
