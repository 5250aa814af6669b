/// <summary>
/// Holds the tag strings that identify each request type. The request classes pass these same
/// values to their base constructor, which copies them onto the HTTP request Tag; for example,
/// AddMediumFavorite uses "AddFavorite" and GetHotSearchMedia uses "getHotSearchMedia". String
/// comparison is case-sensitive, so any tag matched against these must agree exactly, including
/// that lowercase one.
/// </summary>
public class InterfaceType
{
	public InterfaceType() {
	}
	public const string TYPE_ADD_FAVORITE_VIDEO = "AddFavorite";
	
	public const string TYPE_DEL_FAVORITE_VIDEO = "DelFavorite";
	
	public const string TYPE_GET_THEME_RELATED = "GetThemeRelated";
	
	public const string TYPE_ADD_HISTORY_VIDEO = "AddHistory";
	
	public const string TYPE_DEL_HISTORY_VIDEO = "DelHistory";
	
	public const string TYPE_GET_SEARCH_VIDEO = "Search";

	public const string TYPE_GET_HOT_SEARCH_VIDEO = "getHotSearchMedia";

	public const string TYPE_GET_VOICE_SEARCH_VIDEO = "VoiceSearch";
	
	public const string TYPE_CHECK_UPDATE = "CheckUpdate";
	
	public const string TYPE_KEY_WORD_MUCH = "KeyWord";
	
	public const string TYPE_GET_MEDIUM = "GetMedium";
	
	public const string TYPE_GET_USER_MEDIA_INFO = "GetUserMediaInformation";
	
	public const string TYPE_GET_MEDIA_ITEMS = "GetMediaItems";
	
	public const string TYPE_GET_CATEGORY_MEDIA = "GetCategoryMedia";
	
	public const string TYPE_GET_HOMEPAGE = "GetHomePage";
	
	public const string TYPE_GET_FAVORITE_VIDEO = "GetFavoriteVideo";
	
	public const string TYPE_GET_HISTORY_VIDEO = "GetHistoryVideo";
	
	public const string TYPE_GET_THEME_VIDEO = "GetThemeVideo";
	
	public const string TYPE_GET_FEATURED_MEDIA = "GetFeaturedMedia";
}
