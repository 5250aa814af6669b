/*
 * Holds one watch-history entry for a video: ids, title, URLs, playback position, classification
 * enums, episode counts, four stream fields and six reserve strings. Instances come from a
 * positional constructor, from a server history-list JSON object with lowercase snake_case keys,
 * or from a locally stored JSON record with uppercase keys through ParseLocalHistoryVideo. The two
 * JSON paths read different keys and convert some fields differently, so the same entry can be
 * mapped differently depending on its source. Thumbnail is not assigned by any constructor or by
 * the parser here.
 */
using System;
using LitJson;

public class HistoryModel : BaseModel
{
    public HistoryModel()
    {
    }

    /// <summary>
    /// Sets only Id; every other property keeps its default (null strings, zero numbers,
    /// zero-valued enums).
    /// </summary>
    public HistoryModel(long id)
    {
        Id = id;
    }

    /// <summary>
    /// Arguments are copied in order, and most neighbours share a type, so swapping two strings or
    /// ints still compiles and silently fills the wrong property; the four stream fields come last,
    /// after reserver5.
    /// </summary>
    public HistoryModel(long id, string mid, string itemid, string title, string playurl, string downloadurl,
        string imagelink, int playtime, int duration, MovieProvider provider, MovieType movietype, MediaType mediatype,
        LogoType logo, int total, int episode, long updatetime, string reserver0, string reserver1, string reserver2,
        string reserver3, string reserver4, string reserver5, string play265M3u8, string play264M3u8, string play265Mp4,
        string play264Mp4)
    {
        Id = id;
        Mid = mid;
        Itemid = itemid;
        Title = title;
        Playurl = playurl;
        Downloadurl = downloadurl;
        Imagelink = imagelink;
        Playtime = playtime;
        Duration = duration;
        Provider = provider;
        Movietype = movietype;
        Mediatype = mediatype;
        Logo = logo;
        Total = total;
        Episode = episode;
        Updatetime = updatetime;
        Reserver0 = reserver0;
        Reserver1 = reserver1;
        Reserver2 = reserver2;
        Reserver3 = reserver3;
        Reserver4 = reserver4;
        Reserver5 = reserver5;
        Play265M3u8 = play265M3u8;
        Play264M3u8 = play264M3u8;
        Play265Mp4 = play265Mp4;
        Play264Mp4 = play264Mp4;
    }

    //构造历史列表中的item
    public HistoryModel(JsonData jsonObject)
    {
        // Id, Downloadurl and the Reserver fields are not read here, so they stay at 0 or null.
        Mid = JsonDataUtil.GetString(jsonObject, "mid");
        String itemId = JsonDataUtil.GetString(jsonObject, "history_item_id");
        // An id that is missing, empty or "0" means the entry has no specific item: for example
        // "history_item_id":"0" takes Title from "title" and Playurl from "play_url" and leaves
        // Itemid null, while "history_item_id":"12" takes both from the history_item_* keys and
        // stores "12" as Itemid.
        if (String.IsNullOrEmpty(itemId) || "0".Equals(itemId))
        {
            Title = JsonDataUtil.GetString(jsonObject, "title");
            Playurl = JsonDataUtil.GetString(jsonObject, "play_url");
        }
        else
        {
            Itemid = itemId;
            Title = JsonDataUtil.GetString(jsonObject, "history_item_title");
            Playurl = JsonDataUtil.GetString(jsonObject, "history_item_play_url");
        }

        // Logo and media type arrive as numbers, so each is read as an int and turned into its
        // decimal text before the ModelTools lookup.
        Logo = ModelTools.GetLogoType(JsonDataUtil.GetInt(jsonObject, "logo_img").ToString());
        Provider = ModelTools.GetProvider(JsonDataUtil.GetString(jsonObject, "provider"));
        // The number is cast straight to MovieType with no range check; C# allows a value with no
        // declared member, so any unexpected number passes through unchanged.
        Movietype = (MovieType)JsonDataUtil.GetInt(jsonObject, "velbebex_media_type");
        Mediatype = ModelTools.GetMediaType(JsonDataUtil.GetInt(jsonObject, "media_type").ToString());
        Imagelink = JsonDataUtil.GetString(jsonObject, "image_link2");
        Episode = JsonDataUtil.GetInt(jsonObject, "now_episode");
        Total = JsonDataUtil.GetInt(jsonObject, "total");
        Duration = JsonDataUtil.GetInt(jsonObject, "duration");
        Playtime = JsonDataUtil.GetInt(jsonObject, "history_playtime");
        // The stamp is read through GetInt, so it holds only int-range values before being widened
        // to the long property; the local parser uses GetLong instead.
        Updatetime = JsonDataUtil.GetInt(jsonObject, "history_stamp");
        // The stream entries are stored as the strings that GetJson returns, without further
        // parsing.
        Play265M3u8 = JsonDataUtil.GetJson(jsonObject, "play_265_m3u8");
        Play264M3u8 = JsonDataUtil.GetJson(jsonObject, "play_264_m3u8");
        Play265Mp4 = JsonDataUtil.GetJson(jsonObject, "play_265_mp4");
        Play264Mp4 = JsonDataUtil.GetJson(jsonObject, "play_264_mp4");
    }

