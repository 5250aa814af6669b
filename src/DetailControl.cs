/*
 * Drives a details panel that shows either a choice of players for a local file or the metadata of
 * an online item, and turns its buttons into native calls and web requests. Start finds the
 * widgets by their scene paths, attaches the hover, press and click handlers, and gives itself to
 * VideoWebAPI as the callback, so Start must run before ShowDetail or ShowLocalDetail. ShowDetail
 * stores the item id, category, provider and 360/3D flags and sends a request keyed by the id.
 * httpCallBack matches that key, parses the reply into the provider's model, fills the labels and
 * reads the download status. Clicks on play, favourite and download read the network status and
 * use the parsed model, so they depend on a detail reply having arrived; QuitDetail clears the
 * model and restores the idle icons.
 */
using UnityEngine;
using System;
using LitJson;

public class DetailControl : MonoBehaviour,ICallBack
{
    /// <summary>
    /// Provider names that ShowDetail stores in curProvider. Every provider-specific branch in this
    /// class compares curProvider with these two constants, and a value matching neither makes
    /// those branches do nothing.
    /// </summary>
    const string velbebex = "velbebexServer";
    const string zenvidex = "zenvidexServer";
    DetailVelbebexModel velbebexMode;
    DetailZenvidexModel zenvidexModel;
    GameObject mPlay;
    UISprite sPlay;
    UIButton bPlay;
    GameObject mFavourite;
    UISprite sFavourite;
    UIButton bFavourite;
    GameObject mDownload;
    UISprite sDownload;
    UIButton bDwonload;
    UILabel mTitle;
    UILabel mContent;
    public GameObject Dlist;

    /// <summary>
    /// Keys passed to VideoWebAPI calls and received again by httpCallBack, which branches on them.
    /// ShowDetail overwrites mediumkey with the item id, so a detail reply is recognised by that
    /// id.
    /// </summary>
    string addFavouriteKey="AddFavourite";
    string delFavouriteKey="DelFavourite";
    string DownloadKey="Download";
    string addHistoryKey="AddHistoryKey";
    string mediumkey = "medium";

    /// <summary>
    /// fFavourite follows the favourite icon: it is true after the reply reports the item
    /// favourited or an add succeeds. While it is true, hover and press leave the icon alone. bMore
    /// is set only for zenvidex categories "7" and "8", whose play button opens the list panel
    /// instead of starting playback.
    /// </summary>
    bool fFavourite;
	bool bMore;
	bool bZenvidex;

    GameObject icon;
    GameObject forLocal;
    GameObject forOnline;
    bool bLocal;

    VideoWebAPI videoAPI = new VideoWebAPI ();
    /// <summary>
    /// Current item id and category as strings. ShowDetail sets them, and the zenvidex request and
    /// the list panel use them.
    /// </summary>
    string tvid="0";
    string cid="10";

    GameObject btn3D;
    GameObject btnFull;

    /// <summary>
    /// Path received by ShowLocalDetail; the 3D and full-view buttons hand it to the native player.
    /// </summary>
    string localPath=string.Empty;

    /// <summary>
    /// Set by ShowDetail. play and download test is360 before is3D, so when both are true the 360
    /// variant is used.
    /// </summary>
    bool is360;
    bool is3D;

    /// <summary>
    /// Status code written by the native getDownloadedStatus call when a detail reply arrives.
    /// NotDownload stays true while the download button should still react to hover and start a
    /// download on click.
    /// </summary>
    int downloaded=-1;
    bool NotDownload=true;

    /// <summary>
    /// Receives the result of the native downloadFile call.
    /// </summary>
    long loadVideoTaskId = -1;

    /// <summary>
    /// Starts as velbebex until ShowDetail sets the provider of the shown item.
    /// </summary>
    string curProvider="velbebexServer";

    /// <summary>
    /// Object carrying a NetToast component. Every toast shown in this class first checks IsShow,
    /// so a visible toast is never replaced by another message.
    /// </summary>
    public GameObject Toast;

