/// <summary>
/// Serves as the default native bridge: it names Java-side methods and keys as string constants and
/// exposes three virtual CallObjectMethod overloads for subclasses to override. The Android
/// subclass passes the name straight to the Java call, so each value here must match the target
/// method's name exactly, including case. In this class every overload does nothing and returns
/// true, and the generic ones leave result unchanged, so on a platform without a native bridge a
/// call reports success with no effect. The enums give numeric meanings for states, such as 2 for
/// WiFi and 1 for charging.
/// </summary>
public class BaseNativeInterfaces
{
	public const string SET_INPUTMANAGER_OBJECT = "setInputManagerObject";
	public const string ADJUST_BRIGHTNESS = "adjustBrightness";
	public const string GET_BRIGHTNESS_VALUE = "getBrightness";
	public const string SET_BRIGHTNESS_VALUE = "setBrightness";
	public const string SET_VOLUME_VALUE = "setVolume";

	public const string ADJUST_VOLUME = "adjustVolume";
	public const string GET_VOLUME_VALUE = "getVolume";
	public const string GET_LANGUAGE = "getLanguage";
	public const string GET_CURRENT_ACTION = "getCurrentAction";
	public const string QUIT_ACTIVITY = "quitActivity";
	public const string READ_SETTING = "readSetting";
	public const string WRITE_SETTING = "writeSetting";

	public const string GET_BATTERY_LEVEL = "getBatteryLevel";
	public const string GET_BATTERY_STATUS = "getBatteryStatus";
	public const string GET_DECODE_TYPE = "getDecodeType";
	public const string GET_NET_TYPE = "getNetworkType";
	public const string GET_SERVER_TYPE = "getServerType";
	public const string IS_WLAN_ALLOW = "isWlanAllow";
	public const string GET_NET_SPEED = "getNetSpeedBytes";
	public const string GET_LAUNGUE = "getLaungue";
	public const string IS_CONNECTED_BLUETOOTHD_EVICE1 = "getBluetoothStatus";
	public const string IS_CONNECTED_BLUETOOTHD_EVICE2 = "getLarkStatus";
	public const string START_ACTIVITY_FOR_UNITY = "startActivityForUnity";
	public const string GET_NOW_PLAY_URI_ATTR = "getNowPlayUriAttr";
	public const string GET_MOVIES_HISTORY = "getMoviesHistory";
	public const string EXIST_DOWNLOAD = "existDownload";
	public const string EXIST_DOWNLOAD_FILE = "existDownloadFile";

	public const string DISK_AVAILABLE = "diskAvailable";
	public const string INSET_DOWNLOAD = "insertDownload";
	public const string PAUSE_DOWNLOAD = "pauseDownload";
	public const string RESUME_DOWNLOAD = "resumeDownload";
	public const string DOWNLOAD_TOTAL_SIZE = "downloadTotalSize";
	public const string DOWNLOAD_CURRENT_SIZE = "downloadCurrentSize";
	public const string DOWNLOAD_STATE = "downloadState";
	public const string DOWNLOAD_SPEED = "downloadSpeed";
	public const string DELETE_LOCAL_VIDEO = "deleteLocalVideo";
	public const string DELETE_DOWNLOAD_VIDEO = "deleteDownload";
	public const string QUERY_ALL_DOWNLOAD = "queryAllDownload";

	public const string GET_URI_STRING_FROM_INTENT = "getUriStringFromIntent";
	public const string SCAN_LOCAL_VIDEO = "scanLocalVideo";
    public const string PLAY_LOCAL_VIDEO = "playLocalVideo";
    public const string PLAY_LOCAL_VIDEO_NO_CHANGE = "playLocalVideoNoChangeScreenType";
	public const string DELETE_LOCAL_VIDEOS = "deleteAllLocalVideos";
	public const string DELETE_LOCAL_LIST = "updateLocalVideoList";
	public const string DELETE_FAVOURITE_LIST = "updateFavouriteList";
	public const string DELETE_HISTORY_LIST = "updateHistoryList";
	public const string DELETE_ALL_DOWNLOAD = "deleteAllDownload";

