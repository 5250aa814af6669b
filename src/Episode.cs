/*
 * Builds one episode from a JSON object by copying its ids, title, order, date, duration and
 * playback URLs through JsonDataUtil. The four codec and container URL variants are read with
 * GetJson rather than GetString.
 */
using LitJson;
using UnityEngine;

public class Episode : BaseModel
{
	public Episode (JsonData jsonData)
	{
		Mid = JsonDataUtil.GetString(jsonData,"mid");
		ItemId = JsonDataUtil.GetString(jsonData,"item_id");
		Title = JsonDataUtil.GetString(jsonData,"item_title");
		Seq = JsonDataUtil.GetString(jsonData,"seq");
		Date = JsonDataUtil.GetString(jsonData,"date");
		// Duration is the only numeric field and is read with GetInt.
		Duration = JsonDataUtil.GetInt(jsonData,"duration");
		PlayUrl = JsonDataUtil.GetString(jsonData,"play_url");
		Play265M3u8 = JsonDataUtil.GetJson(jsonData, "play_265_m3u8");
		Play264M3u8 = JsonDataUtil.GetJson(jsonData, "play_264_m3u8");
		Play265Mp4 = JsonDataUtil.GetJson(jsonData, "play_265_mp4");
		Play264Mp4 = JsonDataUtil.GetJson(jsonData, "play_264_mp4");
	}

	public string Mid {
		get;
		set;
	}
	public string ItemId {
		get;
		set;
	}
	public string Title {
		get;
		set;
	}
	public string Seq {
		get;
		set;
	}
	public string Date {
		get;
		set;
	}
	public int Duration {
		get;
		set;
	}
	/// <summary>
	/// This flag is not read from JSON, so it starts false on every new episode.
	/// </summary>
	public bool isSelected {
		get;
		set;
	}

	public string PlayUrl {
		get;
		set;
	}
	public string Play265M3u8 {
		get;
		set;
	}
	public string Play264M3u8 {
		get;
		set;
	}
	public string Play265Mp4 {
		get;
		set;
	}
	public string Play264Mp4 {
		get;
		set;
	}
}