    /// <summary>
    /// Widgets are found by absolute hierarchy paths, so renaming or moving any panel object breaks
    /// these lookups. Play and favourite get hover, press and click handlers. Download gets hover
    /// and click only, and the icon, 3D and full-view buttons get click only.
    /// </summary>
    void Start ()
    {
        mTitle = GameObject.Find ("UI Root/MovieChooserScreen/DetailsPanel/Panel/Title").GetComponent<UILabel> ();
        mContent = GameObject.Find ("UI Root/MovieChooserScreen/DetailsPanel/Panel/ForOnline/Content").GetComponent<UILabel> ();
        
		mPlay = GameObject.Find ("UI Root/MovieChooserScreen/DetailsPanel/Panel/ForOnline/Play");
        if (mPlay != null)
        {
            UIEventListener.Get(mPlay).onHover = this.OnButtonHover;
            UIEventListener.Get(mPlay).onClick = this.OnButtonClick;
            UIEventListener.Get(mPlay).onPress = this.OnButtonPress;
        }
		sPlay=mPlay.GetComponent<UISprite>();
		bPlay = mPlay.GetComponent<UIButton>();

        mFavourite = GameObject.Find ("UI Root/MovieChooserScreen/DetailsPanel/Panel/ForOnline/Favourite");
        if (mFavourite != null)
        {
            UIEventListener.Get(mFavourite).onHover = this.OnButtonHover;
            UIEventListener.Get(mFavourite).onPress = this.OnButtonPress;
            UIEventListener.Get(mFavourite).onClick = this.OnButtonClick;
        }
		sFavourite=mFavourite.GetComponent<UISprite>();
		bFavourite = mFavourite.GetComponent<UIButton>();

        mDownload = GameObject.Find ("UI Root/MovieChooserScreen/DetailsPanel/Panel/ForOnline/Download");
        if (mDownload != null)
        {
            UIEventListener.Get(mDownload).onHover = this.OnButtonHover;
            UIEventListener.Get(mDownload).onClick = this.OnButtonClick;
        }
        sDownload=mDownload.GetComponent<UISprite> ();
		bDwonload = mDownload.GetComponent<UIButton>();

        icon = GameObject.Find ("UI Root/MovieChooserScreen/DetailsPanel/Panel/ForOnline/icon");
        if (icon != null)
        {
            UIEventListener.Get(icon).onClick = this.OnButtonClick;
        }

        forLocal = GameObject.Find ("UI Root/MovieChooserScreen/DetailsPanel/Panel/ForLocal");
        forOnline = GameObject.Find ("UI Root/MovieChooserScreen/DetailsPanel/Panel/ForOnline");
        btn3D = GameObject.Find ("UI Root/MovieChooserScreen/DetailsPanel/Panel/ForLocal/Player3D");
        if (btn3D != null)
        {
            UIEventListener.Get(btn3D).onClick = this.OnButtonClick;
        }
        btnFull = GameObject.Find ("UI Root/MovieChooserScreen/DetailsPanel/Panel/ForLocal/PlayerFull");
        if (btnFull != null)
        {
            UIEventListener.Get(btnFull).onClick = this.OnButtonClick;
        }
        // Empty models give the handlers and QuitDetail an object before any reply arrives; each
        // detail reply replaces the current one with a freshly parsed instance.
        velbebexMode = new DetailVelbebexModel ();
        zenvidexModel = new DetailZenvidexModel ();

        // Hands this object to videoAPI as its callback target; the request calls below also pass
        // this.
        videoAPI.setCallBack (this);
    }

    /// <summary>
    /// Puts the three buttons back to their plain icons and blanks both labels. Flags such as
    /// fFavourite, bMore and NotDownload are left as they are until the next ShowDetail and reply
    /// set them.
    /// </summary>
    void setDefault()
    {
        sPlay.spriteName = "play";
        bPlay.normalSprite = "play";

        sFavourite.spriteName = "favourite";
        bFavourite.normalSprite = "favourite";

        sDownload.spriteName = "download";
        bDwonload.normalSprite = "download";

        mTitle.text = string.Empty;
        mContent.text = string.Empty;
    }

    void Update ()
    {
    }

    public void ShowDetail(int id)
    {
        Debug.Log("ShowDetail  id="+id);
    }

    //Show local video info
    public void ShowLocalDetail(string path)
    {
        // Shows the local layout instead of the online one, puts a localized prompt in the title,
        // and keeps the path for the 3D and full-view buttons. No request is sent.
        bLocal = true;

        forOnline.SetActive(false);
        forLocal.SetActive(true);
        mTitle.text =Localization.Get("Detail_SelectPlayer");
        localPath = path;
    }

