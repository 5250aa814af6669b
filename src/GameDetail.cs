/*
 * Holds one game's detail fields, filled through constructors and setters. Some getters convert
 * raw values: the force-upgrade flag to a bool, the category id to a label, the image string to an
 * array, and the last operation time to a localized day label. It also keeps two dictionaries
 * indexed by image position, one of textures and one of load flags. The init methods size both
 * dictionaries to the image count, so the images string must be set before they run.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameDetail
{
    private int gameId;
    private string name;

    private string latestVersionName;
    private int latestVersionCode;
    private int forceUpgrade;
    private int categoryId;
    private string provider;
    private string size;
    private int downloadCount;
    private string score;
    private string poster_horizontal;
    private string images;
    private string introduction;
    private string packageName;
    private int cornerTagType;
    private string lastOperationTime;

    /// <summary>
    /// Index i matches the i-th URL from getGameImagesUrl. Each texture starts as a default poster
    /// and is replaced through setLoopImagesDictionary.
    /// </summary>
    private Dictionary<int, Texture> LoopImagesDictionary = new Dictionary<int, Texture> ();
    private Dictionary<int, bool> LoopImagesLoadingState = new Dictionary<int, bool> ();

    public GameDetail ()
    {

    }

    public GameDetail (int gameId, string name)
    {
        this.gameId = gameId;
        this.name = name;
    }

    public GameDetail (int gameId, string name, int categoryId, string latestVersionName, string provider, string size, string downloadCount, string score)
    {
        this.gameId = gameId;
        this.name = name;
        this.categoryId = categoryId;
        this.latestVersionName = latestVersionName;
        this.provider = provider;
        this.size = size;
        // int.Parse throws FormatException on text such as "1.2k" and ArgumentNullException on
        // null, so the count must arrive as plain digits.
        this.downloadCount = int.Parse (downloadCount);
        this.score = score;
    }

    public void setGameId (int gameId)
    {
        this.gameId = gameId;
    }

    public int getGameId ()
    {
        return gameId;
    }

    public void setGameName (string name)
    {
        this.name = name;
    }

    public string getGameName ()
    {
        return name;
    }

    public void setGameLatestVersionName (string latestVersionName)
    {
        this.latestVersionName = latestVersionName;
    }

    public string getGameLatestVersionName ()
    {
        return latestVersionName;
    }

    public void setGameLatestVersionCode (int latestVersionCode)
    {
        this.latestVersionCode = latestVersionCode;
    }

    public int getGameLatestVersionCode ()
    {
        return latestVersionCode;
    }

    public void setGameForceUpgrade (int forceUpgrade)
    {
        this.forceUpgrade = forceUpgrade;
    }

    public bool getGameForceUpgrade ()
    {
        // Only 1 counts as true; values such as 0, 2 or -1 all return false.
        return forceUpgrade == 1 ? true : false;
    }

    public void setGameCategoryId (int id)
    {
        categoryId = id;
    }

    /// <summary>
    /// 类型id转换为String
    /// </summary>
    /// <returns>The game category string.</returns>
    public string getGameCategoryString ()
    {
        string category = string.Empty;;
        // Ids 0 through 6 have fixed labels, and any other id returns the empty string. An id that
        // was never set is 0, so it gets the case 0 label.
        switch (categoryId) {
        //推荐
        case 0:
            category = "推荐";
            break;
        //角色扮演
        case 1:
            category = "角色扮演";
            break;
        //飞行射击
        case 2:
            category = "飞行射击";
            break;
        //场景体验
        case 3:
            category = "场景体验";
            break;
        //动作冒险
        case 4:
            category = "动作冒险";
            break;
        //体育竞速
        case 5:
            category = "体育竞速";
            break;
        //益智休闲
        case 6:
            category = "益智休闲";
            break;
        default:
            break;
        }
        return category;
    }

    public void setGameProvider (string provider)
    {
        this.provider = provider;
    }

    public string getGameProvider ()
    {
        return provider;
    }

    public void setGameSize (string size)
    {
        this.size = size;
    }

    public string getGameSize ()
    {
        return size;
    }

    /// <summary>
    /// 下载量
    /// </summary>
    /// <param name="count">Count.</param>
    public void setGameDownloadCount (int count)
    {
        this.downloadCount = count;
    }

    /// <summary>
    /// 下载量
    /// </summary>
    /// <returns>The game download count.</returns>
    public int getGameDownloadCount ()
    {
        return downloadCount;
    }

    public void setGameScore (string score)
    {
        this.score = score;
    }

    public string getGameScore ()
    {
        return score;
    }

    public void setGamePosterHorizontal (string poster_hor)
    {
        poster_horizontal = poster_hor;
    }

    public string getPosterHorizontal ()
    {
        return poster_horizontal;
    }

    public void setGameImagesUrl (string images)
    {
        this.images = images;
    }

    /// <summary>
    /// 获取游戏图片数组
    /// </summary>
    /// <returns>The game images URL.</returns>
    public string[] getGameImagesUrl ()
    {
        // A null or empty images string gives an empty array, so callers loop over no images.
        if (string.IsNullOrEmpty (images)) {
            VelbebexDebug.LogWarning ("Images get from server is null!Please check it!");
            return new string[0];
        }

        // Each space-separated URL becomes one entry, and the array length is what both init
        // methods use as the image count.
        string[] imagesArray = images.Split (GameConstants.GAME_IMAGES_SEPERATOR);
        return imagesArray;
    }

    /// <summary>
    /// 初始化LoopImagesLoadingState，保证有多少张图片就有多个状态，用来保存是否需要加载图片
    /// </summary>
    public void initLoopImagesLoadingState ()
    {
        // Call this once, after images is set. A second call throws because Add finds the indices
        // already present. An unset images string makes getGameImagesUrl return an empty array.
        for (int i = 0; i < getGameImagesUrl ().Length; i++) {
            LoopImagesLoadingState.Add (i, false);
        }
    }

    public void setLoopImagesLoadingState (int index, bool state)
    {
        // The indexer overwrites an existing flag or adds a new one, so indices outside the
        // initialized range are accepted.
        LoopImagesLoadingState [index] = state;
    }

    public Dictionary<int, bool> getLoopImagesLoadingState ()
    {
        // Returns the dictionary itself, not a copy, so changes made by callers show up here.
        return LoopImagesLoadingState;
    }

    /// <summary>
    /// 初始化LoopImagesDictionary，保证有多少张图片就有多个Image,先设置对应的默认图片
    /// </summary>
    public void initLoopImagesDictionary ()
    {
        // Like initLoopImagesLoadingState, this calls Add for each index and throws if called
        // twice. It splits the images string again on every pass.
        for (int i = 0; i < getGameImagesUrl().Length; i++) {
            // Every entry shares the same loaded texture. If the resource is missing or is not a
            // Texture2D, the as-cast stores null.
            LoopImagesDictionary.Add (i, Resources.Load ("Games/game_poster_default") as Texture2D);
        }
    }

    /// <summary>
    /// 从本地图片获取后，保存Texture
    /// </summary>
    /// <param name="index">Index.</param>
    /// <param name="texture">Texture.</param>
    public void setLoopImagesDictionary (int index, Texture texture)
    {
        // Overwrites or adds the entry for this index, replacing the default poster that
        // initLoopImagesDictionary set.
        LoopImagesDictionary [index] = texture;
    }

    /// <summary>
    /// 获取当前游戏的循环图片
    /// </summary>
    /// <returns>The loop images dictionary.</returns>
    public Dictionary<int, Texture> getLoopImagesDictionary ()
    {
        return LoopImagesDictionary;
    }

    public void setGameIntroduction (string introduction)
    {
        this.introduction = introduction;
    }

    public string getGameIntroduction ()
    {
        return introduction;
    }

    public void setGamePackageName (string packageName)
    {
        this.packageName = packageName;
    }

    public string getGamePackageName ()
    {
        return packageName;
    }

    public void setGameCornerTagType (int type)
    {
        cornerTagType = type;
    }

    public int getGameCornerTagType ()
    {
        return cornerTagType;
    }

    public void setGameLastOperationTime (string time)
    {
        lastOperationTime = time;
    }

    public string getGameLastOperationTime ()
    {
        // TimeSpan.Days truncates toward zero, so any gap under 24 hours in either direction
        // counts as today. A time 20 hours ago gives 0 and the today label, while 30 hours ago
        // gives -1 and the early label. Parsing uses the current culture and throws if the time
        // was never set or cannot be read.
        if (DateTime.Parse (lastOperationTime).Subtract (DateTime.Now).Days == 0) {
            return Localization.Get ("games_history_today");
        } else {
            return Localization.Get ("games_history_early");
        }
    }
}
