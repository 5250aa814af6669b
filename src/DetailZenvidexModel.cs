/*
 * Holds the details of one video and builds them from a JSON reply. parserJson reads the object
 * under "medium" and copies most of its values as text. Clear resets most fields to null so an
 * instance can be reused.
 */
using UnityEngine;
using LitJson;

public class DetailZenvidexModel 
{
    private string videoID;
    private string title;
    private string seriesname;
    private string seriesno;
    private string director;
    private string actor;
    private string tag;
    private string host;
    private string tvName;
    private string duration;
    private bool tridimensional;
	private string total;
    private string up_info;
    private string play_url;
    private string description;
    private string width;
    private string height;
	private bool bMore;
	private bool bZenvidex;
    private string commentor;
    private string favorated;



	public DetailZenvidexModel () {
	}

	/// <summary>
	/// Filled from the "mid" field, not "itemid".
	/// </summary>
	public string VideoID {
		get {return videoID;}
		set {videoID = value;}
	}

	/// <summary>
	/// Backed by title, which parserJson fills from the JSON "title" field.
	/// </summary>
	public string VideoName {
		get {return title;}
		set {title = value;}
	}

	/// <summary>
	/// Seriesname, Seriesno, Tag and Tridimensional are not read by parserJson, so they keep their
	/// defaults there.
	/// </summary>
	public string Seriesname {
		get {return seriesname;}
		set {seriesname = value;}
	}

	public string Seriesno {
		get {return seriesno;}
		set {seriesno = value;}
	}

	public string Director {
		get {return director;}
		set {director = value;}
	}

	public string Actor {
		get {return actor;}
		set {actor = value;}
	}

	public string Tag {
		get {return tag;}
		set {tag = value;}
	}

	public string Host {
		get {return host;}
		set {host = value;}
	}

	/// <summary>
	/// Filled from the "tv" field.
	/// </summary>
	public string TVName {
		get {return tvName;}
		set {tvName = value;}
	}

	public string Duration {
		get {return duration;}
		set {duration = value;}
	}

	public bool Tridimensional {
		get {return tridimensional;}
		set {tridimensional = value;}
	}

	public string Total {
		get {return total;}
		set {total = value;}
	}

	public string upInfo {
		get {return up_info;}
		set {up_info = value;}
	}

	/// <summary>
	/// Filled from "mp4url".
	/// </summary>
	public string PlayUrl {
		get {return play_url;}
		set {play_url = value;}
	}

	/// <summary>
	/// Filled from "introduction".
	/// </summary>
	public string Description {
		get {return description;}
		set {description = value;}
	}

	/// <summary>
	/// Width and Height keep the JSON value's text; no number is parsed.
	/// </summary>
	public string Width {
		get {return width;}
		set {width = value;}
	}

	public string Height {
		get {return height;}
		set {height = value;}
	}

	public bool More {
		get {return bMore;}
		set {bMore = value;}
	}

	public bool Zenvidex {
		get {return bZenvidex;}
		set {bZenvidex = value;}
	}

    public string Commentor {
        get { return commentor; }
        set { commentor = value; }
    }

    public string Favorated {
        get { return favorated; }
        set { favorated = value; }
    }

	public static DetailZenvidexModel parserJson(string jsonStr){
		Debug.Log("DetailZenvidexModel    parserJson  \n" + jsonStr);
		DetailZenvidexModel itemModel = new DetailZenvidexModel ();
		// A null string or the literal "NONE" returns null instead of a model; any other string is
		// parsed as JSON.
		if(jsonStr != "NONE" && jsonStr != null){
			JsonData resultModelJson = JsonMapper.ToObject(jsonStr);
			// Every value read comes from this one object and is stored through ToString, so
			// numbers become their text form.
			JsonData mediaItemJson = resultModelJson ["medium"];

            itemModel.videoID = mediaItemJson["mid"].ToString();
            itemModel.title = mediaItemJson["title"].ToString();
            itemModel.director = mediaItemJson["director"].ToString();
            itemModel.actor = mediaItemJson["actor"].ToString();
            itemModel.host = mediaItemJson["host"].ToString();
            itemModel.tvName = mediaItemJson["tv"].ToString();
            itemModel.duration = mediaItemJson["duration"].ToString();
            itemModel.total = mediaItemJson["total"].ToString();
            itemModel.up_info = mediaItemJson["up_info"].ToString();
            itemModel.play_url = mediaItemJson["mp4url"].ToString();
            itemModel.description = mediaItemJson["introduction"].ToString();
            itemModel.width = mediaItemJson["width"].ToString();
            itemModel.height = mediaItemJson["height"].ToString();
			// Items built here are always marked not "More" and as Zenvidex.
			itemModel.bMore = false;
			itemModel.bZenvidex = true;
            itemModel.commentor = "王小明";
            itemModel.favorated = mediaItemJson["favorated"].ToString();
		}else{
            Debug.Log("Something is wrong with jsonStr !");
			return null;
		}
		return itemModel;
	}


    /// <summary>
    /// Only the listed strings and the 3D flag are reset. Width, height, favorated, More and Zenvidex
    /// keep their values.
    /// </summary>
    public void Clear()
    {
        videoID = title = seriesname = seriesno = director = actor = tag = host = tvName = duration =
            total = up_info = play_url = description = commentor = null;
        tridimensional = false;
    }
}