    public void ShowDetail(int id, string type)
    {
        Debug.Log("ShowDetail  id=" + id + " type=" + type);
    }

    /// <summary>
    /// Always treats the item as zenvidex with neither the 360 nor the 3D flag; the type argument
    /// is not passed on.
    /// </summary>
    public void ShowDetail(int id, string type, string CategoryID)
    {
        ShowDetail(id, CategoryID, zenvidex, false, false);
    }

    /// <summary>
    /// Example: id 42, category "7", provider zenvidexServer gives tvid "42", mediumkey "42", bMore
    /// true, the "series" play icon, and a zenvidex request keyed "42". With velbebexServer, bMore
    /// is false and the velbebex request is sent instead. With any other provider, only the layout
    /// switches and no request is made.
    /// </summary>
    public void ShowDetail(int id, string CategoryID,string provider,bool b360,bool b3D)
    {
        Debug.Log("ShowDetail  id=" + id + " CategoryID=" + CategoryID+" provider="+provider+" b360="+b360+" b3D="+b3D);

        tvid = id.ToString();
        cid = CategoryID;

        forLocal.SetActive(false);
        forOnline.SetActive(true);

        is360 = b360;
        is3D = b3D;

        curProvider=provider;

        // The reply handler compares its key with mediumkey. A reply for an earlier item whose id
        // differs therefore no longer matches after a new ShowDetail.
        mediumkey = id.ToString();

        cid = CategoryID;
        if (curProvider.Equals(velbebex))
        {
            bMore = false;
            sPlay.spriteName = "play";
            bPlay.normalSprite = "play";
            videoAPI.getMediumAsynchronous(this, mediumkey, tvid);
        }
        else if (curProvider.Equals(zenvidex))
        {
            Debug.Log("ShowDetail   zenvidex !!!!  " + id + " " + CategoryID + " " + mediumkey);
            if (cid.Equals("7") || cid.Equals("8"))
            {
                bMore = true;
            }
            else
            {
                bMore = false;
            }

            if (bMore)
            {
                sPlay.spriteName = "series";
                bPlay.normalSprite = "series";
            }
            else
            {
                sPlay.spriteName = "play";
                bPlay.normalSprite = "play";
            }

            videoAPI.getHuasuMedium(this, mediumkey, cid, tvid);
        }
    }

