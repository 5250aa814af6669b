/// <summary>
/// Holds the data for one video: ids, title, URLs, playback position, classification enums,
/// resolution, episode counts and six reserve strings. Instances are built through one of three
/// constructors or through the property setters, and CopyModel duplicates an instance by passing
/// every property back through the full constructor.
/// </summary>
public class VideoModel
{
    public VideoModel()
    {
    }

    public VideoModel(long id)
    {
        Id = id;
    }

    /// <summary>
    /// Arguments are assigned in order, with resolution between logo and total; several neighbours
    /// share a type, so a swapped argument compiles silently.
    /// </summary>
    public VideoModel(long id, string mid, string itemid, string title, string playurl, string downloadurl,
        string imagelink, int playtime, int duration, MovieProvider provider, MovieType movietype, MediaType mediatype,
        LogoType logo, ResolutionType resolution, int total, int episode, long updatetime, string reserver0,
        string reserver1, string reserver2, string reserver3, string reserver4, string reserver5)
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
        Resolution = resolution;
        Total = total;
        Episode = episode;
        Updatetime = updatetime;
        Reserver0 = reserver0;
        Reserver1 = reserver1;
        Reserver2 = reserver2;
        Reserver3 = reserver3;
        Reserver4 = reserver4;
        Reserver5 = reserver5;
    }


    public long Id { get; set; }
    public string Mid { get; set; }
    public string Itemid { get; set; }
    public string Title { get; set; }
    public string Playurl { get; set; }
    public string Downloadurl { get; set; }
    public string Imagelink { get; set; }
    public int Playtime { get; set; }
    public int Duration { get; set; }
    public MovieProvider Provider { get; set; }
    public MovieType Movietype { get; set; }
    public MediaType Mediatype { get; set; }
    public LogoType Logo { get; set; }
    public ResolutionType Resolution { get; set; }
    public int Total { get; set; }
    public int Episode { get; set; }
    public long Updatetime { get; set; }
    public string Reserver0 { get; set; }
    public string Reserver1 { get; set; }
    public string Reserver2 { get; set; }
    public string Reserver3 { get; set; }
    public string Reserver4 { get; set; }
    public string Reserver5 { get; set; }

    /// <summary>
    /// Every property is a value type or an immutable string, so the copy shares no mutable state
    /// with the original. A property added to the class is lost in copies unless it is also added
    /// to the full constructor and to this call. A subclass that does not override this method gets
    /// back a plain VideoModel.
    /// </summary>
    public virtual VideoModel CopyModel()
    {
        return new VideoModel(Id, Mid, Itemid, Title, Playurl, Downloadurl, Imagelink, Playtime, Duration,
            Provider, Movietype, Mediatype, Logo, Resolution, Total, Episode, Updatetime, Reserver0,
            Reserver1, Reserver2, Reserver3, Reserver4, Reserver5);
    }
}
