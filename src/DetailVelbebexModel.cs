/*
 * Holds one velbebex item's details as strings read from the "medium" object of a JSON reply.
 * parserJson builds a new instance instead of filling an existing one, so callers replace their
 * reference. Clear empties the identifying, favourite, text and URL fields in place.
 */
using LitJson;

using UnityEngine;

/// <summary>
/// Detail record for one item from the velbebex service. Every value is kept as the string the JSON
/// holds.
/// </summary>
public class DetailVelbebexModel
{
	private string videoID;
	private string videoName;
	private string tag;
	private string profile;
    private string favorated;
	private string playUrl;
	private string downloadUrl;
	private string downloadFlag;
	private string duration;
	private string width;
	private string height;

	private bool bMore;
	private string provider;

	/// <summary>
	/// Leaves every string field null and More false.
	/// </summary>
	public DetailVelbebexModel ()
	{
		;
	}

	/**
	 * Setter & Getter
	 */

    public string VideoID
    {
        get { return videoID; }
        set { videoID = value; }
    }
    public string VideoName
    {
        get { return videoName; }
        set { videoName = value; }
    }
    public string Tags
    {
        get { return tag; }
        set { tag = value; }
    }
    public string Profile
    {
        get { return profile; }
        set { profile = value; }
    }
	public string Favorated
    {
        get { return favorated; }
        set { favorated = value; }
    }
    public string PlayUrl
    {
        get { return playUrl; }
        set { playUrl = value; }
    }
	public string DownloadUrl
    {
        get { return downloadUrl; }
        set { downloadUrl = value; }
    }
	public string DownloadFlag
	{
		get { return downloadFlag;}
		set { downloadFlag = value; }
	}
	public string Duration
	{
		get { return duration;}
		set { duration = value; }
	}
	public string Width
	{
		get { return width;}
		set { width = value; }
	}
	public string Height
	{
		get { return height;}
		set { height = value; }
	}
	public bool More
	{
		get { return bMore;}
		set { bMore = value; }
	}

	public string Provider
	{
		get { return provider; }
		set { provider = value; }
	}

	/// <summary>
	/// Returns null for a null or "NONE" input. Otherwise it reads eleven keys from the "medium"
	/// object with ToString, so a numeric duration of 95 is stored as "95".
	/// </summary>
	public static DetailVelbebexModel parserJson (string jsonStr)
	{
		DetailVelbebexModel itemDetail = new DetailVelbebexModel ();
		UnityEngine.Debug.Log ("DetailVelbebexModel parserJson !");
		if (jsonStr!="NONE" && jsonStr!=null) {

						JsonData jsonData = JsonMapper.ToObject (jsonStr);
						JsonData jsonMed = jsonData ["medium"];

						itemDetail.videoID = jsonMed ["mid"].ToString ();
                        itemDetail.videoName = jsonMed["title"].ToString();
                        itemDetail.profile = jsonMed["introduction"].ToString();
						itemDetail.playUrl = jsonMed ["play_url"].ToString ();
						itemDetail.downloadUrl = jsonMed ["source"].ToString ();
                        itemDetail.favorated = jsonMed["favorated"].ToString();
                        itemDetail.tag = jsonMed["tags"].ToString();
                        itemDetail.duration = jsonMed["duration"].ToString();
                        itemDetail.width = jsonMed["width"].ToString();
                        itemDetail.height = jsonMed["height"].ToString();

                        // More is always false for this provider.
                        itemDetail.bMore = false;

                        itemDetail.provider = jsonMed["provider"].ToString();

            	}else{
						UnityEngine.Debug.Log ("Something is wrong with jsonStr !");
						return null;
				  }
		return itemDetail;
	}

    /// <summary>
    /// Sets eight fields to null; duration, width, height, More and Provider keep their values.
    /// </summary>
    public void Clear()
    {
        videoID = null;
        favorated = null;
        videoName = null;
        tag = null;
        profile = null;
        playUrl = null;
        downloadUrl = null;
        downloadFlag = null;
    }
}