	public const string PLAY_DOWNLOAD = "playDownload";
	public const string GET_LARK_VOLUME = "getLarkVolume";
	public const string GET_LOCAL_HISTORY = "queryAllHistory";
	public const string DELETE_LOCAL_HISTORY = "deleteHistory";
	public const string CLEAR_LOCAL_HISOTRY = "deleteAllHistory";
	public const string ON_CLICK_EVENT = "OnClickEvent";
	public const string SET_MAIN_INPUT_MANAGER = "setMainInputManagerObject";
	public const string GET_USER_INFO = "getUserInfo";
	public const string IS_12_HOUR_FORMAT = "is12HourFormat";
	public const string END_CALL = "endCall";
	public const string QUERY_ALL_GAMES_IN_DB = "queryAllGamesInDB";

#region 播放器使用的native

	public const string SET_UNITY_ACTIVITY = "SetUnityActivity";
	public const string SET_UNITY_READY = "SetUnityReady";
	public const string INIT_JNI_MANAGER = "InitJniManager";
	public const string INIT_NATIVE = "InitNative";
	public const string SET_UNITY_TEXTURE = "SetUnityTexture";
	public const string SET_WINDOW_SIZE = "SetWindowSize";
	public const string UPDATE_VIDEO_TEXTURE = "UpdateVideoTexture";
	public const string SET_SEEK_POSITION = "SetSeekPosition";
	public const string PLAY = "Play";
	public const string PAUSE = "Pause";
	public const string SET_UNITY_DESTORY = "SetUnityDestory";
	public const string FAST_FORWARD = "FastForward";
	public const string REWIND = "Rewind";

	public const string PLAY_NEXT_EPISODE = "playNextEpisode";
	public const string PLAY_PRE_EPISODE = "playPrevEpisode";
	public const string GET_MEDIA_LOOKIDS = "getMediaLookIds";
	public const string HAS_NEXT_EPISODE = "hasNextEpisode";
	public const string HAS_PRE_EPISODE = "hasPrevEpisode";
	public const string IS_PLAYING = "isPlaying";

	public const string  ERROR_CODE = "ErrorCode";
	public const string  TITLE = "Title";
	public const string MOVIE_TYPE = "MovieType";
	public const string IS_STYPE_CAN_CHANGE = "isStyleCanChange";

	public enum NetStatus {
		PVR_NET_NONE = 0,
		PVR_NET_WLAN = 1,
		PVR_NET_WIFI = 2,
	}
	public enum BatteryStatus {
		BATTERY_STATUS_CHARGING = 1,
		BATTERY_STATUS_NOT_CHARGING = 0,
	}
#endregion

#region game
	public const string CHECK_IF_APP_INSTALLED = "checkIfAppInstalled";
	public const string OPEN_APPLICATION = "openApplication";
	public const string GET_GAME_STATE = "getGameState";
#endregion

#region realDictaku
	public const string INIT_SDK = "initSDK";
	public const string CANCEL_DICTATE = "cancelDictate";
	public const string DESTORY_DICTATE = "destoryDictate";
	public const string START_DICTATE = "startDictate";
#endregion
	public const string START_FLYSCREEN_SOCKET = "startFlyScreenSocket";
	public const string DESTROY_FLYSCREEN_SOCKET = "destroyFlyScreenSocket";

	public BaseNativeInterfaces ()
	{
	}

	public virtual bool CallObjectMethod (string name, params object [] args)
	{
		return true;
	}

	public virtual bool CallObjectMethod<T> (ref T result, string name)
	{
		return true;
	}

	public virtual bool CallObjectMethod<T> (ref T result, string name, params object [] args)
	{
		return true;
	}
}
