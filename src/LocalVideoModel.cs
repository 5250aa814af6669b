/*
 * Builds LocalVideoModel items from two JSON shapes. Local entries are read with the VIDEO_ key
 * constants. Fly-screen entries get their relative paths prefixed with IOSAPI.FlyScreenUrl.
 * flyScreenFlag records which of the two parsers built the item. parseThumbNail pulls only the
 * play URL and the thumbnail into a two-slot array.
 */
using UnityEngine;
using LitJson;
public class LocalVideoModel : BaseModel
{
    //视频名
    private string videoModelTitle;
    //视频类型
    private string videoModelExtension;

    //视频大小
    private long size;

    //缩略图
    private string thumbnail;

    //视频链接
    private string videoModelPlayUrl;

    //视频查询方式
    private string videoModelType;

    /// <summary>
    /// Set to false by ParseLocalVideoJson and to true by ParseFlyScreenVideoJson, so callers can
    /// tell the source apart.
    /// </summary>
    public bool flyScreenFlag;

    public string VideoModelTitle
    {
        get { return videoModelTitle; }
        set { this.videoModelTitle = value; }
    }

    public string VideoModelExtension
    {
        get { return videoModelExtension; }
        set { this.videoModelExtension = value; }
    }

    public long VIDEOSIZE
    {
        get { return size; }
        set { this.size = value; }
    }

    public string ThumbNail
    {
        get { return thumbnail; }
        set { this.thumbnail = value; }
    }

    public string PlayURL
    {
        get { return videoModelPlayUrl; }
        set { this.videoModelPlayUrl = value; }
    }

    public string VideoModelType
    {
        get { return videoModelType; }
        set { this.videoModelType = value; }
    }

    public const string VIDEO_TITLE = "Title";
    public const string VIDEO_EXTENSION = "Extension";
    public const string VIDEO_SIZE = "Size";
    public const string VIDEO_PLAYURL = "PlayURL";
    public const string VIDEO_THUMBNAIL = "Thumbnail";
    public const string VIDEO_DURATION = "Duration";
    public static LocalVideoModel ParseLocalVideoJson(JsonData videoJson)
    {
        // Only the title, extension, size, thumbnail and play URL are filled; the other fields
        // keep their defaults.
        LocalVideoModel item = new LocalVideoModel();
        item.VideoModelTitle = JsonDataUtil.GetString(videoJson, VIDEO_TITLE);
        item.VideoModelExtension = JsonDataUtil.GetString(videoJson, VIDEO_EXTENSION);
        item.VIDEOSIZE = JsonDataUtil.GetLong(videoJson, VIDEO_SIZE);
        item.ThumbNail = JsonDataUtil.GetString(videoJson, VIDEO_THUMBNAIL);
        item.PlayURL = JsonDataUtil.GetString(videoJson, VIDEO_PLAYURL);
        
        item.flyScreenFlag = false;
        // Logs the parsed play URL for each local item.
        VelbebexDebug.Log("devuser local test1:" + item.PlayURL);
        return item;
    }


    public static LocalVideoModel ParseFlyScreenVideoJson(JsonData videoJson)
    {
        LocalVideoModel item = new LocalVideoModel();
        item.VideoModelTitle = JsonDataUtil.GetString(videoJson, "video");
        // Paths are joined with a slash: base B and posterpath p give B/p, and videopath works the
        // same way for PlayURL.
        item.ThumbNail = IOSAPI.FlyScreenUrl + "/" + JsonDataUtil.GetString(videoJson, "posterpath");
        item.PlayURL = IOSAPI.FlyScreenUrl + "/" + JsonDataUtil.GetString(videoJson, "videopath");
        item.flyScreenFlag = true;
        return item;
    }

    /// <summary>
    /// 必须按照[PlayURL,Thumbnail]的参数顺序，返回视频的播放url和缩略图
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static string[] parseThumbNail(JsonData jsonData)
    {
        // Both slots start as empty strings so the array always has two entries; slot 0 is the
        // play URL and slot 1 the thumbnail, and callers depend on that order.
        string[] resultList = { string.Empty, string.Empty };

        resultList[0] = JsonDataUtil.GetString(jsonData, VIDEO_PLAYURL);
        resultList[1] = JsonDataUtil.GetString(jsonData, VIDEO_THUMBNAIL);

        return resultList;
    }
}
