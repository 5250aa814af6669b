//**************************************************************
//视频播放界面状态控制:以数字为单位

//1.100-109:落到首页,分别对应（首页、本地视频、360全景、电影院视频、3D/2D视频、我的视频、详情页、更多视频、搜索）
public class StateConstant
{
	/// <summary>
	/// Inclusive bounds of the valid state range; StateManager.CheckValidState rejects values
	/// outside 100 to 108.
	/// </summary>
	public const int STATE_BASE					 = 100;	
	public const int STATE_MAX					 = 108;	
	
	/// <summary>
	/// Same numbers as ButtonTag.VIDEO_STATE, so a button's tag cast to int is directly one of
	/// these states.
	/// </summary>
	public const int STATE_VIDEO_HOME 	     		= 100;
	public const int STATE_VIDEO_LOCAL	      		= 101;
	public const int STATE_VIDEO_360	     		= 102;
	public const int STATE_VIDEO_RECOMMAND   		= 103;
	public const int STATE_VIDEO_COMMON  			= 104;
	public const int STATE_VIDEO_MINE				= 105;
	public const int STATE_VIDEO_DETAIL_PAGE		= 106;
	public const int STATE_VIDEO_MORE_VIDEO			= 107;
	public const int STATE_VIDEO_SEARCH				= 108;

	/// <summary>
	/// Enum form of the same nine values.
	/// </summary>
	public enum VIDEO_STATE {
		VIDEO_HOME 			= 100,
		VIDEO_LOCAL	      	= 101,
		VIDEO_360			= 102,
		VIDEO_RECOMMAND   	= 103,
		VIDEO_COMMON  		= 104,
		VIDEO_MINE			= 105,
		VIDEO_DETAIL_PAGE	= 106,
		VIDEO_MORE_VIDEO	= 107,
		VIDEO_SEARCH		= 108
	} 
	
}
