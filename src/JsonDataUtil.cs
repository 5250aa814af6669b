using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using LitJson;
using UnityEngine;

/// <summary>
/// Reads fields and lists out of the service replies (XML converted to JSON, so numbers may come as
/// strings and a list of one may come as a single object) and out of the JSON the Android side
/// sends (top-level arrays of rows). A missing key never throws: the getters give "", 0 or null.
/// </summary>
public class JsonDataUtil
{
    /************************  Field getters  ************************/

    /// <summary>
    /// "" when the key is missing or null. Numbers and booleans give their text; an object or array
    /// gives LitJson's own text for it ("JsonData object" = BaseModel.ErrorJson, which Medium tests).
    /// </summary>
    public static string GetString(JsonData jd, string key)
    {
        JsonData value = GetValue(jd, key);
        if (value == null)
        {
            return string.Empty;
        }
        if (value.IsString)
        {
            return (string)value;
        }
        if (value.IsDouble)
        {
            return ((double)value).ToString(CultureInfo.InvariantCulture);
        }
        return value.ToString();
    }

    public static int GetInt(JsonData jd, string key)
    {
        return (int)GetLong(jd, key);
    }

    public static long GetLong(JsonData jd, string key)
    {
        JsonData value = GetValue(jd, key);
        if (value != null && value.IsLong)
        {
            return (long)value;
        }
        return (long)GetDouble(jd, key);
    }

