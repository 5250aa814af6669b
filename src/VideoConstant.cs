/*
 * Defines the video UI states both as int constants and as a matching enum. Also holds the default
 * location and size limit for the video list image cache.
 */
using UnityEngine;

public class VideoConstant {

	/// <summary>
	/// Each member takes its value from the constant with the same suffix, so casting a state int
	/// from 100 to 108 to this enum gives the named state.
	/// </summary>
	public enum VIDEO_STATE
	{
		VIDEO_HOME = STATE_VIDEO_HOME,
		VIDEO_LOCAL = STATE_VIDEO_LOCAL,
		VIDEO_360 = STATE_VIDEO_360,
		VIDEO_RECOMMAND = STATE_VIDEO_RECOMMAND,
		VIDEO_COMMON = STATE_VIDEO_COMMON,
		VIDEO_MINE = STATE_VIDEO_MINE,
		VIDEO_DETAIL_PAGE = STATE_VIDEO_DETAIL_PAGE,
		VIDEO_MORE_VIDEO = STATE_VIDEO_MORE_VIDEO,
		VIDEO_SEARCH = STATE_VIDEO_SEARCH
	}

	/// <summary>
	/// STATE_BASE and STATE_MAX equal the first and last state values, bounding the range 100 to
	/// 108.
	/// </summary>
	public const int STATE_BASE = 100;

	public const int STATE_MAX = 108;

	public const int STATE_VIDEO_HOME = 100;
	public const int STATE_VIDEO_LOCAL = 101;
	public const int STATE_VIDEO_360 = 102;
	public const int STATE_VIDEO_RECOMMAND = 103;
	public const int STATE_VIDEO_COMMON = 104;
	public const int STATE_VIDEO_MINE = 105;
	public const int STATE_VIDEO_DETAIL_PAGE = 106;
	public const int STATE_VIDEO_MORE_VIDEO = 107;
	public const int STATE_VIDEO_SEARCH = 108;
	
	/// <summary>
	/// Ends in a slash because CacheController appends the URL hash directly to this path.
	/// </summary>
	public static string VIDEO_LIST_IMAGE_CACHE_FILE_PATH = Application.persistentDataPath + "/VideoListImageCache/";
	public static int VIDEO_CACHE_FILE_MAX_SIZE = 500;
	
}
