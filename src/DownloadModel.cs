/*
 * Extends HistoryModel with download progress fields and builds one from JSON. ParseDownloadModel
 * fills the inherited media fields key by key, then adds the total size, current size, state and
 * speed.
 */
using UnityEngine;
using LitJson;

public class DownloadModel : HistoryModel
{
    /// <summary>
    /// Both constructors only forward to HistoryModel; the id overload hands its id to the base
    /// constructor.
    /// </summary>
    public DownloadModel() : base()
    {

    }

    public DownloadModel(long id) : base(id)
    {

    }

    /// <summary>
    /// 准备下载的文件名
    /// </summary>
    public string FileName { get; set; }
    /// <summary>
    /// 文件总大小
    /// </summary>
    public long TotalSize { get; set; }
    /// <summary>
    /// 文件目前大小
    /// </summary>
    public long CurrentSize { get; set; }
    /// <summary>
    /// 下载目前的状态
    /// </summary>
    public DownloadStatus State { get; set; }

    /// <summary>
    /// Filled through GetInt in the parser, so a parsed value always fits an int even though the
    /// property is long.
    /// </summary>
    public long Speed { get; set; }


    /// <summary>
    /// 解析Json数据
    /// </summary>
    new public static DownloadModel ParseDownloadModel(JsonData json)
    {
        // Declared with new, so it hides a HistoryModel static of the same name, and a call
        // written as HistoryModel.ParseDownloadModel does not come here. Logo and Mediatype are
        // read as ints, turned into strings and mapped through ModelTools. Provider, Movietype and
        // State are plain enum casts, so an int with no matching member is kept as is. FileName is
        // not read from the JSON and stays null after parsing.
        return new DownloadModel()
        {
            Mid = JsonDataUtil.GetString(json, "MID"),
            Itemid = JsonDataUtil.GetString(json, "ITEMID"),
            Title = JsonDataUtil.GetString(json, "TITLE"),
            Playurl = JsonDataUtil.GetString(json, "PLAYURL"),
            Imagelink = JsonDataUtil.GetString(json, "IMAGELINK"),
            Thumbnail = JsonDataUtil.GetString(json, "Thumbnail"),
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
            Provider = (MovieProvider)JsonDataUtil.GetInt(json, "PROVIDER"),
            Movietype = (MovieType)JsonDataUtil.GetInt(json, "MOVIETYPE"),
            Total = JsonDataUtil.GetInt(json, "TOTAL"),
            Episode = JsonDataUtil.GetInt(json, "EPISODE"),
            Updatetime = JsonDataUtil.GetLong(json, "UPDATETIME"),
            Play265M3u8 = JsonDataUtil.GetJson(json, "PLAY265M3U8"),
            Play264M3u8 = JsonDataUtil.GetJson(json, "PLAY264M3U8"),
            Play265Mp4 = JsonDataUtil.GetJson(json, "PLAY265MP4"),
            Play264Mp4 = JsonDataUtil.GetJson(json, "PLAY264MP4"),

            TotalSize = JsonDataUtil.GetLong(json, "TOTALSIZE"),
            CurrentSize = JsonDataUtil.GetLong(json, "CURRENTSIZE"),
            State = (DownloadStatus)JsonDataUtil.GetInt(json, "DOWNLOADSTATE"),
            Speed = JsonDataUtil.GetInt(json, "speed"),
        };
    }

}