    /// <summary>
    /// 0 when the key is missing or holds no number; a number in a string is read, a bool is 1 or 0.
    /// </summary>
    public static double GetDouble(JsonData jd, string key)
    {
        JsonData value = GetValue(jd, key);
        if (value == null)
        {
            return 0;
        }
        if (value.IsDouble)
        {
            return (double)value;
        }
        if (value.IsInt)
        {
            return (int)value;
        }
        if (value.IsLong)
        {
            return (long)value;
        }
        if (value.IsBoolean)
        {
            return (bool)value ? 1 : 0;
        }
        double d;
        if (value.IsString && double.TryParse(((string)value).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
        {
            return d;
        }
        return 0;
    }

    /// <summary>
    /// The value as JSON text, for the stream fields (play_26x_*) that are handed to the player as
    /// they are. A string value is taken as text that already holds the JSON (the device stores them
    /// so). null when the key is missing or null.
    /// </summary>
    public static string GetJson(JsonData jd, string key)
    {
        JsonData value = GetValue(jd, key);
        if (value == null)
        {
            return null;
        }
        if (value.IsString)
        {
            return (string)value;
        }
        return value.ToJson();
    }

    /// <summary>
    /// Walks jd[path[0]][path[1]]... and builds one object of the given type through its (JsonData)
    /// constructor for each element found there. A single object where a list is expected (the XML
    /// conversion does that for a list of one) gives a list of one; a missing path gives an empty list.
    /// </summary>
    public static List<T> GetPOJOArray<T>(JsonData jd, Type type, params string[] path)
    {
        List<T> list = new List<T>();
        List<JsonData> items = GetItems(jd, path);
        for (int i = 0; i < items.Count; i++)
        {
            list.Add((T)Activator.CreateInstance(type, new object[] { items[i] }));
        }
        return list;
    }

    /// <summary>
    /// The service's success test: the reply's "status" is "success" (on failure the service sends
    /// "status": "error" and an "errorCode").
    /// </summary>
    public static bool IsSuccess(JsonData jd)
    {
        return "success".Equals(GetString(jd, "status"));
    }

    /************************  Device JSON  ************************/

    /// <summary>
    /// One model for each row of a device answer that is an array of rows.
    /// </summary>
    private static List<T> ParseRows<T>(string json, Func<JsonData, T> parse)
    {
        List<T> list = new List<T>();
        foreach (JsonData row in GetRows(json))
        {
            list.Add(parse(row));
        }
        return list;
    }

    /// <summary>
    /// Local scan result (Android side): an array of { Title, Extension, Size, PlayURL, Thumbnail }.
    /// </summary>
    public static List<LocalVideoModel> ParseLocalVideoData(string json)
    {
        return ParseRows(json, LocalVideoModel.ParseLocalVideoJson);
    }

    /// <summary>
    /// The list a PC serves for the fly screen ({url}/list): an array of { video, posterpath, videopath }.
    /// </summary>
    public static List<LocalVideoModel> ParseFlyScreenVideoData(string json)
    {
        return ParseRows(json, LocalVideoModel.ParseFlyScreenVideoJson);
    }

    /// <summary>
    /// Download rows from the device's download table (queryAllDownload): an array of rows with the
    /// keys DownloadModel.ParseDownloadModel reads. An empty answer gives an empty list.
    /// </summary>
    public static List<DownloadModel> ParseDownloadModels(string json)
    {
        return ParseRows(json, DownloadModel.ParseDownloadModel);
    }

    /// <summary>
    /// Local play history (queryAllHistory answers with the whole table): an array of rows with the
    /// keys HistoryModel.ParseLocalHistoryVideo reads. totalPage is the number of pages the list
    /// fills at MovieData's page size, at least 1.
    /// </summary>
    public static List<HistoryModel> ParseLocalHistoryVideoList(string json, ref int totalPage)
    {
        List<HistoryModel> list = ParseRows(json, HistoryModel.ParseLocalHistoryVideo);
        totalPage = Mathf.CeilToInt((float)list.Count / MovieData.Instance.MPageCount);
        if (totalPage < 1)
        {
            totalPage = 1;
        }
        return list;
    }

    /// <summary>
    /// Thumbnail message { PlayURL, Thumbnail }: returns [PlayURL, Thumbnail], "" for what is missing.
    /// </summary>
    public static string[] parseThumbNail(string json)
    {
        JsonData jd = ToJsonData(json);
        if (jd == null)
        {
            return new string[] { string.Empty, string.Empty };
        }
        return LocalVideoModel.parseThumbNail(jd);
    }

    /// <summary>
    /// User info from the device { UserName, Token, Score, VIPLevel, Avatar }, stored in UserData.
    /// </summary>
    public static void parseUserData(string json)
    {
        JsonData jd = ToJsonData(json);
        if (jd == null || !jd.IsObject)
        {
            VelbebexDebug.LogWarning("parseUserData-> not a user object: " + json);
            return;
        }
        UserData.parseUserData(jd);
    }

    /************************  Older list version (MVideoModel)  ************************/

    /// <summary>
    /// Home page reply: one row per categories.category[] (cid, name, arrangement) with its posters
    /// from media_list.medium[]. null, with code set, when the reply is unreadable, failed or empty.
    /// </summary>
    public static List<HomeItemModel> PauseHomePageVideoData(string json, out int code)
    {
        code = Constant.MSG_NORMAL;
        JsonData jd = ToJsonData(json);
        if (jd == null)
        {
            code = Constant.MSG_PAUSE_JSON_ERROR;
            return null;
        }
        if (!IsSuccess(jd))
        {
            code = FailCode(jd);
            return null;
        }

        List<HomeItemModel> list = new List<HomeItemModel>();
        List<JsonData> categories = GetItems(jd, "categories", "category");
        for (int i = 0; i < categories.Count; i++)
        {
            JsonData category = categories[i];
            HomeItemModel item = new HomeItemModel();
            item.CategoryID = GetString(category, "cid");
            item.TileName = GetString(category, "name");
            // arrangement 1 is the vertical layout, which Order "1" stands for.
            if (GetValue(category, "arrangement") != null)
            {
                item.Order = GetString(category, "arrangement");
            }
            item.PosterList = new List<MVideoModel>();
            List<JsonData> media = GetItems(category, "media_list", "medium");
            for (int j = 0; j < media.Count; j++)
            {
                item.PosterList.Add(ParseNetVideo(media[j], "HomePage", item.CategoryID));
            }
            list.Add(item);
        }
        if (list.Count == 0)
        {
            code = Constant.MSG_NO_VIDEO_IN_SERVER;
            return null;
        }
        return list;
    }

    /// <summary>
    /// A paged list reply { media: { medium: [...] }, total (pages), page } for the request the key
    /// describes. An empty page gives a code for the list's kind.
    /// </summary>
    public static List<MVideoModel> PauseNetVideoData(string key, string result, out bool hasMoreData, out int thirdRet)
    {
        hasMoreData = false;
        thirdRet = Constant.MSG_NORMAL;
        VideoStateModel stateModel = StringUtil.StringToStateTagModel(key);
        if (stateModel == null)
        {
            thirdRet = Constant.MSG_REQUEST_KEY_ERROR;
            return null;
        }
        JsonData jd = ToJsonData(result);
        if (jd == null)
        {
            thirdRet = Constant.MSG_PAUSE_JSON_ERROR;
            return null;
        }
        if (!IsSuccess(jd))
        {
            thirdRet = FailCode(jd);
            return null;
        }

        List<MVideoModel> list = new List<MVideoModel>();
        List<JsonData> media = GetItems(jd, "media", "medium");
        for (int i = 0; i < media.Count; i++)
        {
            list.Add(ParseNetVideo(media[i], stateModel.type, stateModel.style));
        }

        int page = GetInt(jd, "page");
        int total = GetInt(jd, "total");
        hasMoreData = page < total;

        if (list.Count == 0)
        {
            if ("Favourite".Equals(stateModel.type))
            {
                thirdRet = Constant.MSG_NO_COLLECTVIDEO;
            }
            else if ("History".Equals(stateModel.type))
            {
                thirdRet = Constant.MSG_NO_HISTORYVIDEO;
            }
            else if (page > 1)
            {
                thirdRet = Constant.MSG_NO_MOREDATA;
            }
            else
            {
                thirdRet = Constant.MSG_NO_VIDEO_IN_SERVER;
            }
        }
        return list;
    }

    /// <summary>
    /// The device's local list { Key, VideoList: [...] }. Style "System" is the media store's list
    /// (thumb_path), any other style the app's own synced list (multimediaThumbPath). The whole list
    /// comes at once, so there is never more data.
    /// </summary>
    public static List<MVideoModel> PauseLocalVideoData(VideoStateModel stateModel, string jsonStr, out bool hasMoreData, out int thirdRet)
    {
        hasMoreData = false;
        thirdRet = Constant.MSG_NORMAL;
        JsonData jd = ToJsonData(jsonStr);
        if (jd == null)
        {
            thirdRet = Constant.MSG_PAUSE_JSON_ERROR;
            return null;
        }

        bool isSystem = "System".Equals(stateModel.style);
        List<MVideoModel> list = new List<MVideoModel>();
        List<JsonData> videos = GetItems(jd, "VideoList");
        for (int i = 0; i < videos.Count; i++)
        {
            MVideoModel video;
            if (isSystem)
            {
                video = MVideoModel.parserVideoJson(videos[i]);
            }
            else
            {
                video = MVideoModel.parserVideoVelbebexJson(videos[i]);
            }
            video.VideoModelType = stateModel.type;
            if (video.VideoModelStyle == null)
            {
                video.VideoModelStyle = stateModel.style;
            }
            list.Add(video);
        }
        if (list.Count == 0)
        {
            thirdRet = Constant.MSG_NO_LOCALVIDEO;
        }
        return list;
    }

    /// <summary>
    /// Add-favourite reply. result is "1" when the service added it, "0" otherwise; number is the
    /// points the user earned (extra.score.value, 0 when absent).
    /// </summary>
    public static bool PauseAddFavoriteVideo(string json, out string result, out int number, out int msg)
    {
        result = "0";
        number = 0;
        JsonData jd = SuccessfulReply(json, out msg);
        if (jd == null)
        {
            return false;
        }
        result = "1";
        // The points the favourite earned, as Details360 reads them from the same reply.
        number = GetInt(GetValue(GetValue(jd, "extra"), "score"), "value");
        return true;
    }

    /// <summary>
    /// Delete-favourite reply. result is "1" when the service removed it, "0" otherwise.
    /// </summary>
    public static bool PauseDelFavoriteVideo(string json, out string result, out int msg)
    {
        result = "0";
        if (SuccessfulReply(json, out msg) == null)
        {
            return false;
        }
        result = "1";
        return true;
    }

    // The reply when it reads and says success; else null, with msg set for an unreadable reply
    // or a lost login (other failures leave it normal).
    private static JsonData SuccessfulReply(string json, out int msg)
    {
        msg = Constant.MSG_NORMAL;
        JsonData jd = ToJsonData(json);
        if (jd == null)
        {
            msg = Constant.MSG_PAUSE_JSON_ERROR;
            return null;
        }
        if (!IsSuccess(jd))
        {
            if (GetInt(jd, "errorCode") == 401)
            {
                msg = Constant.MSG_NO_LOGIN;
            }
            return null;
        }
        return jd;
    }

    /************************  Helpers  ************************/

    // jd[key], or null when jd is not an object or has no such key.
    private static JsonData GetValue(JsonData jd, string key)
    {
        if (jd == null || key == null || !jd.IsObject)
        {
            return null;
        }
        IDictionary dic = jd as IDictionary;
        if (!dic.Contains(key))
        {
            return null;
        }
        return jd[key];
    }

    // The elements at jd[path[0]][path[1]]...: an array's elements, or a single object as a list of one.
    private static List<JsonData> GetItems(JsonData jd, params string[] path)
    {
        List<JsonData> items = new List<JsonData>();
        JsonData node = jd;
        for (int i = 0; i < path.Length && node != null; i++)
        {
            node = GetValue(node, path[i]);
        }
        if (node == null)
        {
            return items;
        }
        if (node.IsArray)
        {
            for (int i = 0; i < node.Count; i++)
            {
                if (node[i] != null && node[i].IsObject)
                {
                    items.Add(node[i]);
                }
            }
        }
        else if (node.IsObject)
        {
            items.Add(node);
        }
        return items;
    }

    // The rows of a device answer, which is a top-level array; anything else gives no rows.
    private static List<JsonData> GetRows(string json)
    {
        List<JsonData> rows = new List<JsonData>();
        JsonData jd = ToJsonData(json);
        if (jd == null)
        {
            return rows;
        }
        if (!jd.IsArray)
        {
            VelbebexDebug.LogWarning("JsonDataUtil-> expected an array: " + json);
            return rows;
        }
        for (int i = 0; i < jd.Count; i++)
        {
            if (jd[i] != null && jd[i].IsObject)
            {
                rows.Add(jd[i]);
            }
        }
        return rows;
    }

    // null for an empty or malformed text.
    private static JsonData ToJsonData(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        try
        {
            return JsonMapper.ToObject(json);
        }
        catch (JsonException e)
        {
            VelbebexDebug.LogWarning("JsonDataUtil-> malformed json: " + e.Message);
            return null;
        }
    }

    // The code for a failed reply: 401 (token not known) means not logged in.
    private static int FailCode(JsonData jd)
    {
        if (GetInt(jd, "errorCode") == 401)
        {
            return Constant.MSG_NO_LOGIN;
        }
        return Constant.MSG_UNKNOWN_ERROR;
    }

    // One list entry of the service ({ mid, title, image_link2, ... }) as the older list views read it.
    private static MVideoModel ParseNetVideo(JsonData medium, string type, string style)
    {
        MVideoModel video = new MVideoModel();
        video.VideoModelID = GetInt(medium, "mid");
        video.VideoModelTitle = GetString(medium, "title");
        video.VideoModelDisplayName = video.VideoModelTitle;
        video.VideoModelThumbPath = GetString(medium, "image_link2");
        if (video.VideoModelThumbPath.Length == 0)
        {
            video.VideoModelThumbPath = GetString(medium, "image_link");
        }
        video.VideoModelDes = GetString(medium, "introduction");
        video.VideoLeftLogo = GetString(medium, "logo_img");
        video.VideoModelPlayUrl = GetString(medium, "play_url");
        video.VideoMP4Url = GetString(medium, "mp4url");
        video.VideoWidth = GetString(medium, "width");
        video.VideoHight = GetString(medium, "height");
        string provider = GetString(medium, "provider");
        if (provider.Length > 0)
        {
            video.VideoProvider = provider;
        }
        video.VideoMediaType = GetString(medium, "media_type");
        video.VideoModelDuration = GetInt(medium, "duration").ToString();
        string favorated = GetString(medium, "favorated");
        video.IsCollected = (favorated.Length == 0 || favorated == "0") ? "0" : "1";
        video.Is360Video = GetInt(medium, "immersive") == 1;
        video.Is3DVideo = GetInt(medium, "tridimensional") == 1;
        // Corner badges: type 1 = 360, 2 = 2D, 3 = 3D; resolution 1 = 720p, 2 = 1080p.
        video.VideoTypeLogo = video.Is360Video ? "1" : (video.Is3DVideo ? "3" : "2");
        int height = GetInt(medium, "height");
        if (height >= 1080)
        {
            video.VideoResolutionLogo = "2";
        }
        else if (height >= 720)
        {
            video.VideoResolutionLogo = "1";
        }
        video.VideoModelType = type;
        video.VideoModelStyle = style;
        video.VideoJsonData = medium;
        return video;
    }
}
