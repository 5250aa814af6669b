/*
 * Holds one downloadable game's metadata, read from a server JSON object with lowercase keys or,
 * in ParseLocalGameModel, from a stored record with uppercase keys. Both paths then call
 * InitLoopImagesDictionary and InitLoopImagesLoadingState. These give each space-separated URL in
 * Images an index holding a placeholder texture and a false loaded flag. Callers replace entries
 * by index through the setters as real images load.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using System.Text;

public class EXGameDownloadModel
{
	/// <summary>
	/// Both dictionaries are keyed by image index, and the getters return them as they are.
	/// </summary>
	Dictionary<int,bool> LoopImagesLoadingState = new Dictionary<int, bool>();
	Dictionary<int,Texture> LoopImagesDictionary = new Dictionary<int, Texture>();
	public EXGameDownloadModel(){}

	/// <summary>
	/// GameType, Id, Createtime and the time fields are not read here and keep their defaults.
	/// </summary>
	public EXGameDownloadModel(JsonData jsonData){
		GameId = JsonDataUtil.GetString(jsonData, "id");
		GameTitle = JsonDataUtil.GetString(jsonData, "title");
		Images = JsonDataUtil.GetString(jsonData, "images");
		Comment = JsonDataUtil.GetString(jsonData, "comment");
		Posterhor = JsonDataUtil.GetString(jsonData, "poster_hor");
		Postervert = JsonDataUtil.GetString(jsonData, "poster_vert");
		VersionCode = JsonDataUtil.GetString(jsonData, "version_code");
		VersionName = JsonDataUtil.GetString(jsonData, "version_name");
		PackageName = JsonDataUtil.GetString(jsonData, "package");
		DownloadUrl = JsonDataUtil.GetString(jsonData, "download_url");
		Introduction = JsonDataUtil.GetString(jsonData, "introduction");
		FileNameInZip = JsonDataUtil.GetString(jsonData, "file_name_in_zip");
		LogoType = (GameLogoType)JsonDataUtil.GetInt(jsonData, "left_tag_image");
		Score = JsonDataUtil.GetInt(jsonData, "score");
		GameSize = JsonDataUtil.GetDouble(jsonData, "size");
		// Only a value of exactly 1 gives true.
		IsForceupgrade = JsonDataUtil.GetInt(jsonData, "force_upgrade") == 1;
		DownloadCount = JsonDataUtil.GetInt (jsonData, "download_count");
		// Must follow the Images assignment and run once per instance, since Dictionary.Add throws
		// on a repeated index.
		InitLoopImagesDictionary ();
		InitLoopImagesLoadingState ();
	}

	/*
	 * getter/setter
	 * @{
	 */
	public long Id{get;set;}

	public string GameId{get;set;}

	public string GameTitle{get;set;}
	/// <summary>
	/// 以空格分隔的URL字符串
	/// </summary>
	public string Images{get;set;}

	public string Comment{get;set;}

	public string Posterhor{get;set;}

	public string Postervert{get;set;}

	public string VersionCode{get;set;}

	public string VersionName{get;set;}

	public string PackageName{get;set;}

	public string DownloadUrl{get;set;}

	public string Introduction{get;set;}

	public string FileNameInZip{get;set;}

	public int Score{get;set;}
	/// <summary>
	/// 游戏的大小，单位是MB
	/// </summary>
	public double GameSize{get;set;}
	/// <summary>
	/// 累计的游戏下载次数
	/// </summary>
	public int DownloadCount{get;set;}

	public GameType GameType{get;set;}

	public bool IsForceupgrade{ get; set;}

	public GameLogoType LogoType{get;set;}

	public string Createtime{get;set;}

	public long LastUpdateTime{get;set;}

	public long LastNotifyTime{get;set;}

	public bool IsSelected{ get; set; }

	public bool IsEditModel{ get; set; }
	/*
	 * @}
	 */

	/// <summary>
	/// 图片加载状态记录
	/// </summary>
	public void InitLoopImagesLoadingState()
	{
		// Only null is skipped here: an empty Images splits into one empty element, so index 0 is
		// added here while the texture dictionary stays empty.
		if (Images == null) {
			return;
		}
		// "a b c" gives keys 0, 1 and 2.
		for (int i = 0; i < Images.Split (' ').Length; i++) {
			LoopImagesLoadingState.Add (i, false);
		}
	}
	public void SetLoopImagesLoadingState(int index, bool state)
	{
		// The indexer adds a missing key, so an index beyond the image count is stored rather than
		// rejected.
		LoopImagesLoadingState [index] = state;
	}
	public Dictionary<int,bool> GetLoopImagesLoadingState()
	{
		return LoopImagesLoadingState;
	}

	/// <summary>
	/// 图片缓存字典
	/// </summary>
	public void InitLoopImagesDictionary()
	{
		if (GetGameImagesUrl () == null) {
			return;
		}
		for (int i = 0; i < GetGameImagesUrl ().Length; i++) {
			// Every index starts with the same default poster; a missing asset, or one that is not
			// a Texture2D, stores null.
			LoopImagesDictionary.Add (i, Resources.Load ("Games/game_poster_default") as Texture2D);
		}
	}
	public void SetLoopImagesDictionary(int index , Texture texture)
	{
		LoopImagesDictionary [index] = texture;
	}
	public Dictionary<int,Texture> GetLoopImagesDictionary()
	{
		return LoopImagesDictionary;
	}



	/// <summary>
	/// 获取游戏分类字符串
	/// </summary>
	/// <returns>The game category string.</returns>
	public string getGameCategoryString()
	{
		string str = string.Empty;
		switch (GameType) {
		case GameType.PVR_GAME_TYPE_NULL:
			str = "推荐";
			break;
		case GameType.PVR_GAME_TYPE_RPG:
			str = "角色扮演";
			break;
		case GameType.PVR_GAME_TYPE_FLIGHT:
			str = "飞行射击";
			break;
		case GameType.PVR_GAME_TYPE_SCENE:
			str = "场景体验";
			break;
		case GameType.PVR_GAME_TYPE_SPORTS:
			str = "体育竞速";
			break;
		case GameType.PVR_GAME_TYPE_ACTION:
			str = "动作冒险";
			break;
		case GameType.PVR_GAME_TYPE_PUZZLE:
			str = "益智休闲";
			break;
		}
		return str;
	}

	/// <summary>
	/// 解析获取游戏的海报图片数组
	/// </summary>
	/// <returns>The game images number.</returns>
	public string[] GetGameImagesUrl()
	{
		// Null or empty Images returns null, so callers must check before using the array.
		if (string.IsNullOrEmpty (Images)) 
		{
			VelbebexDebug.LogWarning ("Images get from server is null!Please check it!");
			return null;
		}
		// Empty parts are kept: "u1 u2" gives two URLs, while "u1  u2" with two spaces gives
		// three.
		string[] arr = Images.Split (' ');
		return arr;
	}

    /// <summary>
    /// Unlike the JSON constructor, this reads GameType and CREATETIME but no download count, so
    /// DownloadCount stays 0.
    /// </summary>
    public static EXGameDownloadModel ParseLocalGameModel(JsonData jsonData)
    {
        EXGameDownloadModel model = new EXGameDownloadModel();
        model.GameId = JsonDataUtil.GetString(jsonData, "GAMEID");
        model.GameTitle = JsonDataUtil.GetString(jsonData, "GAMETITLE");
        model.Images = JsonDataUtil.GetString(jsonData, "IMAGES");
        model.Comment = JsonDataUtil.GetString(jsonData, "COMMENT");
        model.Posterhor = JsonDataUtil.GetString(jsonData, "POSTERHOR");
        model.Postervert = JsonDataUtil.GetString(jsonData, "POSTERVERT");
        model.VersionCode = JsonDataUtil.GetString(jsonData, "VERSIONCODE");
        model.VersionName = JsonDataUtil.GetString(jsonData, "VERSIONNAME");
        model.PackageName = JsonDataUtil.GetString(jsonData, "PACKAGENAME");
        model.DownloadUrl = JsonDataUtil.GetString(jsonData, "DOWNLOADURL");
        model.Introduction = JsonDataUtil.GetString(jsonData, "INTRODUCTION");
        model.FileNameInZip = JsonDataUtil.GetString(jsonData, "FILENAMEINZIP");
        model.LogoType = (GameLogoType)JsonDataUtil.GetInt(jsonData, "GAMELOGOTYPE");
        model.Score = JsonDataUtil.GetInt(jsonData, "SCORE");
        model.IsForceupgrade = JsonDataUtil.GetInt(jsonData, "FORCEUPGRADE") == 1;
        model.GameType = (GameType)JsonDataUtil.GetInt(jsonData, "GAMETYPE");
        model.GameSize = JsonDataUtil.GetDouble(jsonData, "GAMESIZE");
        // CREATETIME is taken as milliseconds since the epoch; integer division drops the
        // remainder, so 1500 adds one second.
        long createTime = JsonDataUtil.GetLong(jsonData, "CREATETIME");
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        dtStart = dtStart.AddSeconds(createTime / 1000);
        // Days truncates toward zero, so anything under 24 hours from now counts as today: 23
        // hours ago gives 0, while 30 hours ago gives -1 and the earlier label.
        if(dtStart.Subtract(DateTime.Now).Days == 0)
        {
            model.Createtime = Localization.Get("games_history_today");
        }
        else
        {
            model.Createtime = Localization.Get("games_history_early");
        }

        model.InitLoopImagesDictionary();
        model.InitLoopImagesLoadingState();
        return model;
    }
}
