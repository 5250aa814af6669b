/*
 * Parses a user's information for one medium through direct JsonData indexers, turning the
 * favorite flag into a bool, the Unix timestamp into local time and the play time into an int.
 */
using System;
using LitJson;
using UnityEngine;

public class UserMediaInfo : BaseModel
{
	public UserMediaInfo()
	{
	}
	public UserMediaInfo(JsonData jsonData)
	{
		Mid = jsonData["mid"].ToString();
		Uid = jsonData["uid"].ToString();
		// Every value except "0" counts as favorited.
		Favorated = jsonData["favorated"].ToString().Equals("0")?false:true;
		long tmp = 0;
		Int64.TryParse(jsonData["timestamp"].ToString(), out tmp);
		DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
		// For example, 3600 gives the local epoch plus one hour; unparsable text leaves 0, which
		// gives the epoch itself.
		Timestamp = dtStart.AddSeconds(tmp);
		ItemId = jsonData["item_id"].ToString();

		int t = 0;
		Int32.TryParse(jsonData["history_play_time"].ToString(), out t);
		HistoryPlayTime = t;

		string isLooked = jsonData["is_looked"].ToString();
		IsLooked = isLooked==BaseModel.ErrorJson?null:isLooked;
	}
	public string Mid {
		get;
		set;
	}
	public string Uid {
		get;
		set;
	}
	public bool Favorated {
		get;
		set;
	}
	public DateTime Timestamp {
		get;
		set;
	}
	public string ItemId {
		get;
		set;
	}
	public int HistoryPlayTime {
		get;
		set;
	}
	public string IsLooked {
		get;
		set;
	}
}
