/*
 * Holds one video entry as plain properties and builds it from LitJson objects. The two static
 * parsers read the same keys except for the thumbnail path: parserVideoJson takes thumb_path,
 * while parserVideoVelbebexJson takes multimediaThumbPath. Both parsers put multimediaType into
 * VideoModelStyle and multimediaPlayUrl into VideoModelPlayUrl. A key missing from the JSON leaves
 * null, or -1 for the ID. SetVideo copies another model's fields into this one, and IsLoading is a
 * flag the list adapter uses while a thumbnail request is pending.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class MVideoModel {

    /// <summary>
    /// Keys read by the parsers; VIDEO_THUMB_PATH is read only by parserVideoJson, and
    /// VIDEO_VELBEBEX_THUMB_PATH only by parserVideoVelbebexJson.
    /// </summary>
    public const string VIDEO_ID = "_id";
    public const string VIDEO_DATA = "_data";
    public const string VIDEO_TITLE = "title";
    public const string VIDEO_MIME_TYPE = "mime_type"; 
    public const string VIDEO_DISPLAY_NAME = "_display_name";
    public const string VIDEO_THUMB_PATH = "thumb_path";

    //velbebex       添加的同步数据
    public const string VIDEO_VELBEBEX_THUMB_PATH = "multimediaThumbPath";      //拉取的截图地址
    /// <summary>
    /// Both parsers store this key's value in VideoModelStyle; VideoModelType is not filled from
    /// JSON.
    /// </summary>
    public const string VIDEO_VELBEBEX_TYPE = "multimediaType";     //type
    /// <summary>
    /// Both parsers store this key's value in VideoModelPlayUrl.
    /// </summary>
    public const string VIDEO_VELBEBEX_PLAYURL = "multimediaPlayUrl";


    //视频的model

    private int videoModelID;
    private String videoModelData;
    private String videoModelTitle;
    private String videoModelMimeType;
    private String videoModelDisplayName;
    private String videoModelThumbPath;
    private String videoModelDes;
    private String videoLeftLogo;
    private String videoTypeLogo;
    //清晰度的logo如 标清 高清 超清 
    private String videoResolutionLogo;
    private String videoModelType;
    private String videoModelPlayUrl;
    private String videoMP4Url;
    private String videoHight;
    private String videoWidth;
    /// <summary>
    /// Starts as "velbebexServer"; neither parser writes it, so parsed models keep this value.
    /// </summary>
    private String videoProvider = "velbebexServer";
    private String videoModelStyle;
    private string videoModelOrder;
    private String videoModelResolution;

    /// <summary>
    /// These flags are kept as strings; nothing here parses them.
    /// </summary>
    private String isCollected;
    private String isDownloaded;

    private bool isLoading;

    private bool is360Video;
    private bool is3DVideo;

    /// <summary>
    /// Neither parser sets this; it only arrives through the setter or SetVideo.
    /// </summary>
    private JsonData videoJsonData;

    private String videoMediaType;

    private String videoModelDuration;

    /// <summary>
    /// Where the video comes from, "local" or "net"; a click plays VideoModelData for the one and
    /// VideoModelPlayUrl for the other.
    /// </summary>
    private String videoModelTag;
    private String videoModelPayType;

    /// <summary>
    /// The list adapter sets this when it queues a thumbnail load and clears it when that load's
    /// callback runs, so one model is not queued twice.
    /// </summary>
    public bool IsLoading
    {
        get
        {
            return isLoading;
        }

        set
        {
            isLoading = value;
        }
    }

    public int VideoModelID
    {
        get
        {
            return videoModelID;
        }

        set
        {
            videoModelID = value;
        }
    }

    public string VideoModelData
    {
        get
        {
            return videoModelData;
        }

        set
        {
            videoModelData = value;
        }
    }

    public string VideoModelTitle
    {
        get
        {
            return videoModelTitle;
        }

        set
        {
            videoModelTitle = value;
        }
    }

    public string VideoModelMimeType
    {
        get
        {
            return videoModelMimeType;
        }

        set
        {
            videoModelMimeType = value;
        }
    }

    public string VideoModelDisplayName
    {
        get
        {
            return videoModelDisplayName;
        }

        set
        {
            videoModelDisplayName = value;
        }
    }

    /// <summary>
    /// The adapter loads the poster from this path, and a finished load is applied only while the
    /// cell's model still has this same path.
    /// </summary>
    public string VideoModelThumbPath
    {
        get
        {
            return videoModelThumbPath;
        }

        set
        {
            videoModelThumbPath = value;
        }
    }

    public string VideoModelDes
    {
        get
        {
            return videoModelDes;
        }

        set
        {
            videoModelDes = value;
        }
    }

    public string VideoLeftLogo
    {
        get
        {
            return videoLeftLogo;
        }

        set
        {
            videoLeftLogo = value;
        }
    }

    public string VideoTypeLogo
    {
        get
        {
            return videoTypeLogo;
        }

        set
        {
            videoTypeLogo = value;
        }
    }

    public string VideoResolutionLogo
    {
        get
        {
            return videoResolutionLogo;
        }

        set
        {
            videoResolutionLogo = value;
        }
    }

    public string VideoModelType
    {
        get
        {
            return videoModelType;
        }

        set
        {
            videoModelType = value;
        }
    }

    /// <summary>
    /// LocalListShowCtl's list check treats this value as a local file path.
    /// </summary>
    public string VideoModelPlayUrl
    {
        get
        {
            return videoModelPlayUrl;
        }

        set
        {
            videoModelPlayUrl = value;
        }
    }

    public string VideoMP4Url
    {
        get
        {
            return videoMP4Url;
        }

        set
        {
            videoMP4Url = value;
        }
    }

    public string VideoHight
    {
        get
        {
            return videoHight;
        }

        set
        {
            videoHight = value;
        }
    }

    public string VideoWidth
    {
        get
        {
            return videoWidth;
        }

        set
        {
            videoWidth = value;
        }
    }

    public string VideoProvider
    {
        get
        {
            return videoProvider;
        }

        set
        {
            videoProvider = value;
        }
    }

    /// <summary>
    /// The adapter passes this along as the style of a queued thumbnail load.
    /// </summary>
    public string VideoModelStyle
    {
        get
        {
            return videoModelStyle;
        }

        set
        {
            videoModelStyle = value;
        }
    }

    public string VideoModelOrder
    {
        get
        {
            return videoModelOrder;
        }

        set
        {
            videoModelOrder = value;
        }
    }

    public string VideoModelResolution
    {
        get
        {
            return videoModelResolution;
        }

        set
        {
            videoModelResolution = value;
        }
    }

    public string IsCollected
    {
        get
        {
            return isCollected;
        }

        set
        {
            isCollected = value;
        }
    }

    public string IsDownloaded
    {
        get
        {
            return isDownloaded;
        }

        set
        {
            isDownloaded = value;
        }
    }

    /// <summary>
    /// Defaults to false; neither parser sets this or Is3DVideo.
    /// </summary>
    public bool Is360Video
    {
        get
        {
            return is360Video;
        }

        set
        {
            is360Video = value;
        }
    }

    public bool Is3DVideo
    {
        get
        {
            return is3DVideo;
        }

        set
        {
            is3DVideo = value;
        }
    }

    public JsonData VideoJsonData
    {
        get
        {
            return videoJsonData;
        }

        set
        {
            videoJsonData = value;
        }
    }

    public string VideoMediaType
    {
        get
        {
            return videoMediaType;
        }

        set
        {
            videoMediaType = value;
        }
    }

    public string VideoModelDuration
    {
        get
        {
            return videoModelDuration;
        }

        set
        {
            videoModelDuration = value;
        }
    }

    public string VideoModelTag
    {
        get
        {
            return videoModelTag;
        }

        set
        {
            videoModelTag = value;
        }
    }

    public string VideoModelPayType
    {
        get
        {
            return videoModelPayType;
        }

        set
        {
            videoModelPayType = value;
        }
    }

    /// <summary>
    /// Copies field by field. IsLoading, VideoModelDuration, VideoModelTag and VideoModelPayType
    /// are not copied and keep this model's values. The JsonData object is shared, not cloned.
    /// </summary>
    public void SetVideo(MVideoModel video)
    {
        videoModelID = video.VideoModelID;
        videoModelData = video.VideoModelData;
        videoModelTitle = video.VideoModelTitle;
        videoModelMimeType = video.VideoModelMimeType;
        videoModelDisplayName = video.VideoModelDisplayName;
        videoModelThumbPath = video.VideoModelThumbPath;
        videoModelDes = video.VideoModelDes;
        videoLeftLogo = video.VideoLeftLogo;
        videoTypeLogo = video.VideoTypeLogo;
        videoResolutionLogo = video.VideoResolutionLogo;
        videoModelType = video.VideoModelType;
        videoModelPlayUrl = video.VideoModelPlayUrl;
        videoMP4Url = video.VideoMP4Url;
        videoHight = video.VideoHight;
        videoWidth = video.VideoWidth;
        videoProvider = video.VideoProvider;
        videoModelStyle = video.VideoModelStyle;
        videoModelOrder = video.VideoModelOrder;
        videoModelResolution = video.videoModelResolution;
        isCollected = video.isCollected;
        isDownloaded = video.isDownloaded;
        is360Video = video.Is360Video;
        is3DVideo = video.Is3DVideo;
        videoJsonData = video.VideoJsonData;
        videoMediaType = video.VideoMediaType;
    }

    /// <summary>
    /// Builds a model from one JSON object, where a missing key gives null, or -1 for the ID:
    /// {"_id": 7, "title": "A"} gives ID 7, title "A" and null for every other parsed field.
    /// </summary>
    public static MVideoModel parserVideoJson(JsonData videoJson)
    {
        // JsonData is read through IDictionary so that Contains can test for a key before it is
        // indexed.
        System.Collections.IDictionary videoDic = videoJson as System.Collections.IDictionary;
        MVideoModel result = new MVideoModel();
        if (videoDic.Contains(VIDEO_ID))
        {
            // The explicit cast needs the _id value to hold an int.
            result.VideoModelID = (int)videoJson[VIDEO_ID];

        }
        else
        {
            // -1 marks a missing ID.
            result.VideoModelID = -1;

        }

        if (videoDic.Contains(VIDEO_DATA))
        {
            // String fields are taken through ToString of the JSON value.
            result.VideoModelData = videoJson[VIDEO_DATA].ToString();

        }
        else
        {
            result.VideoModelData = null;

        }
        if (videoDic.Contains(VIDEO_TITLE))
        {
            result.VideoModelTitle = videoJson[VIDEO_TITLE].ToString();

        }
        else
        {
            result.VideoModelTitle = null;

        }
        if (videoDic.Contains(VIDEO_MIME_TYPE))
        {
            result.VideoModelMimeType = videoJson[VIDEO_MIME_TYPE].ToString();

        }
        else
        {
            result.VideoModelMimeType = null;

        }
        if (videoDic.Contains(VIDEO_DISPLAY_NAME))
        {
            result.VideoModelDisplayName = videoJson[VIDEO_DISPLAY_NAME].ToString();

        }
        else
        {
            result.VideoModelDisplayName = null;

        }
        if (videoDic.Contains(VIDEO_THUMB_PATH))
        {
            result.VideoModelThumbPath = videoJson[VIDEO_THUMB_PATH].ToString();

        }
        else
        {
            result.VideoModelThumbPath = null;

        }

        // Apart from the fields above, only the style and the play URL are parsed; the
        // description, logos, size and the rest stay unset.
        if (videoDic.Contains(VIDEO_VELBEBEX_TYPE))
        {
            result.videoModelStyle = videoJson[VIDEO_VELBEBEX_TYPE].ToString();

        }
        else
        {
            result.videoModelStyle = null;

        }

        if (videoDic.Contains(VIDEO_VELBEBEX_PLAYURL))
        {
            result.videoModelPlayUrl = videoJson[VIDEO_VELBEBEX_PLAYURL].ToString();

        }
        else
        {
            result.videoModelPlayUrl = null;

        }


        return result;
    }


    /// <summary>
    /// Same as parserVideoJson, except that the thumbnail comes from multimediaThumbPath and the
    /// input is logged first.
    /// </summary>
    public static MVideoModel parserVideoVelbebexJson(JsonData videoJson)
    {
        Debug.Log("parserVideoVelbebexJson------> videoJson: " + videoJson);
        System.Collections.IDictionary videoDic = videoJson as System.Collections.IDictionary;
        if (videoDic == null)
        {
            Debug.LogError("parserVideoVelbebexJson------> videoDic is null : ");
        }
        MVideoModel result = new MVideoModel();
        if (videoDic.Contains(VIDEO_ID))
        {
            result.VideoModelID = (int)videoJson[VIDEO_ID];

        }
        else
        {
            result.VideoModelID = -1;

        }

        if (videoDic.Contains(VIDEO_DATA))
        {
            result.VideoModelData = videoJson[VIDEO_DATA].ToString();

        }
        else
        {
            result.VideoModelData = null;

        }
        if (videoDic.Contains(VIDEO_TITLE))
        {
            result.VideoModelTitle = videoJson[VIDEO_TITLE].ToString();

        }
        else
        {
            result.VideoModelTitle = null;

        }
        if (videoDic.Contains(VIDEO_MIME_TYPE))
        {
            result.VideoModelMimeType = videoJson[VIDEO_MIME_TYPE].ToString();

        }
        else
        {
            result.VideoModelMimeType = null;

        }
        if (videoDic.Contains(VIDEO_DISPLAY_NAME))
        {
            result.VideoModelDisplayName = videoJson[VIDEO_DISPLAY_NAME].ToString();

        }
        else
        {
            result.VideoModelDisplayName = null;

        }
        // This is the one key that differs from parserVideoJson.
        if (videoDic.Contains(VIDEO_VELBEBEX_THUMB_PATH))
        {
            result.VideoModelThumbPath = videoJson[VIDEO_VELBEBEX_THUMB_PATH].ToString();

        }
        else
        {
            result.VideoModelThumbPath = null;

        }

        if (videoDic.Contains(VIDEO_VELBEBEX_TYPE))
        {
            result.videoModelStyle = videoJson[VIDEO_VELBEBEX_TYPE].ToString();

        }
        else
        {
            result.videoModelStyle = null;

        }

        if (videoDic.Contains(VIDEO_VELBEBEX_PLAYURL))
        {
            result.videoModelPlayUrl = videoJson[VIDEO_VELBEBEX_PLAYURL].ToString();

        }
        else
        {
            result.videoModelPlayUrl = null;

        }


        return result;
    }
}
