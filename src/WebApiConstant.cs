/// <summary>
/// Method names sent to the web service. The values must match the server exactly. Several differ
/// from their constant names, for example GetHomePage is "getViewHomePageVr" and GetSearchMedias is
/// "getSearchResult".
/// </summary>
public class WebApiConstant
{

    /// <summary>
    /// 获取视频媒体
    /// </summary>
    public const string GetCategoryMedia = "getCategoryMedia";

    /// <summary>
    /// 添加视频观看历史
    /// </summary>
    public const string AddMediumHistory = "addMediumHistory";

    /// <summary>
    /// 添加视频收藏
    /// </summary>
    public const string AddMediumFavorite = "addMediumFavorite";

    /// <summary>
    /// 删除视频观看历史
    /// </summary>
    public const string DeleteMediumHistory = "deleteMediumHistory";

    /// <summary>
    /// 删除视频收藏
    /// </summary>
    public const string DeleteMediumFavorite = "deleteMediumFavorite";

    /// <summary>
    /// 获取观看历史
    /// </summary>
    public const string GetUserHistoryMedia = "getUserHistoryMedia";

    /// <summary>
    /// 获取收藏列表
    /// </summary>
    public const string GetUserFavoriteMedia = "getUserFavoriteMedia";

    /// <summary>
    /// 获取首页2.3信息栏列表
    /// </summary>
    public const string GetHomePage = "getViewHomePageVr";

    /// <summary>
    /// 获取类目（包括类目下的视频）
    /// </summary>
    public const string GetCategoryID12 = "getCategories12";

    /// <summary>
    /// 获取推荐视频
    /// </summary>
    public const string GetFeaturedMedia = "getFeaturedMedia";

    /// <summary>
    /// 获取主题列表
    /// </summary>
    public const string GetThemeMedias = "getThemeMedia";

    /// <summary>
    /// 视频搜索
    /// </summary>
    public const string GetSearchMedias = "getSearchResult";

    /// <summary>
    /// 获取视频热词
    /// </summary>
    public const string GetHotSearchMedia = "getHotSearchMedia";

    /// <summary>
    /// 智能搜索
    /// </summary>
    public const string GetVoiceSearchMedia = "voiceSearchMedia";

    /// <summary>
    /// 您可能喜欢
    /// </summary>
    public const string GetGuessLikeMedia = "getGuessLikeMedia";

    /// <summary>
    /// 智能联想
    /// </summary>
    public const string GetKeyWordMuch = "keywordMuch";

    /// <summary>
    /// 获取版本升级
    /// </summary>
    public const string CheckUpdate = "checkUpdate";

    /// <summary>
    /// The value differs from the name: "getBaseColumns".
    /// </summary>
    public const string GetThemeRelated = "getBaseColumns";

    public const string GetMedium = "getMedium";

    public const string GetUserMediaInformation = "getUserMediaInformation";

    public const string GetMediumItem = "getMediaItems";
}
