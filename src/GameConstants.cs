/*
 * Shared constants: the HTTP callback keys that GameDataManager compares to pick a parser, JSON
 * field names, timing and layout values, and the separator GameDetail uses to split image URLs.
 */
using UnityEngine;

public class GameConstants
{
    /// <summary>
    /// Static but neither const nor readonly, so any writer changes where
    /// GameFunctionButtonBehaviour moves the main page back to.
    /// </summary>
    public static Vector3 GameMainPageOriginPosition = new Vector3(0f, 0f, 0f);

    /// <summary>
    /// httpCallBack matches keys with string Equals, which is case-sensitive, so the key a request
    /// passes must equal one of these exactly or the listener gets an empty list.
    /// </summary>
    public const string HTTP_CALLBACK_KEY_GET_CATEGORY_GAMES = "getCategoryGames";
    public const string HTTP_CALLBACK_KEY_GET_GAME_DETAIL = "getGameDetail";
    public const string HTTP_CALLBACK_KEY_GET_GAME_LATEST_VERSION = "getGameLatestVersion";

    /// <summary>
    /// JSON keys are matched by exact spelling, so these values must stay as they appear in the
    /// data even where the constant name differs, as with poster_hor or left_tag_image.
    /// </summary>
    public const string JSON_DATA_FIELD_ATTIBUTES = "@attributes";
    public const string JSON_DATA_FIELD_VERSION = "version";
    public const string JSON_DATA_FIELD_VERSION_NAME = "version_name";
    public const string JSON_DATA_FIELD_VERSION_CODE = "version_code";
    public const string JSON_DATA_FIELD_STATUS = "status";
    public const string JSON_DATA_FIELD_TOTAL_PAGE = "total";
    public const string JSON_DATA_FIELD_CURRENT_PAGE = "page";
    public const string JSON_DATA_FIELD_GAMES = "games";
    public const string JSON_DATA_FIELD_COUNT = "count";
    public const string JSON_DATA_FIELD_GAME = "game";
    public const string JSON_DATA_FIELD_GAME_ID = "id";
    public const string JSON_DATA_FIELD_GAME_PROVIDER = "provider";
    public const string JSON_DATA_FIELD_GAME_TITLE = "title";
    public const string JSON_DATA_FIELD_GAME_ALIAS = "alias";
    public const string JSON_DATA_FIELD_GAME_PACKAGE = "package";
    public const string JSON_DATA_FIELD_GAME_LANGUAGE = "language";
    public const string JSON_DATA_FIELD_GAME_FEE = "fee";
    public const string JSON_DATA_FIELD_GAME_SIZE = "size";
    public const string JSON_DATA_FIELD_GAME_COMMENT = "comment";
    public const string JSON_DATA_FIELD_GAME_INTRODUCTION = "introduction";
    public const string JSON_DATA_FIELD_GAME_POSTER_HORIZONTAL = "poster_hor";
    public const string JSON_DATA_FIELD_GAME_POSTER_VERTICAL = "poster_vert";
    public const string JSON_DATA_FIELD_GAME_IMAGES = "images";
    public const string JSON_DATA_FIELD_GAME_VIDEOS = "videos";
    public const string JSON_DATA_FIELD_GAME_CORNER_TAG_TYPE = "left_tag_image";
    public const string JSON_DATA_FIELD_GAME_DOWNLOAD_COUNT = "download_count";
    public const string JSON_DATA_FIELD_GAME_FORCE_UPGRADE = "force_upgrade";
    public const string JSON_DATA_FIELD_GAME_CATEGORY_ID = "categoryid";
    public const string JSON_DATA_FIELD_GAME_FEATURED = "featured";
    public const string JSON_DATA_FIELD_GAME_SCORE = "score";
    public const string JSON_DATA_FIELD_GAME_TAGS = "tags";
    public const string JSON_DATA_FIELD_GAME_PUBLISH_DATE = "pub_date";
    public const string JSON_DATA_FIELD_GAME_UPGRADE_DATE = "upgrade_date";
    public const string JSON_DATA_FIELD_GAME_LAST_OPERATION_TIME = "lastoperation";
    public const string JSON_DATA_FIELD_GAME_DOWNLOAD_URL = "download_url";
    public const string JSON_DATA_FIELD_GAME_FILE_NAME_ZIP = "file_name_in_zip";

    public const float SCROLL_DURATION = 0.8f;
    /// <summary>
    /// A single space: "a b" splits into two URLs, while two spaces in a row leave an empty entry,
    /// since Split keeps empty strings.
    /// </summary>
    public const char GAME_IMAGES_SEPERATOR = ' ';
    /// <summary>
    /// Being const, these values are copied into referencing code at compile time, so changing one
    /// needs a rebuild of that code.
    /// </summary>
    public const bool FEATURE_BORDER_TWO_BUTTONS = false;
}