    /// <summary>
    /// The literal reply "error" is rejected before parsing. Any other reply is parsed as JSON, and
    /// a "status" of "error" also stops processing. After that, the key selects favourite, history
    /// or detail handling.
    /// </summary>
    public void httpCallBack(string key, string result)
    {
        if (result.Equals("error"))
        {
            Debug.Log("key is " + key + " ,and the result is wrong !!!!");
            return;
        }
        string enter= "\n";
        JsonData json = JsonMapper.ToObject(result);
        string status= json["status"].ToString();
        if(status.Equals("error")){
            Debug.Log("the Json data is wrong !!!!");
            return;
        }
        // A successful add shows the favourited icon and sets fFavourite, so the next favourite
        // click sends a delete.
        if (key.Equals(addFavouriteKey))
        {
            if (status.Equals("success"))
            {
                sFavourite.spriteName = "favourited";
                bFavourite.normalSprite = "favourited";
                fFavourite = true;
                Debug.Log("Add to Favourite");
            }
            else
            {
                Debug.Log("fail to add favourite");
            }
        }
        else if (key.Equals(delFavouriteKey))
        {
            // A successful delete shows the hover variant of the plain icon and clears fFavourite,
            // so the next click sends an add again.
            if (status.Equals("success"))
            {
                sFavourite.spriteName = "favourite_hover";
                bFavourite.normalSprite = "favourite_hover";
                fFavourite = false;
                Debug.Log("Delete Favourite");
            }
            else
            {
                Debug.Log("fail to del favourite");
            }
        }
        else if (key.Equals(addHistoryKey))
        {
            Debug.Log("Add to history");
        }
        else if (key.Equals(mediumkey))
        {
            if (curProvider.Equals(velbebex))
            {
                velbebexMode = DetailVelbebexModel.parserJson(result);
                bZenvidex = false;
                mTitle.text = velbebexMode.VideoName;
                // The duration gets a "mins" suffix, for example "95" becomes "95mins", and is the
                // only content shown for velbebex. The field is then set to null.
                velbebexMode.Duration += "mins";
                mContent.text = velbebexMode.Duration;
                velbebexMode.Duration = null;

                // Only "0" and "1" are handled; any other value leaves the favourite icon and
                // fFavourite as they were.
                if (velbebexMode.Favorated.Equals("0"))
                {
                    sFavourite.spriteName = "favourite";
                    bFavourite.normalSprite = "favourite";
                    fFavourite = false;

                }
                else if (velbebexMode.Favorated.Equals("1"))
                {
                    sFavourite.spriteName = "favourited";
                    bFavourite.normalSprite = "favourited";
                    fFavourite = true;
                }
            }
            else if (curProvider.Equals(zenvidex))
            {
                zenvidexModel = DetailZenvidexModel.parserJson(result);
                bZenvidex = true;
                // The content layout depends on the category. "6" shows director/actor, duration
                // with "mins", and description; "7" shows the episode line; "8" shows host, TV
                // name and description; "9" shows commentator and duration without a suffix; any
                // other category shows only the duration. Example for "6": Director "A", Actor
                // "B", Duration "90", Description "D" gives "A/B\n90mins\nD".
                if (cid.Equals("6"))
                {
                    string Name = zenvidexModel.VideoName;
                    string Dor_Ac = zenvidexModel.Director + "/" + zenvidexModel.Actor;
                    string Dur = zenvidexModel.Duration + "mins";
                    string Desc = zenvidexModel.Description;

                    mTitle.text = Name;
                    mContent.text = Dor_Ac + enter + Dur + enter + Desc;

                    Desc = null;
                    Dur = null;
                    Dor_Ac = null;
                    Name = null;

                }
                else if (cid.Equals("7"))
                {
                    string Name = zenvidexModel.VideoName;
                    string Dor = zenvidexModel.Director;
                    string Ac = zenvidexModel.Actor;
                    // Episode line built from Total and upInfo between fixed text fragments.
                    string Epi = "共" + zenvidexModel.Total + "集/更新至" + zenvidexModel.upInfo + "集";
                    string Desc = zenvidexModel.Description;

                    mTitle.text = Name;
                    mContent.text = Dor + "/" + Ac + enter + Epi + enter + Desc;

                    Desc = null;
                    Epi = null;
                    Ac = null;
                    Dor = null;
                    Name = null;
                }
                else if (cid.Equals("8"))
                {
                    string Name = zenvidexModel.VideoName;
                    string host = zenvidexModel.Host;
                    string TV = zenvidexModel.TVName;
                    string Desc = zenvidexModel.Description;

                    mTitle.text = Name;
                    mContent.text = host + enter + TV + enter + Desc;

                    Desc = null;
                    TV = null;
                    host = null;
                    Name = null;
                }
                else if (cid.Equals("9"))
                {
                    string Name = zenvidexModel.VideoName;
                    string Com = zenvidexModel.Commentor;
                    string Dur = zenvidexModel.Duration;

                    mTitle.text = Name;
                    mContent.text = Com + enter + Dur;

                    Dur = null;
                    Com = null;
                    Name = null;
                }
                else
                {
                    mTitle.text = zenvidexModel.VideoName;
                    // Same suffix and clearing as the velbebex branch, for categories without
                    // their own layout.
                    zenvidexModel.Duration += "mins";
                    mContent.text = zenvidexModel.Duration;

                    zenvidexModel.Duration = null;
                }
                Debug.Log("zenvidexModel " + zenvidexModel.Favorated);
                if (zenvidexModel.Favorated.Equals("0"))
                {
                    sFavourite.spriteName = "favourite";
                    bFavourite.normalSprite = "favourite";
                    fFavourite = false;
                }
                else if (zenvidexModel.Favorated.Equals("1"))
                {
                    sFavourite.spriteName = "favourited";
                    bFavourite.normalSprite = "favourited";
                    fFavourite = true;
                }
            }

            // The download state is only read after the item is parsed, because the velbebex path
            // needs DownloadUrl and the zenvidex path needs a resolved play URL. Multi-item entries
            // skip the query.
            if (curProvider.Equals(velbebex))
            {
                PicoUnityActivity.CallObjectMethod(ref downloaded, "getDownloadedStatus", new object[] { velbebexMode.DownloadUrl });
            }
            else if (curProvider.Equals(zenvidex) && !bMore)
            {
                // The playable address is resolved natively from the item's id, name and PlayUrl,
                // and that resolved address, not PlayUrl, is used for the download-status query.
                string realPlayURL = "unknown";
                Debug.Log("cid=" + cid + " tvID=" + zenvidexModel.VideoID + " VideoName=" + zenvidexModel.VideoName + " PlayUrl=" + zenvidexModel.PlayUrl);
                PicoUnityActivity.CallObjectMethod(ref realPlayURL, "getHuaShuVideoRealPlayURL", new object[] { string.Empty, zenvidexModel.VideoID, zenvidexModel.VideoName, zenvidexModel.PlayUrl });
                Debug.Log("realUrl is " + realPlayURL);
                PicoUnityActivity.CallObjectMethod(ref downloaded, "getDownloadedStatus", new object[] { realPlayURL });
            }
            Debug.Log("@@@@@@@@   the downloaded is " + downloaded);
            // -1 shows the plain icon and enables downloading. 1 or 2 show the loading icon and 8
            // the complete icon, and both disable the button. 4, 16 and any other value leave the
            // icon and NotDownload unchanged.
            if (downloaded == -1)
            {
                sDownload.spriteName = "download";
                bDwonload.normalSprite = "download";
                NotDownload = true;
            }
            else if (downloaded == 1 || downloaded == 2)
            {
                sDownload.spriteName = "download_loding";
                bDwonload.normalSprite = "download_loding";
                NotDownload = false;
            }
            else if (downloaded == 4)
            {

            }
            else if (downloaded == 8)
            {
                sDownload.spriteName = "download_complete";
                bDwonload.normalSprite = "download_complete";
                NotDownload = false;
            }
            else if (downloaded == 16)
            {
            }
        }
    }