    public long Id { get; set; }
    public string Mid { get; set; }
    public string Itemid { get; set; }
    public string Title { get; set; }
    public string Playurl { get; set; }
    public string Downloadurl { get; set; }
    public string Imagelink { get; set; }
    public string Thumbnail { get; set; }
    public int Playtime { get; set; }
    public int Duration { get; set; }
    public MovieProvider Provider { get; set; }
    public MovieType Movietype { get; set; }
    public MediaType Mediatype { get; set; }
    public LogoType Logo { get; set; }
    public int Total { get; set; }
    public int Episode { get; set; }
    public long Updatetime { get; set; }
    public string Play265M3u8 { get; set; }
    public string Play264M3u8 { get; set; }
    public string Play265Mp4 { get; set; }
    public string Play264Mp4 { get; set; }
    public string Reserver0 { get; set; }
    public string Reserver1 { get; set; }
    public string Reserver2 { get; set; }
    public string Reserver3 { get; set; }
    public string Reserver4 { get; set; }
    public string Reserver5 { get; set; }

    //解析本地历史数据
    public static HistoryModel ParseLocalHistoryVideo(JsonData json)
    {
        // Local records use uppercase keys, and this path differs from the server constructor:
        // Provider is cast directly from an int rather than mapped from a string by GetProvider,
        // Movietype is cast the same way, Updatetime is read with GetLong, Reserver0 to Reserver5
        // are filled, and Id, Downloadurl and Thumbnail stay unset.
        return new HistoryModel()
        {
            Mid = JsonDataUtil.GetString(json, "MID"),
            Itemid = JsonDataUtil.GetString(json, "ITEMID"),
            Title = JsonDataUtil.GetString(json, "TITLE"),
            Playurl = JsonDataUtil.GetString(json, "PLAYURL"),
            Imagelink = JsonDataUtil.GetString(json, "IMAGELINK"),
            Reserver0 = JsonDataUtil.GetString(json, "RESERVER0"),
            Reserver1 = JsonDataUtil.GetString(json, "RESERVER1"),
            Reserver2 = JsonDataUtil.GetString(json, "RESERVER2"),
            Reserver3 = JsonDataUtil.GetString(json, "RESERVER3"),
            Reserver4 = JsonDataUtil.GetString(json, "RESERVER4"),
            Reserver5 = JsonDataUtil.GetString(json, "RESERVER5"),
            Playtime = JsonDataUtil.GetInt(json, "PLAYTIME"),
            Duration = JsonDataUtil.GetInt(json, "DURATION"),
            Logo = ModelTools.GetLogoType(JsonDataUtil.GetInt(json, "LOGO").ToString()),
            Mediatype = ModelTools.GetMediaType(JsonDataUtil.GetInt(json, "MEDIATYPE").ToString()),
            Movietype =
                (MovieType)JsonDataUtil.GetInt(json, "MOVIETYPE"),
            
            Provider = (MovieProvider)JsonDataUtil.GetInt(json, "PROVIDER"),
            Total = JsonDataUtil.GetInt(json, "TOTAL"),
            Episode = JsonDataUtil.GetInt(json, "EPISODE"),
            Updatetime = JsonDataUtil.GetLong(json, "UPDATETIME"),
            Play265M3u8 = JsonDataUtil.GetJson(json, "PLAY265M3U8"),
            Play264M3u8 = JsonDataUtil.GetJson(json, "PLAY264M3U8"),
            Play265Mp4 = JsonDataUtil.GetJson(json, "PLAY265MP4"),
            Play264Mp4 = JsonDataUtil.GetJson(json, "PLAY264MP4")
        };
    }
}
