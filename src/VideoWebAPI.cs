/*
 * Turns each video-service call into an HTTP POST of form fields. Each method that sends a request
 * builds the URL from NetConstant.baseURL plus an endpoint name held in a field, and always adds
 * apikey. It then adds the fields for that call and, depending on the call, a token or user id
 * from UserData. The fields go to a new HTTP handle together with a key chosen by the caller and
 * the ICallBack stored by setCallBack, so results come back through that callback, not a return
 * value. The callback is read as each request is built, so reassigning it later leaves earlier
 * handles with the one they received.
 */
using UnityEngine;
using System.Collections.Generic;

public class VideoWebAPI
{
    /// <summary>
    /// Shared by every request built after setCallBack, and null until then.
    /// </summary>
    private ICallBack callback;

    //GetCategories
    //params: apikey,parentid
    private string funGetCategories = "getCategories";

    //GetCategoryMedia
    //params: apikey,categoryid,token
    private string funGetCategoryMedia = "getCategoryMedia";

    //GetMedium
    //params: apikey,mediumid,token
    private string funGetMedium = "getMedium";

    //GetMedia
    //params: apikey
    private string funGetMedia = "getMedia";

    //GetFeaturedMedia
    //params: apikey,limit,page
    private string funGetFeaturedMedia = "getFeaturedMedia";


    #region Huasu API

    /// <summary>
    /// Both Huasu endpoints carry a zenvidex/ prefix, so they resolve to a sub-path under baseURL.
    /// The items endpoint below has no prefix.
    /// </summary>
    private string funGetHuasuMedia = "zenvidex/getCategoryMedia";
    private string funGetHuasuMedium = "zenvidex/getMedium";
    private string funGetHuasuMediumItems = "getMediaItems";

    #endregion

    #region F features
    //添加收藏
    private string funAddMediumFavorite = "addMediumFavorite";

    //添加历史
    private string funAddMediumHistory = "addMediumHistory";

    //删除历史
    private string funDeleteMediumHistory = "deleteMediumHistory";

    //删除收藏
    private string funDeleteMediumFavorite = "deleteMediumFavorite";

    //根据历史
    private string funGetUserHistoryMedia = "getUserHistoryMedia";

    //根据我的收藏
    private string funGetUserFavoriteMedia = "getUserFavoriteMedia";


    #endregion

    /// <summary>
    /// Endpoint for getCategoryID, which sends the current language as culture.
    /// </summary>
    private string funGetCategoryID12 = "getCategories12";

    public VideoWebAPI()
    {

    }

    /// <summary>
    /// Public, static and not readonly, so other code can read or replace the home page endpoint.
    /// getHomePage reads it at call time.
    /// </summary>
    public static string funGetHomePage = "getViewHomePageVr";

    /// <summary>
    /// Call this before any request method; each handle takes the callback held at the moment it is
    /// built.
    /// </summary>
    public void setCallBack(ICallBack httpCallBack)
    {
        callback = httpCallBack;
    }

    /// <summary>
    /// Get Media categories under index or category.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="parentid">Parentid.</param>
    public void getCategoriesAsynchronous(MonoBehaviour monoBehaviour, string key, string parentid)
    {

        // Plain concatenation: no separator is inserted between baseURL and the endpoint name.
        HTTP handle = new HTTP(NetConstant.baseURL + funGetCategories, monoBehaviour);
        // Form fields for the POST. Dictionary.Add throws on a repeated name, so each field is
        // added once.
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        // parentid is added without a null check.
        directory.Add("parentid", parentid);

        // The key travels with the handle, which lets the shared callback tell which request a
        // response belongs to.
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        // The monoBehaviour passed in goes to the HTTP handle with the URL. Nothing is returned
        // here; the result arrives through the callback.
        handle.doPost(directory);
    }

