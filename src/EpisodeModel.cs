/*
 * Plain holder for one episode's fields, all kept as strings, including the looked flag, the
 * history play time and the duration, so callers must parse them.
 */
using UnityEngine;

public class EpisodeModel
{
    public string Mid
    {
        get;
        set;
    }

    public string ItemID
    {
        get;
        set;
    }
    public string Index
    {
        get;
        set;
    }
    public string Title
    {
        get;
        set;
    }
    public string mp4url
    {
        get;
        set;
    }
    /// <summary>
    /// 是否已经观看?否则就是未观看
    /// </summary>
    public string Looked_is
    {
        get;
        set;
    }
    /// <summary>
    /// 播放的历史记录的时间
    /// </summary>
    public string History_play_time
    {
        get;
        set;
    }
    public string Duration
    {
        get;
        set;
    }
}
