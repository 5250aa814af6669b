using UnityEngine;

/// <summary>
/// Per-user state for one media item: favourite flag, favourite time, play position and a watched
/// flag.
/// </summary>
public class UserMediaInfoModel : MonoBehaviour {

    /// <summary>
    /// 媒体编号
    /// </summary>
    private string mid;
    /// <summary>
    /// 用户编号
    /// </summary>
    private string uid;
    /// <summary>
    /// 是否收藏
    /// </summary>
    private bool favorated;
    /// <summary>
    /// 收藏日期
    /// </summary>
    private string timestamp;
    /// <summary>
    /// 媒体编号
    /// </summary>
    private string itemId;


    /// <summary>
    /// 媒体编号
    /// </summary>
    public string Mid
    {
        get { return mid; }
        set { this.mid = value; }
    }
    /// <summary>
    /// 用户编号
    /// </summary>
    public string Uid
    {
        get { return uid; }
        set { this.uid = value; }
    }
    /// <summary>
    /// 是否收藏
    /// </summary>
    public bool Favorated
    {
        get { return favorated; }
        set { favorated = value; }
    }

    /// <summary>
    /// 收藏日期
    /// </summary>
    public string Timestamp
    {
        get { return timestamp; }
        set { this.timestamp = value; }
    }
    /// <summary>
    /// 媒体编号
    /// </summary>
    public string Itemid
    {
        get { return itemId; }
        set { this.itemId = value; }
    }

    /// <summary>
    /// Play position as int; its unit is not set here.
    /// </summary>
    int historyPlayTime;
    /// <summary>
    /// 历史记录播放时间
    /// </summary>
    public int HistoryPlayTime
    {
        get { return historyPlayTime; }
        set { historyPlayTime = value; }
    }

    /// <summary>
    /// 是否曾经播放过 无历史播放记录为0，曾经有历史播放记录为1
    /// </summary>
    string isLooked;
    /// <summary>
    /// 是否曾经播放过 无历史播放记录为0，曾经有历史播放记录为1
    /// </summary>
    public string IsLooked
    {
        get { return isLooked; }
        set { isLooked = value; }
    }
}