    /// <summary>
    /// Get category medias by category's id.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="categoryid">Categoryid.</param>
    public void getCategoryMediaAsynchronous(MonoBehaviour monoBehaviour, string key, string categoryid, string limit, string page)
    {
        // Posts categoryid, limit and page, plus a token when the rule below allows it.
        HTTP handle = new HTTP(NetConstant.baseURL + funGetCategoryMedia, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        // The log reports only whether a token exists, not its value.
        Debug.Log("getCategoryMediaAsynchronous------> categoryid: " + categoryid + " hasToken= "+(UserData.Token != null));
        directory.Add("categoryid", categoryid);
        // The token is sent only when it is present and the user is logged in, the same rule the
        // favorite add and delete calls use. The getMedium and history calls check the token
        // alone.
        if ((UserData.Token != null )&& (UserData.IsUserLogin))
        {
            directory.Add("token", UserData.Token);
        }
        // limit and page pass through as strings; no paging arithmetic happens here.
        directory.Add("limit", limit);
        directory.Add("page", page);
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }

    /// <summary>
    /// Get medium by medium's id.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="mediumid">Mediumid.</param>
    public void getMediumAsynchronous(MonoBehaviour monoBehaviour, string key, string mediumid)
    {
        // All three getMedium overloads post to the same endpoint and differ only in the optional
        // item-list fields.
        HTTP handle = new HTTP(NetConstant.baseURL + funGetMedium, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        directory.Add("mediumid", mediumid);
        // Only a non-null token is required here; IsUserLogin is not checked.
        if (UserData.Token != null)
        {
            directory.Add("token", UserData.Token);
        }
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }

    /// <summary>
    /// Get medium by medium's id.
    /// “Itemlistshow”, "Itemlistlimit", to get the list of Episodes.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="mediumid">Mediumid.</param>
    public void getMediumAsynchronous(MonoBehaviour monoBehaviour, string key, string mediumid, string itemlistshow)
    {
        // Same as the three-argument overload, plus itemlistshow, which is always sent.
        HTTP handle = new HTTP(NetConstant.baseURL + funGetMedium, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        directory.Add("mediumid", mediumid);
        directory.Add("itemlistshow", itemlistshow);
        if (UserData.Token != null)
        {
            directory.Add("token", UserData.Token);
        }
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }

    /// <summary>
    /// Adds itemlistlimit on top of the itemlistshow overload and keeps the same token rule.
    /// </summary>
    public void getMediumAsynchronous(MonoBehaviour monoBehaviour, string key, string mediumid, string itemlistshow, string itemlistlimit)
    {
        HTTP handle = new HTTP(NetConstant.baseURL + funGetMedium, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        directory.Add("mediumid", mediumid);
        directory.Add("itemlistshow", itemlistshow);
        directory.Add("itemlistlimit", itemlistlimit);
        if (UserData.Token != null)
        {
            directory.Add("token", UserData.Token);
        }
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }

    /// <summary>
    /// Get medias.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="filterbycategory">Filterbycategory.</param>
    /// <param name="filterbyfilter">Filterbyfilter.</param>
    public void getMediaAsynchronous(MonoBehaviour monoBehaviour, string key, string filterbycategory, string filterbyfilter, string limit, string page)
    {
        // Sends no token; both filter strings, limit and page are always added.
        HTTP handle = new HTTP(NetConstant.baseURL + funGetMedia, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        directory.Add("filterbycategory", filterbycategory);
        directory.Add("filterbyfilter", filterbyfilter);
        directory.Add("limit", limit);
        directory.Add("page", page);
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }


    /// <summary>
    /// Get index or category medias.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="categoryid">Categoryid.</param>
    /// <param name="filter">Filter.</param>
    public void getHuasuMedia(MonoBehaviour monoBehaviour, string key, string categoryid, string filter, string limit, string page)
    {
        // Uses the "zenvidex/getCategoryMedia" path with a filter parameter instead of a token.
        HTTP handle = new HTTP(NetConstant.baseURL + funGetHuasuMedia, monoBehaviour);
        // No token or user id goes with this request.
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        directory.Add("categoryid", categoryid);
        directory.Add("filter", filter);
        directory.Add("limit", limit);
        directory.Add("page", page);
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }

    /// <summary>
    /// Identifies the user by UserID rather than by token, and only when UserID is non-null.
    /// </summary>
    public void getHuasuMedium(MonoBehaviour monoBehaviour, string key, string categoryid, string mediumid)
    {
        HTTP handle = new HTTP(NetConstant.baseURL + funGetHuasuMedium, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        directory.Add("categoryid", categoryid);
        directory.Add("mediumid", mediumid);
        if (UserData.UserID != null)
        {
            directory.Add("userid",UserData.UserID);
        }
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }
    
    /// <summary>
    /// Get media items.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="categoryid">Categoryid.</param>
    /// <param name="mediumid">Mediumid.</param>
    /// <param name="limit">Limit.</param>
    /// <param name="page">Page.</param>
    public void getHuasuMediumItems(MonoBehaviour monoBehaviour, string key, string categoryid, string mediumid, string limit, string page)
    {
        // This overload includes categoryid and sends no user identity. The endpoint has no
        // zenvidex/ prefix.
        HTTP handle = new HTTP(NetConstant.baseURL + funGetHuasuMediumItems, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        directory.Add("categoryid", categoryid);
        directory.Add("mediumid", mediumid);
        directory.Add("limit", limit);
        directory.Add("page", page);
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }

    /// <summary>
    /// Omits the categoryid field entirely rather than sending an empty value.
    /// </summary>
    public void getHuasuMediumItems(MonoBehaviour monoBehaviour, string key, string mediumid, string limit, string page)
    {
        HTTP handle = new HTTP(NetConstant.baseURL + funGetHuasuMediumItems, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        directory.Add("mediumid", mediumid);
        directory.Add("limit", limit);
        directory.Add("page", page);
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }

    /// <summary>
    /// Get Featured Media List
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="limit">Limit.</param>
    /// <param name="page">Page.</param>
    public void getFeaturedList(MonoBehaviour monoBehaviour, string key, string limit, string page)
    {
        // Passes null as categoryid, which the overload below treats as no category field at all.
        getFeaturedList(monoBehaviour, key, null, limit, page);
    }

    public void getFeaturedList(MonoBehaviour monoBehaviour, string key, string categoryid, string limit, string page)
    {
        HTTP handle = new HTTP(NetConstant.baseURL + funGetFeaturedMedia, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        // Null leaves the field out; an empty string would still be sent.
        if (categoryid != null)
        {
            directory.Add("categoryid", categoryid);
        }
        directory.Add("limit", limit);
        directory.Add("page", page);
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }

    /// <summary>
    /// add medium favorite.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="mediumid">Mediumid.</param>
    public void addMediumFavorite(MonoBehaviour monoBehaviour, string key, string mediumid)
    {
        HTTP handle = new HTTP(NetConstant.baseURL + funAddMediumFavorite, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        Debug.Log("addMediumFavorite-> hasToken= "+(UserData.Token != null)+" login= "+UserData.IsUserLogin);
        // The token is sent only when it is present and the user is logged in. Otherwise the
        // request still goes out, without a token.
        if ((UserData.Token != null )&&(UserData.IsUserLogin))
        {
            directory.Add("token", UserData.Token);
        }
        directory.Add("mediumid", mediumid);
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }

    /// <summary>
    /// add medium delete favorite.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="mediumid">Mediumid.</param>
    public void deleteMediumFavorite(MonoBehaviour monoBehaviour, string key, string mediumid)
    {
        HTTP handle = new HTTP(NetConstant.baseURL + funDeleteMediumFavorite, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        Debug.Log("deleteMediumFavorite-> hasToken "+(UserData.Token != null)+" login= "+UserData.IsUserLogin);
        // Same token rule as addMediumFavorite.
        if ((UserData.Token != null )&&(UserData.IsUserLogin))
        {
            directory.Add("token", UserData.Token);
        }
        directory.Add("mediumid", mediumid);
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }

    /// <summary>
    /// getUserFavoriteMedia
    /// </summary>
    /// <param name="monoBehaviour"></param>
    /// <param name="key"></param>
    /// <param name="limit"></param>
    /// <param name="page"></param>
    public void getUserFavoriteMedia(MonoBehaviour monoBehaviour, string key, string limit, string page)
    {
        HTTP handle = new HTTP(NetConstant.baseURL + funGetUserFavoriteMedia, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        Debug.Log("getUserFavoriteMedia-> UserData.UserID "+UserData.UserID);
        Debug.Log("getUserFavoriteMedia-> limit "+limit);
        Debug.Log("getUserFavoriteMedia-> page "+page);
        // The favorite listing identifies the user by UserID, not by token, unlike the add and
        // delete favorite calls.
        if (UserData.UserID != null)
        {
            directory.Add("userid", UserData.UserID);
        }

        directory.Add("limit", limit);
        directory.Add("page", page);
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }

    /// <summary>
    /// add medium history.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="mediumid">Mediumid.</param>
    public void addMediumHistory(MonoBehaviour monoBehaviour, string key, string mediumid)
    {
        HTTP handle = new HTTP(NetConstant.baseURL + funAddMediumHistory, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        // History calls send the token whenever it exists, without checking IsUserLogin.
        if (UserData.Token != null)
        {
            directory.Add("token", UserData.Token);
        }
        directory.Add("mediumid", mediumid);
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }

    /// <summary>
    /// delete medium history.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="mediumid">Mediumid.</param>
    public void deleteMediumHistory(MonoBehaviour monoBehaviour, string key, string mediumid)
    {
        HTTP handle = new HTTP(NetConstant.baseURL + funDeleteMediumHistory, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        // Same token rule as addMediumHistory.
        if (UserData.Token != null)
        {
            directory.Add("token", UserData.Token);
        }
        directory.Add("mediumid", mediumid);
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }


    /// <summary>
    /// getUserHistoryMedia
    /// </summary>
    /// <param name="monoBehaviour"></param>
    /// <param name="key"></param>
    /// <param name="today"></param>
    /// <param name="limit"></param>
    /// <param name="page"></param>
    public void getUserHistoryMedia(MonoBehaviour monoBehaviour, string key, string today, string limit, string page)
    {
        HTTP handle = new HTTP(NetConstant.baseURL + funGetUserHistoryMedia, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        Debug.Log("getUserHistoryMedia-> hasToken "+(UserData.Token != null));
        Debug.Log("getUserHistoryMedia-> today "+today);
        Debug.Log("getUserHistoryMedia-> limit "+limit);
        Debug.Log("getUserHistoryMedia-> page "+page);
        // Same token-only rule as the other history calls. today, limit and page are then added
        // unconditionally.
        if (UserData.Token != null)
        {
            directory.Add("token", UserData.Token);
        }

        directory.Add("today", today);
        directory.Add("limit", limit);
        directory.Add("page", page);
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }


    /// <summary>
    /// Gets the store up.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    public void getStoreUp(MonoBehaviour monoBehaviour, string key) 
    {
            
    }

    /// <summary>
    /// Stores up.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    /// <param name="para">Para.</param>
    public void storeUp(MonoBehaviour monoBehaviour, string key, string para) 
    {
           
    }

    /// <summary>
    /// Gets the home page.
    /// </summary>
    /// <param name="monoBehaviour">Mono behaviour.</param>
    /// <param name="key">Key.</param>
    public void getHomePage(MonoBehaviour monoBehaviour, string key)
    {
        // Reads the static funGetHomePage at call time, so a replaced value takes effect on the
        // next call.
        HTTP handle = new HTTP(NetConstant.baseURL + funGetHomePage, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        Debug.Log("getHomePage-> hasToken "+(UserData.Token != null));
        // The token is optional: the request is sent with it or without it.
        if (UserData.Token != null)
        {
            directory.Add("token", UserData.Token);
        }
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }


    /// <summary>
    /// get category id for  culture by zh
    /// </summary>
    /// <param name="monoBehaviour"></param>
    /// <param name="key"></param>
    public void getCategoryID(MonoBehaviour monoBehaviour, string key)
    {
        // Posts only apikey and culture, with no token or user id.
        HTTP handle = new HTTP(NetConstant.baseURL + funGetCategoryID12, monoBehaviour);
        Dictionary<string, string> directory = new Dictionary<string, string>();
        directory.Add("apikey", NetConstant.apikey);
        // A new LanguageManager is created on each call to read the current language, which is
        // sent as culture.
        directory.Add("culture", new LanguageManager().getCurrentLanguge());
        handle.setCallBackKey(key);
        handle.setCallBack(this.callback);
        handle.doPost(directory);
    }
}