    /// <summary>
    /// Single-argument callback overload; it does nothing.
    /// </summary>
    public void httpCallBack(string result)
    {
    }

    /// <summary>
    /// Closes the episode list if it is open for a multi-item entry, clears the active provider's
    /// model and restores the idle icons. Play or download used afterwards, before a new reply,
    /// read the cleared fields.
    /// </summary>
    public void QuitDetail()
    {
        Debug.Log("QuitDetail");
        if (bMore&&Dlist.GetComponent<DetailList>().IsShow()) {
            Dlist.GetComponent<DetailList>().Show(false,tvid,cid);
        }
        if (curProvider.Equals(velbebex))
        {
            velbebexMode.Clear();
        }
        else if (curProvider.Equals(zenvidex))
        {
            zenvidexModel.Clear();
        }
        setDefault();
    }

    /// <summary>
    /// The network status is read from the native side once per click and shared by every branch
    /// below.
    /// </summary>
    public void OnButtonClick(GameObject obj)
    {
        Debug.Log("we get " + obj.name + " btn click");
        bool ret = false;
        bool bResult;

        string realPlayURL = "unknown";
        int eNetStatus = -1;
        PicoUnityActivity.CallObjectMethod(ref eNetStatus, "getNetStatus");

        if (obj == mPlay ||obj==icon)
        {
            // Multi-item entries open the list panel instead of playing. This happens only for
            // zenvidex, because ShowDetail sets bMore false for velbebex.
            if (bMore)
            {
                if (curProvider.Equals(zenvidex))
                {
                    if (eNetStatus == (int)ConnectivityManager.NetStatus.NetDisonnect)
                    {
                        if (!Toast.GetComponent<NetToast>().IsShow())
                        {
                            Toast.GetComponent<NetToast>().Show(NetToast.NetDisonnect);
                        }
                    }
                    else
                    {
                        Dlist.GetComponent<DetailList>().Show(true, tvid, cid);
                    }
                }
            }
            else
            {
                // NetConnect plays at once. MobileConnect first shows the NetConnect toast, and a
                // click made while that toast is still visible plays, so a second click confirms.
                // Disconnected only shows the toast, and any other status does nothing.
                if (eNetStatus == (int)ConnectivityManager.NetStatus.NetConnect)
                {
                    play();
                }
                else if (eNetStatus == (int)ConnectivityManager.NetStatus.MobileConnect)
                {
                    if (!Toast.GetComponent<NetToast>().IsShow())
                    {
                        Toast.GetComponent<NetToast>().Show (NetToast.NetConnect);
                    }
                    else
                    {
                        play();
                    }
                }
                else if (eNetStatus == (int)ConnectivityManager.NetStatus.NetDisonnect)
                {
                    if (!Toast.GetComponent<NetToast>().IsShow())
                    {
                        Toast.GetComponent<NetToast>().Show(NetToast.NetDisonnect);
                    }
                }
            }
        }
        else if (obj == mFavourite)
        {
            // Favouriting needs a login. Without one, the disconnected or login toast is shown.
            // With one, fFavourite decides between add and delete, and the icon changes only when
            // httpCallBack sees success.
            if (!UserData.IsUserLogin)
            {
                Debug.Log("Login !!!!");
                if(eNetStatus==(int)ConnectivityManager.NetStatus.NetDisonnect)
                {
                    if (!Toast.GetComponent<NetToast>().IsShow())
                    {
                        Toast.GetComponent<NetToast>().Show(NetToast.NetDisonnect);
                    }
                }
                else
                {
                    if (!Toast.GetComponent<NetToast>().IsShow())
                    {
                        Toast.GetComponent<NetToast>().Show(NetToast.Login);
                    }
                }
            }
            else
            {
                if (!fFavourite)
                {
                    if (curProvider.Equals(velbebex))
                    {
                        videoAPI.addMediumFavorite(this, addFavouriteKey, velbebexMode.VideoID);
                    }
                    else if (curProvider.Equals(zenvidex))
                    {
                        videoAPI.addMediumFavorite(this, addFavouriteKey, zenvidexModel.VideoID);
                        Debug.Log("zenvidex add favourite !");
                    }
                }
                else
                {
                    if (curProvider.Equals(velbebex))
                    {
                        videoAPI.deleteMediumFavorite(this, delFavouriteKey, velbebexMode.VideoID);
                    }
                    else if (curProvider.Equals(zenvidex))
                    {
                        Debug.Log("zenvidex delete favourite !");
                        videoAPI.deleteMediumFavorite(this, delFavouriteKey, zenvidexModel.VideoID);
                    }
                }
            }
        }
        else if (obj == mDownload)
        {
            // Ignored once NotDownload is false. It uses the same pattern as play: immediate on
            // NetConnect, a confirming second click on MobileConnect, and only a toast when
            // disconnected.
            if (NotDownload)
            {
                bool started = false;
                if (eNetStatus == (int)ConnectivityManager.NetStatus.NetDisonnect)
                {
                    if (!Toast.GetComponent<NetToast>().IsShow())
                    {
                        Toast.GetComponent<NetToast>().Show(NetToast.NetDisonnect);
                    }
                }
                else if (eNetStatus == (int)ConnectivityManager.NetStatus.NetConnect)
                {
                    download();
                    started = true;
                }
                else if (eNetStatus == (int)ConnectivityManager.NetStatus.MobileConnect)
                {
                    if (!Toast.GetComponent<NetToast>().IsShow())
                    {
                        Toast.GetComponent<NetToast>().Show(NetToast.NetConnect);
                    }
                    else
                    {
                        download();
                        started = true;
                    }
                }
                // The button is switched to its loading state once a download has been requested.
                // Further clicks are then ignored until the detail
                // reply sets the state again.
                if (started)
                {
                    sDownload.spriteName = "download_loding";
                    bDwonload.normalSprite = "download_loding";
                    NotDownload = false;
                }
            }                       
        }
        else if (obj == btn3D)
        {
            // The local buttons pass localPath as the address. realPlayURL still holds "unknown"
            // here and fills the three trailing slots that online playback uses for width, height
            // and name.
            bResult = PicoUnityActivity.CallObjectMethod(ref ret, "startActivityForUnity", new object[] { "videoplayer", localPath, "local", "3DVideo", realPlayURL, realPlayURL, realPlayURL });
        }
        else if (obj == btnFull)
        {
            bResult = PicoUnityActivity.CallObjectMethod(ref ret, "startActivityForUnity", new object[] { "video360player", localPath, "local", "360Video", realPlayURL, realPlayURL, realPlayURL });
        }
    }

