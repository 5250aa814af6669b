/*
 * Turns server and local JSON text into lists or single instances of EXGameDownloadModel using
 * LitJson. The three server parsers treat the literal string "error" as a failed request and
 * return null before any parsing. Otherwise they build a JsonData tree and pass the relevant node
 * on: list nodes go to JsonDataUtil.GetPOJOArray and a single game node goes to the model's
 * constructor. The local parser instead reads a top-level array and builds each entry with
 * EXGameDownloadModel.ParseLocalGameModel.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class GameJsonUtil  {
	public GameJsonUtil() {
	
	}

	//Parse Json Data to downloadModel array
	public static List<EXGameDownloadModel> GetCategoryGames (string jsonString) {
		if (jsonString.Equals("error")) {
			VelbebexDebug.Log("GetCategoryGames---input parameter jsonString is error!");
			return null;
		}
		List<EXGameDownloadModel> games = null;
		JsonData jsonData = JsonMapper.ToObject(jsonString);
		string version = jsonData["@attributes"]["version"].ToString();
		string status = jsonData["status"].ToString();
		int total = int.Parse(jsonData["total"].ToString());
		int page = int.Parse(jsonData["page"].ToString());
		JsonData gamesData = jsonData["games"];
		int count = int.Parse(gamesData["@attributes"]["count"].ToString());
		// When the games node has no "game" key, games stays null, so a category with no games
		// yields null rather than an empty list.
		if(gamesData.Keys.Contains ("game")) {
			games = JsonDataUtil.GetPOJOArray<EXGameDownloadModel>(gamesData, typeof(EXGameDownloadModel), "game");
		}
		return games;
	}

	//Parse Json Data to data model
	public static EXGameDownloadModel GetGameDetail(string jsonString) {

		if (jsonString.Equals("error")) {
			VelbebexDebug.Log("GetGameDetail---input parameter jsonString is error!");
			return null;
		}
		JsonData jsonData = JsonMapper.ToObject(jsonString);
		string status = jsonData["status"].ToString();
		// Only the "game" node is handed to the model constructor; the status value read above
		// does not change the result.
		return new EXGameDownloadModel(jsonData["game"]);		
	}

	//Parse Json Data to downloadModel array
	public static List<EXGameDownloadModel> GetGameLatestVersion(string jsonString) {

		// The same "error" literal marks a failed request and returns null before parsing.
		if (jsonString.Equals("error")) {
			VelbebexDebug.Log("GetGameLatestVersion---input parameter jsonString is error!");
			return null;
		}
		JsonData jsonData = JsonMapper.ToObject(jsonString);
		// GetPOJOArray is given the key path "games" then "game", the same nesting that
		// GetCategoryGames reads in two steps.
		return JsonDataUtil.GetPOJOArray<EXGameDownloadModel>(jsonData, typeof(EXGameDownloadModel), "games", "game");		
	}
		
	public static List<EXGameDownloadModel> ParseJsonDataForLocalData(string jsonString) {

		if (string.IsNullOrEmpty (jsonString)) {
			VelbebexDebug.Log ("parseJsonDataForLocalData param jsonString is null!");
			return null;
		}
		VelbebexDebug.Log ("parseJsonDataForLocalData " + jsonString);
		JsonData jsonData = JsonMapper.ToObject (jsonString);
		List<EXGameDownloadModel> localGames = new List<EXGameDownloadModel> ();
		// An empty array gives an empty list, while a null or empty string gives null; elements
		// are converted in index order, so the list keeps the stored order.
		if (jsonData.Count == 0) {
			return localGames;
		} else {
			for (int i = 0; i < jsonData.Count; i++) {
				localGames.Add (EXGameDownloadModel.ParseLocalGameModel(jsonData[i]));
			}			
		}

		return  localGames;
	}
	
	
}
