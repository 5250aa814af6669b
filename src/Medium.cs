/*
 * Builds one medium from a JSON object through JsonDataUtil and converts some fields on the way.
 * An error actor becomes placeholder text, numeric codes become LogoType, MediaType and MovieType
 * values, the provider string becomes a MovieProvider, and allow_download becomes a bool. The
 * favorite, edit, selection and history members are not read from JSON and keep their defaults.
 */
using System;
using LitJson;
using UnityEngine;

public class Medium : BaseModel
{
	public Medium(JsonData jsonData)
	{
		this.Mid = JsonDataUtil.GetString(jsonData,"mid");
		this.Title = JsonDataUtil.GetString(jsonData,"title");
		this.Actor = JsonDataUtil.GetString(jsonData,"actor");
		// When the actor field reads back as BaseModel.ErrorJson, a fixed placeholder meaning
		// unknown is stored instead.
		if (Actor == BaseModel.ErrorJson) {
			Actor = "未知";
		}
		this.Comment = JsonDataUtil.GetString(jsonData,"comment");
		this.PubDate = JsonDataUtil.GetString(jsonData,"pub_date");
		this.Introduction = JsonDataUtil.GetString(jsonData,"introduction");
		this.Total = JsonDataUtil.GetInt(jsonData,"total");
		this.Score = JsonDataUtil.GetDouble(jsonData,"score");
		this.Duration = JsonDataUtil.GetInt(jsonData,"duration");
		this.NowEpisode = JsonDataUtil.GetInt(jsonData,"now_episode");
		// The logo_img and media_type values are read as ints and converted to their decimal
		// string for ModelTools; for example, 3 becomes "3".
		this.LogoType = ModelTools.GetLogoType (JsonDataUtil.GetInt(jsonData,"logo_img").ToString());
		this.MediaType = ModelTools.GetMediaType (JsonDataUtil.GetInt(jsonData, "media_type").ToString());
		this.MovieProvider = ModelTools.GetProvider (JsonDataUtil.GetString(jsonData, "provider"));
		// This is a plain enum cast, so any integer is accepted, including one with no named
		// MovieType member.
		this.MovieType =(MovieType)JsonDataUtil.GetInt(jsonData, "pico_media_type");
		this.ImageLink = JsonDataUtil.GetString(jsonData, "image_link");
		this.ImageLink2 = JsonDataUtil.GetString(jsonData, "image_link2");
		this.Source = JsonDataUtil.GetString(jsonData, "source");
		this.PlayUrl = JsonDataUtil.GetString(jsonData, "play_url");
		this.Host = JsonDataUtil.GetString(jsonData, "host");
		// Only the exact string "1" means downloadable; "true" or "0" give false.
		this.AllowDownload = JsonDataUtil.GetString(jsonData,"allow_download").Equals("1");
		this.Play265M3u8 = JsonDataUtil.GetJson(jsonData, "play_265_m3u8");
		this.Play264M3u8 = JsonDataUtil.GetJson(jsonData, "play_264_m3u8");
		this.Play265Mp4 = JsonDataUtil.GetJson(jsonData, "play_265_mp4");
		this.Play264Mp4 = JsonDataUtil.GetJson(jsonData, "play_264_mp4");
	}
	public string Mid {
		get;
		set;
	}
	public string Title {
		get;
		set;
	}
	public string Host {
		get;
		set;
	}
	public string Actor {
		get;
		set;
	}
	public string PubDate {
		get;
		set;
	}
	public string Comment {
		get;
		set;
	}
	public string Introduction {
		get;
		set;
	}
	public int Total {
		get;
		set;
	}
	public double Score {
		get;
		set;
	}
	public int Duration {
		get;
		set;
	}
	public int NowEpisode {
		get;
		set;
	}
	public LogoType LogoType {
		get;
		set;
	}
	public MovieType MovieType {
		get;
		set;
	}
	public MediaType MediaType {
		get;
		set;
	}
	public MovieProvider MovieProvider {
		get;
		set;
	}
	public string Source {
		get;
		set;
	}
	public string PlayUrl {
		get;
		set;
	}
	public string ImageLink {
		get;
		set;
	}
	public string ImageLink2 {
		get;
		set;
	}
	public bool AllowDownload {
		get;
		set;
	}
	/// <summary>
	/// This and the members below are not set by the constructor: bools start false, strings null,
	/// HistoryPlaytime 0, and HistoryStamp holds DateTime's default value.
	/// </summary>
	public bool isFavorated {
		get;
		set;
	}
	public bool isEditModel {
		get;
		set;
	}
	public bool isSelected {
		get;
		set;
	}
	public string HistoryItemId {
		get;
		set;
	}
	public int HistoryPlaytime {
		get;
		set;
	}
	public DateTime HistoryStamp {
		set;
		get;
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