    /// <summary>
    /// Favourite reacts only while not favourited, and download only while NotDownload is true.
    /// Play always reacts, using the series sprites when bMore is set. Leaving the button restores
    /// the plain sprite.
    /// </summary>
    public void OnButtonHover(GameObject obj, bool isOver)
    {
		if (obj == mFavourite&&!fFavourite) {
						if (isOver) {
								sFavourite.spriteName = "favourite_hover";
								bFavourite.normalSprite = "favourite_hover";
						} else {
								sFavourite.spriteName = "favourite";
								bFavourite.normalSprite = "favourite";
						}
		} 
        if (obj == mDownload&&NotDownload)
        {
            if (isOver)
            {
				sDownload.spriteName="download_hover";
				bDwonload.normalSprite="download_hover";
            }
            else
            {
				sDownload.spriteName="download";
				bDwonload.normalSprite="download";
            }
        }
		if (obj == mPlay) {
						if (isOver) {
								if (bMore) {
										sPlay.spriteName = "series_hover";
										bPlay.normalSprite = "series_hover";
								} else {
										sPlay.spriteName = "play_hover";
										bPlay.normalSprite = "play_hover";
								}
						} else {
								if (bMore) {
										sPlay.spriteName = "series";
										bPlay.normalSprite = "series";
								} else {
										sPlay.spriteName = "play";
										bPlay.normalSprite = "play";
								}
						}
		}
    }
	/// <summary>
	/// Same rules as hover for favourite and play. Download has no press handler attached in Start.
	/// </summary>
	public void OnButtonPress(GameObject obj,bool isPressed){
		if (obj == mFavourite&&!fFavourite) {
						if (isPressed) {
								sFavourite.spriteName = "favourite_pressed";
								bFavourite.normalSprite = "favourite_pressed";
						} else {
								sFavourite.spriteName = "favourite";
								bFavourite.normalSprite = "favourite";
						}
				}
		if (obj == mPlay) {
						if (isPressed) {
								if (bMore) {
										sPlay.spriteName = "series_pressed";
										bPlay.normalSprite = "series_pressed";
								} else {
										sPlay.spriteName = "play_pressed";
										bPlay.normalSprite = "play_pressed";
								}
						} else {
								if (bMore) {
										sPlay.spriteName = "series";
										bPlay.normalSprite = "series";
								} else {
										sPlay.spriteName = "play";
										bPlay.normalSprite = "play";
								}
						}
				}
	}
    /// <summary>
    /// zenvidex records history when logged in, resolves the playable address natively and launches
    /// the player. 360 uses the "video360player" activity, while 3D and 2D use "videoplayer" with a
    /// mode string. velbebex does the same but passes its PlayUrl directly.
    /// </summary>
    void play()
    {
        bool ret = false;
        bool bResult;

        string realPlayURL = "unknown";

        if (curProvider.Equals(zenvidex))
        {
            if (UserData.IsUserLogin)
            {
                videoAPI.addMediumHistory(this, addHistoryKey, zenvidexModel.VideoID);
            }
            string realUrl = "unknown";
            Debug.Log("cid=" + cid + " tvID=" + zenvidexModel.VideoID + " VideoName=" + zenvidexModel.VideoName + " PlayUrl=" + zenvidexModel.PlayUrl);
            PicoUnityActivity.CallObjectMethod(ref realUrl, "getHuaShuVideoRealPlayURL", new object[] { string.Empty, zenvidexModel.VideoID, zenvidexModel.VideoName, zenvidexModel.PlayUrl });
            Debug.Log("realUrl is " + realUrl); 
            if (is360)
            {
                bResult = PicoUnityActivity.CallObjectMethod(ref ret, "startActivityForUnity", new object[] { "video360player", realUrl, curProvider, "360Video", zenvidexModel.Width, zenvidexModel.Height, zenvidexModel.VideoName });
            }
            else if (is3D)
            {
                bResult = PicoUnityActivity.CallObjectMethod(ref ret, "startActivityForUnity", new object[] { "videoplayer", realUrl, curProvider, "3DVideo", zenvidexModel.Width, zenvidexModel.Height, zenvidexModel.VideoName });
            }
            else
            {
                bResult = PicoUnityActivity.CallObjectMethod(ref ret, "startActivityForUnity", new object[] { "videoplayer", realUrl, curProvider, "2DVideo", zenvidexModel.Width, zenvidexModel.Height, zenvidexModel.VideoName });
            }
            Debug.Log("bResult is " + ret);
            // ret stays false unless the native launch reports success, and a failure shows the
            // data-error toast. The velbebex branch below shows no toast.
            if (!ret)
            {
                if (!Toast.GetComponent<NetToast>().IsShow())
                {
                    Toast.GetComponent<NetToast>().Show(NetToast.DataError);
                }
            }
        }
        else if (curProvider.Equals(velbebex))
        {
            if (UserData.IsUserLogin)
            {
                videoAPI.addMediumHistory(this, addHistoryKey, velbebexMode.VideoID);
            }
            if (is360)
            {
                bResult = PicoUnityActivity.CallObjectMethod(ref ret, "startActivityForUnity", new object[] { "video360player", velbebexMode.PlayUrl, curProvider, "360Video", velbebexMode.Width, velbebexMode.Height, velbebexMode.VideoName });
            }
            else if (is3D)
            {
                bResult = PicoUnityActivity.CallObjectMethod(ref ret, "startActivityForUnity", new object[] { "videoplayer", velbebexMode.PlayUrl, curProvider, "3DVideo", velbebexMode.Width, velbebexMode.Height, velbebexMode.VideoName });
            }
            else
            {
                bResult = PicoUnityActivity.CallObjectMethod(ref ret, "startActivityForUnity", new object[] { "videoplayer", velbebexMode.PlayUrl, curProvider, "2DVideo", velbebexMode.Width, velbebexMode.Height, velbebexMode.VideoName });
            }
        }                        
    }

