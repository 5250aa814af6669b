/*
 * Holds the shared codes of the video app: media and request types, category and style ids, badge
 * codes with their sprite names, message codes and toast texts, scene names and provider names.
 * Most are strings compared with server values by Equals, as GetVideoType does. It also holds the
 * category title lists filled at runtime and small helpers that map server values to labels and
 * hand videos to the native player through PicoUnityActivity.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Constant
{
	/// <summary>
	/// Media type codes "0" to "8", one per kind of content, kept as strings.
	/// </summary>
	public const string VIDEO_MEDIA_TYPE_FILM = "0";

	public const string VIDEO_MEDIA_TYPE_TV = "1";

	public const string VIDEO_MEDIA_TYPE_ART = "2";

	public const string VIDEO_MEDIA_TYPE_3D = "3";

	public const string VIDEO_MEDIA_TYPE_PAY = "4";

	public const string VIDEO_MEDIA_TYPE_CARTOON = "5";

	public const string VIDEO_MEDIA_TYPE_DOCUMENTARY = "6";

	public const string VIDEO_MEDIA_TYPE_DISCOVERY = "7";

	public const string VIDEO_MEDIA_TYPE_SHORTVIDEO = "8";

	public const string Video_Request_Category_Failure = "Category_Failure";

	public const string TYPE_VIDEO_UNKNOWN = "unknown";

	/// <summary>
	/// Type names for video lists; TYPE_VIDEO_LOCAL has the same text as STATE_VIDEO_LOCAL, so the
	/// two compare equal.
	/// </summary>
	public const string TYPE_VIDEO_HOMEPAGE = "HomePage";

	public const string TYPE_VIDEO_RECOMMAND = "Recommand";

	public const string TYPE_VIDEO_THEME = "Theme";

	public const string TYPE_VIDEO_360 = "360°";

	public const string TYPE_VIDEO_3D = "3D";

	public const string TYPE_VIDEO_2D = "2D";

	public const string TYPE_VIDEO_BRAND = "品牌";

	public const string TYPE_VIDEO_NET = "netCategories";

	public const string TYPE_VIDEO_LOCAL = "localVideo";

	public const string TYPE_VIDEO_FAVOURITE = "Favourite";

	public const string TYPE_VIDEO_HISTORY = "History";

	public const string TYPE_VIDEO_DOWNLOAD = "downloadedMovies";

	public const string TYPE_VIDEO_MY = "My";

	public const string TYPE_VIDEO_FLY = "fly";

	public const string TYPE_VIDEO_PHONE = "phone";

	public const string TYPE_VIDEO_ALBUM = "album";

	/// <summary>
	/// Request type names for favourite, history, search and update calls.
	/// </summary>
	public const string TYPE_ADD_FAVORITE_VIDEO = "AddFavorite";

	public const string TYPE_DEL_FAVORITE_VIDEO = "DelFavorite";

	public const string TYPE_GET_THEME_RELATED = "GetThemeRelated";

	public const string TYPE_ADD_HISTORY_VIDEO = "AddHistory";

	public const string TYPE_DEL_HISTORY_VIDEO = "DelHistory";

	public const string TYPE_GET_SEARCH_VIDEO = "Search";

	public const string TYPE_GUESS_YOU_LIKE = "GuessYouLike";

	public const string TYPE_GET_HOT_SEARCH_VIDEO = "getHotSearchMedia";

	public const string TYPE_GET_VOICE_SEARCH_VIDEO = "VoiceSearch";

	public const string TYPE_CHECK_UPDATE = "CheckUpdate";

	public const string TYPE_KEY_WORD_MUCH = "KeyWord";

	public const string GetMedium = "GetMedium";

	public const string GetUserMediaInfo = "GetUserMediaInformation";

	public const string GetMediaItems = "GetMediaItems";

	public const string addFav = "AddFavourate";

	public const string delFav = "DelFavourate";

	public const string addHistory = "addMediumFavorite";

	/// <summary>
	/// Style ids form three ranges: 3D is "1" to "3", 360 is "4" to "10" and 2D is "11" to "15",
	/// each starting with its All style.
	/// </summary>
	public const string STYLE_360_ALL = "4";

	public const string STYLE_360_LANDSCAPE = "5";

	public const string STYLE_360_SPORT = "6";

	public const string STYLE_360_AERIAL_PHOTO = "7";

	public const string STYLE_360_LIVE = "8";

	public const string STYLE_360_BEAUTY = "9";

	public const string STYLE_360_OTHER = "10";

	public const string STYLE_3D_ALL = "1";

	public const string STYLE_3D_MOVIE = "2";

	public const string STYLE_3D_SHORT_FILM = "3";

	public const string STYLE_2D_ALL = "11";

	public const string STYLE_2D_MOVIE = "12";

	public const string STYLE_2D_TELEPLAY = "13";

	public const string STYLE_2D_ARTS = "14";

	public const string STYLE_2D_OTHER = "15";

	/// <summary>
	/// Each category id equals the All style of its range (3D "1", 360 "4", 2D "11"); the recommend
	/// id "-1" lies outside every range.
	/// </summary>
	public const string Category_ID_recommand = "-1";

	public const string Category_ID_3D = "1";

	public const string Category_ID_360 = "4";

	public const string Category_ID_2D = "11";

	/// <summary>
	/// Left badge codes "1" to "8"; each has a SPRITE_LEFT_LOGO_* sprite name with the same suffix
	/// below.
	/// </summary>
	public const string LEFT_LOGO_ACTIVITY = "1";

	public const string LEFT_LOGO_PAY = "2";

	public const string LEFT_LOGO_NEW = "3";

	public const string LEFT_LOGO_PLAN = "4";

	public const string LEFT_LOGO_HOT = "5";

	public const string LEFT_LOGO_SPECIAL = "6";

	public const string LEFT_LOGO_SPREAD = "7";

	public const string LEFT_LOGO_MEMBER = "8";

	/// <summary>
	/// Resolution badge codes "1" to "3", each with a RES_RESOLUTION_LOGO_* sprite name.
	/// </summary>
	public const string RESOLUTION_LOGO_720P = "1";

	public const string RESOLUTION_LOGO_1080P = "2";

	public const string RESOLUTION_LOGO_HD = "3";

	/// <summary>
	/// Type badge codes use the same numbers GetVideoType maps: "1" is 360, "2" is 2D and "3" is
	/// 3D, so they are not in the order listed.
	/// </summary>
	public const string TYPE_LOGO_360 = "1";

	public const string TYPE_LOGO_3D = "3";

	public const string TYPE_LOGO_2D = "2";

	public const string SPRITE_LEFT_LOGO_ACTIVITY = "bg_label_activity";

	public const string SPRITE_LEFT_LOGO_PAY = "bg_label_charge";

	public const string SPRITE_LEFT_LOGO_NEW = "bg_label_new";

	public const string SPRITE_LEFT_LOGO_PLAN = "bg_label_hot";

	public const string SPRITE_LEFT_LOGO_HOT = "popular";

	public const string SPRITE_LEFT_LOGO_SPECIAL = "bg_label_project";

	public const string SPRITE_LEFT_LOGO_SPREAD = "bg_label_promote";

	public const string SPRITE_LEFT_LOGO_MEMBER = "bg_label_members";

	public const string RES_RESOLUTION_LOGO_720P = "bg_label_720";

	public const string RES_RESOLUTION_LOGO_1080P = "bg_label_1080";

	public const string RES_RESOLUTION_LOGO_HD = "bg_label_hd";

	public const string RES_TYPE_LOGO_360 = "bg_label_360";

	public const string RES_TYPE_LOGO_3D = "bg_label_3d";

	public const string RES_TYPE_LOGO_2D = "bg_label_2d";

	/// <summary>
	/// Static rather than const because Application.persistentDataPath is only read at runtime; the
	/// path ends with a slash, so file names are appended directly.
	/// </summary>
	public static string VIDEO_LIST_IMAGE_CACHE_FILE_PATH = Application.persistentDataPath + "/VideoListImageCache/";

	/// <summary>
	/// List state names; STATE_VIDEO_360 and STATE_VIDEO_3D share their text with
	/// LOCAL_VIDEO_STYLE_360 and LOCAL_VIDEO_STYLE_3D.
	/// </summary>
	public const string STATE_VIDEO_LOCAL = "localVideo";

	public const string STATE_VIDEO_360 = "360Video";

	public const string STATE_VIDEO_RECOMMAND = "RecommandVideo";

	public const string STATE_VIDEO_COMMON = "CommonVideo";

	public const string STATE_VIDEO_MINE = "MyVideo";

	public const string STATE_VIDEO_3D = "3DVideo";

	/// <summary>
	/// Style names that playVideo passes to the native player as the video type.
	/// </summary>
	public const string LOCAL_VIDEO_STYLE_360 = "360Video";

	public const string LOCAL_VIDEO_STYLE_3D = "3DVideo";

	public const string LOCAL_VIDEO_STYLE_2D = "2DVideo";

	public const string LOCAL_VIDEO_STYLE_3603D = "3603DVideo";

	public const string LOCAL_VIDEO_STYLE_LAUNCHER = "launcher";

	public const string LOCAL_VIDEO_STYLE_ALL = "AllVideo";

	public const string LOCAL_VIDEO_STYLE_SYSTEM = "System";

	/// <summary>
	/// Playback layout codes "0" to "6"; the first three have the same numbers as VideoType's
	/// members.
	/// </summary>
	public const string VELBEBEX_MEDIA_TYPE_2D = "0";

	public const string VELBEBEX_MEDIA_TYPE_3D = "1";

	public const string VELBEBEX_MEDIA_TYPE_360 = "2";

	public const string VELBEBEX_MEDIA_TYPE_UPDOWN = "3";

	public const string VELBEBEX_MEDIA_TYPE_DOWNUP = "4";

	public const string VELBEBEX_MEDIA_TYPE_LEFTRIGHT = "5";

	public const string VELBEBEX_MEDIA_TYPE_RIGHTLEFT = "6";

	public const int VIDEO_CACHE_FILE_MAX_SIZE = 500;

	/// <summary>
	/// Provider names that GetVideoPrivder turns into PLAYER_PROVIDER_* names.
	/// </summary>
	public const string VIDEO_PROVIDER_VELBEBEX = "velbebex";

	public const string VIDEO_PROVIDER_ZENVIDEX = "zenvidex";

	public const string VIDEO_PROVIDER_HOTCAST = "hotcast";

	public const string UNKNOWN = "unknown";

	public const string PLAYER_PROVIDER_VELBEBEX = "velbebexServer";

	public const string PLAYER_PROVIDER_ZENVIDEX = "zenvidexServer";

	public const string PLAYER_PROVIDER_HOTCAST = "hotcastServer";

	/// <summary>
	/// Message codes: zero and positive values report success, negative ones from -101 to -122
	/// report failures.
	/// </summary>
	public const int MSG_DEL_FAVORITE_OK = 4;

	public const int MSG_ADD_DOWNLOAD_OK = 2;

	public const int MSG_ADD_FAVORITE_OK = 1;

	public const int MSG_NORMAL = 0;

	public const int MSG_LOCALVIDEO = -101;

	/// <summary>
	/// VelbebexTool.InternetReachability passes this code to WingToastManager.Show as the literal
	/// -102.
	/// </summary>
	public const int MSG_NONETWORK = -102;

	public const int MSG_NO_MOREDATA = -103;

	public const int MSG_NO_LOGIN = -104;

	public const int MSG_NO_HISTORYVIDEO = -105;

	public const int MSG_NO_COLLECTVIDEO = -106;

	public const int MSG_NO_DOWNLOADVIDEO = -107;

	public const int MSG_REQUEST_KEY_ERROR = -108;

	public const int MSG_PAUSE_JSON_ERROR = -109;

	public const int MSG_NO_VIDEO_IN_SERVER = -110;

	public const int MSG_UNKNOWN_ERROR = -111;

	public const int MSG_NO_LOCALVIDEO = -112;

	public const int MSG_IS_IN_FIRSTPAGE = -113;

	public const int MSG_ADD_FAVORITE_FAILED = -114;

	public const int MSG_ADD_DOWNLOAD_FAILED = -115;

	public const int MSG_FILE_NOT_EXIST = -116;

	public const int MSG_ABORTED = -117;

	public const int MSG_CONNECT_TIMEOUT = -118;

	public const int MSG_TIMEOUT = -119;

	public const int MSG_DEL_FAVORITE_FAILED = -120;

	public const int MSG_DEL_HISTORY_FAILED = -121;

	public const int MSG_ADD_HISTORY_FAILED = -122;

	public const string SCENE_NAME_MAIN = "Main";

	public const string SCENE_NAME_HOME = "Home";

	public const string SCENE_NAME_GAME = "Games";

	public const string SCENE_NAME_VIDEO = "VideoPlayer";

	public const string SCENE_NAME_VIDEO360 = "Video360Player";

	public const string SCENE_NAME_VIDEO3603D = "Video3603DPlayer";

	public const int LARK_VERSION_R4 = 1;

	public const int LARK_VERSION_R5 = 2;

	public const int LARK_VERSION_R6 = 3;

	/// <summary>
	/// A poster's place in its list, counted from 1 (values are cast from the poster's index).
	/// </summary>
	public enum ListIndexType
	{
		NOT_START = -1,
		index_default = 0
	}

	/// <summary>
	/// The three slots a root list manager rotates its child lists through.
	/// </summary>
	public enum ListPosOrder
	{
		POS_LEFT,
		POS_Center,
		POS_Right
	}

	public enum PosterType
	{
		LOCAL_POSTER
	}

	/// <summary>
	/// The list errors LoadingLabel shows; the values are the MSG_* codes above.
	/// </summary>
	public enum NWERROR
	{
		/// <summary>
		/// Casting a MSG_* code to NWERROR gives a named member only for these nine codes;
		/// MSG_LOCALVIDEO (-101), for one, has none here.
		/// </summary>
		NO_NETWORK = MSG_NONETWORK,
		NO_MOREDATA = MSG_NO_MOREDATA,
		NOLOGIN = MSG_NO_LOGIN,
		HISTORY_VIDEO = MSG_NO_HISTORYVIDEO,
		COLLECT_VIDEO = MSG_NO_COLLECTVIDEO,
		CACHE_VIDEO = MSG_NO_DOWNLOADVIDEO,
		NO_VIDEO = MSG_NO_VIDEO_IN_SERVER,
		PLAY_PAUSE_ERROR = MSG_PAUSE_JSON_ERROR,
		NO_LOCALVIDEO = MSG_NO_LOCALVIDEO
	}

	/// <summary>
	/// The video kind handed to the native download.
	/// </summary>
	public enum VideoType
	{
		/// <summary>
		/// Implicit values 0, 1 and 2, the same numbers as VELBEBEX_MEDIA_TYPE_2D, _3D and _360.
		/// </summary>
		VIDEO_2D,
		VIDEO_3D,
		VIDEO_360
	}

	/// <summary>
	/// Toast texts named to match the MSG_* codes they go with.
	/// </summary>
	public const string TOAST_NO_NETWORK = "No network connection";

	public const string TOAST_RELOADING_BTN = "Reload";

	public const string TOAST_NO_MOREDATA = "No more videos";

	public const string TOAST_NO_LOGIN = "Please log in first";

	public const string TOAST_NO_HISTORY_VIDEO = "No videos in your history";

	public const string TOAST_NO_COLLECT_VIDEO = "No favourite videos";

	public const string TOAST_NO_CACHE_VIDEO = "No downloaded videos";

	public const string TOAST_NO_VIDEO = "No videos";

	public const string TOAST_PAUSE_JSON_ERROR = "Could not read the video list";

	public const string TOAST_NO_LOCALVIDEO = "No local videos";

	public const string TOAST_UNKNOWN_ERROR = "Unknown error";

	public const string TOAST_Current_is_FisrstPage = "This is the first page";

	public const string TOAST_ADD_FAVORITE_OK = "Added to favourites";

	public const string TOAST_ADD_FAVORITE_FAILED = "Could not add to favourites";

	public const string TOAST_ADD_DOWNLOAD_OK = "Added to downloads";

	public const string TOAST_ADD_DOWNLOAD_FAILED = "Could not add to downloads";

	public const string TOAST_DEL_FAVORITE_OK = "Removed from favourites";

	public const string TOAST_DEL_FAVORITE_FAILED = "Could not remove from favourites";

	public const string TOAST_FILE_NOT_EXIST = "The file does not exist";

	public const string TOAST_CONNECT_TIMEOUT = "Connection timed out";

	public const string TOAST_TIMEOUT = "Request timed out";

	/// <summary>
	/// The title bar's categories, set by ObjectInstanceUtil from the server's category list:
	/// the top ones, and each top cid's children (an "All" entry first).
	/// </summary>
	public static List<MovieTitleItem> parentTitleList = new List<MovieTitleItem>();

	public static Dictionary<string, List<MovieTitleItem>> childTitleDic = new Dictionary<string, List<MovieTitleItem>>();

	/// <summary>
	/// Hands a video to the native player: a 360 video to the 360 player, any other to the flat
	/// player as 3D or 2D.
	/// </summary>
	public static void playVideo(string mid, string url, string title, string provider, string width, string height, bool is360, bool is3D)
	{
		bool result = false;
		// is360 is checked first, so is360 and is3D both true gives video360player with type
		// "360Video"; is3D alone gives videoplayer with "3DVideo", and neither gives "2DVideo".
		string player = is360 ? "video360player" : "videoplayer";
		string type = is360 ? LOCAL_VIDEO_STYLE_360 : (is3D ? LOCAL_VIDEO_STYLE_3D : LOCAL_VIDEO_STYLE_2D);
		// Arguments go in this order: player, mid, null, url, provider, type, width, height,
		// title; width and height stay strings.
		PicoUnityActivity.CallObjectMethod<bool>(ref result, "startActivityForUnity", player, mid, null, url, provider, type, width, height, title);
	}

	public static void playNormalLocalVideo(string mid, string url, string title, string width, string height)
	{
		// Local files use the provider "local" and always play flat in 2D.
		playVideo(mid, url, title, "local", width, height, false, false);
	}

	public static void play360LocalVideo(string mid, string url, string title, string width, string height)
	{
		// Same as above, but goes to the 360 player with type "360Video".
		playVideo(mid, url, title, "local", width, height, true, false);
	}

	private static Dictionary<string, int> fk;

	public static string getLanguage()
	{
		// Defaults to "cn": a null language, "Chinese" or any other name gives "cn", and only
		// "English" gives "en".
		string result = "cn";
		string text = Localization.language;
		if (text != null)
		{
			if (text == "Chinese")
			{
				result = "cn";
			}
			else if (text == "English")
			{
				result = "en";
			}
			else
			{
				result = "cn";
			}
		}
		return result;
	}

	public static string GetVideoType(string serverData)
	{
		// Equals is called on the literal, so a null serverData falls through to "unknown" without
		// throwing, as does any value other than "1", "2" or "3".
		if ("1".Equals(serverData))
		{
			return "360°";
		}
		if ("3".Equals(serverData))
		{
			return "3D";
		}
		if ("2".Equals(serverData))
		{
			return "2D";
		}
		return "unknown";
	}

	/// <summary>
	/// Only velbebex and zenvidex map to a player provider. Hotcast, null and anything else give
	/// "unknown".
	/// </summary>
	public static string GetVideoPrivder(string data)
	{
		// Compares exact text, so "Velbebex" with a capital letter also gives "unknown".
		if ("velbebex".Equals(data))
		{
			return "velbebexServer";
		}
		if ("zenvidex".Equals(data))
		{
			return "zenvidexServer";
		}
		return "unknown";
	}
}
