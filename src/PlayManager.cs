/*
 * Starts native playback through DeviceAPI and reports starts to BigDataManager. PlayDownloadVideo
 * plays a stored download by id and sends no event. The PlayVideo and PlayEpisode overloads pass
 * every stream field of a history model, medium or episode to CreateVRPlayer, then log a Play
 * event with the id, title and a media-type label.
 */
using static SDKNative;


public class PlayManager : SingleTon<PlayManager>{
    public void PlayDownloadVideo( string mid ,string itemId=null){
        DeviceAPI.PlayDownload (mid,itemId);
        // The shared film_itemId field receives the movie id mid, not itemId.
        VelbebexData.film_itemId = mid;
    }

	//播放即看视频
	public  void PlayVideo(HistoryModel model){
        VelbebexDebug.Log("[dawn ios player] createVRPlayer");
        // Arguments are positional, and many share the string type, so a reordering on either side
        // would swap values without a compile error.
        DeviceAPI.CreateVRPlayer (model.Mid, model.Itemid,model.Title, model.Playurl,model.Imagelink,model.Playtime,model.Duration,(int)model.Provider,
                                  (int)model.Movietype, (int)model.Mediatype,(int)model.Logo, model.Total,model.Episode,model.Play265M3u8,model.Play264M3u8,
            model.Play265Mp4,model.Play264Mp4, model.Reserver0, model.Reserver1, model.Reserver2, model.Reserver3, model.Reserver4, model.Reserver5);
        VelbebexData.film_itemId = model.Mid;


        NestAgent(model);
	}

    /// <summary>
    /// A medium has no item id or reserved values, so nulls are passed for them. Unlike the
    /// HistoryModel overload, this one does not update film_itemId.
    /// </summary>
    public void PlayVideo(Medium medium){ 

        DeviceAPI.CreateVRPlayer(medium.Mid, null, medium.Title, medium.PlayUrl, medium.ImageLink2, medium.HistoryPlaytime, medium.Duration,
            (int)medium.MovieProvider, (int)medium.MovieType, (int)medium.MediaType,(int)medium.LogoType,medium.Total,medium.NowEpisode, medium.Play265M3u8, medium.Play264M3u8,
            medium.Play265Mp4, medium.Play264Mp4, null, null,null,null,null,null);
        NestAgent(medium);
    }

    /// <summary>
    /// The episode supplies the ids, title, duration and streams, while the medium supplies the
    /// poster, types and episode counts. The resume position comes from historyPlayTime.
    /// </summary>
    public void PlayEpisode(Episode episode, Medium medium, int historyPlayTime) { 

        DeviceAPI.CreateVRPlayer(episode.Mid, episode.ItemId, episode.Title, episode.PlayUrl, medium.ImageLink2, historyPlayTime, episode.Duration,
            (int)medium.MovieProvider, (int)medium.MovieType, (int)medium.MediaType, (int)medium.LogoType, medium.Total, medium.NowEpisode, episode.Play265M3u8, episode.Play264M3u8,
            episode.Play265Mp4, episode.Play264Mp4, null, null, null, null, null, null);
        // The event reports the medium's mid and title, not the episode's.
        NestAgent(medium);
    }

	/// <summary>
	/// Only 2D, 3D and 360 get their own label. Every other movie type, including the 180 and
	/// stereo layouts, is reported as 3603DVideo.
	/// </summary>
	private void NestAgent(HistoryModel model)
	{
		string type = string.Empty;
        switch(model.Movietype){
            case MovieType.PVR_MOVIE_2D: 
                type = "2DVideo";
                break;
            case MovieType.PVR_MOVIE_3D: 
                type = "3DVideo"; 
                break;
        	case MovieType.PVR_MOVIE_360: 
                type = "360Video";
                break;
        	default : 
                type = "3603DVideo";
                break;
        }
		// Event parameters go as one flat array of alternating keys and values.
		SingleTon<BigDataManager>.Instance.NestAgent("VRRecommend", "Play", new string[]{"mid", model.Mid, "title", model.Title, "mediatype",type});
	}

	/// <summary>
	/// Same labelling as the HistoryModel overload, read from Medium.MovieType.
	/// </summary>
	private void NestAgent(Medium medium)
	{
		string type = string.Empty;
        switch(medium.MovieType){
            case MovieType.PVR_MOVIE_2D: 
                type = "2DVideo";
                break;
            case MovieType.PVR_MOVIE_3D: 
                type = "3DVideo"; 
                break;
        	case MovieType.PVR_MOVIE_360: 
                type = "360Video";
                break;
        	default : 
                type = "3603DVideo";
                break;
        }
		SingleTon<BigDataManager>.Instance.NestAgent("VRRecommend", "Play", new string[]{"mid", medium.Mid, "title", medium.Title, "mediatype",type});
	}
}