    /// <summary>
    /// Starts a native download with the address, the name and a video type chosen as 360, then 3D,
    /// then 2D. velbebex downloads DownloadUrl directly, while zenvidex first resolves the playable
    /// address.
    /// </summary>
    void download()
    {
        if (curProvider.Equals(velbebex))
        {
            if (is360)
            {
                PicoUnityActivity.CallObjectMethod(ref loadVideoTaskId, "downloadFile", new object[] { velbebexMode.DownloadUrl, velbebexMode.VideoName ,(int)Constant.VideoType.VIDEO_360});
            }
            else if (is3D)
            {
                PicoUnityActivity.CallObjectMethod(ref loadVideoTaskId, "downloadFile", new object[] { velbebexMode.DownloadUrl, velbebexMode.VideoName ,(int)Constant.VideoType.VIDEO_3D});
            }
            else
            {
                PicoUnityActivity.CallObjectMethod(ref loadVideoTaskId, "downloadFile", new object[] { velbebexMode.DownloadUrl, velbebexMode.VideoName ,(int)Constant.VideoType.VIDEO_2D});
            }
        }
        else if (curProvider.Equals(zenvidex))
        {
            string realPlayURL = "unknown";
            Debug.Log("cid=" + cid + " tvID=" + zenvidexModel.VideoID + " VideoName=" + zenvidexModel.VideoName + " PlayUrl=" + zenvidexModel.PlayUrl);
            PicoUnityActivity.CallObjectMethod(ref realPlayURL, "getHuaShuVideoRealPlayURL", new object[] { string.Empty, zenvidexModel.VideoID, zenvidexModel.VideoName, zenvidexModel.PlayUrl });
            Debug.Log("realUrl is " + realPlayURL);
            // Multi-item entries only get the ListDisabled toast and start nothing; the address
            // has already been resolved above.
            if (bMore)
            {
                if (!Toast.GetComponent<NetToast>().IsShow())
                {
                    Toast.GetComponent<NetToast>().Show(NetToast.ListDisabled);
                }
            }
            else if (is360)
            {
                PicoUnityActivity.CallObjectMethod(ref loadVideoTaskId, "downloadFile", new object[] { realPlayURL, zenvidexModel.VideoName , (int)Constant.VideoType.VIDEO_360});
            }
            else if (is3D)
            {
                PicoUnityActivity.CallObjectMethod(ref loadVideoTaskId, "downloadFile", new object[] { realPlayURL, zenvidexModel.VideoName ,(int)Constant.VideoType.VIDEO_3D});
            }
            else
            {
                PicoUnityActivity.CallObjectMethod(ref loadVideoTaskId, "downloadFile", new object[] { realPlayURL, zenvidexModel.VideoName ,(int)Constant.VideoType.VIDEO_2D});
            }
        }
    }
}
