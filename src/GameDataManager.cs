/*
 * Turns game requests into GameWebAPI calls and turns their responses into lists of
 * EXGameDownloadModel for one listener. The constructor registers this object as the API's
 * callback and keeps the MonoBehaviour that every request passes on. When a response arrives,
 * httpCallBack picks a GameJsonUtil parser by its key and hands the key and the list to the
 * listener.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameDataManager : ICallBack
{
    public interface GameDataListener
    {
        void GameListCallBack (string key, List<EXGameDownloadModel> list);
    }

    private GameWebAPI gameWebApi;
    private MonoBehaviour mMonoBehaviour;
    /// <summary>
    /// Only one listener is held. setListener replaces it, and responses that arrive while it is
    /// null are parsed and then dropped.
    /// </summary>
    private GameDataListener Listener;

    public GameDataManager (MonoBehaviour monoBehaviour)
    {
        mMonoBehaviour = monoBehaviour;
        gameWebApi = new GameWebAPI ();
        gameWebApi.setCallBack (this);
    }

    public void setListener (GameDataListener listener)
    {
        Listener = listener;
    }

    /// <summary>
    /// 根据游戏分类，获取游戏列表
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="categoryId">Category identifier.</param>
    /// <param name="limit">Limit.</param>
    /// <param name="page">Page.</param>
    public void GetCategoryGames (string key, string categoryId, string limit, string page)
    {
        gameWebApi.GetCategoryGameAsync (mMonoBehaviour, key, categoryId, limit, page);
    }

    /// <summary>
    /// 根据游戏ID获取游戏详情
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="gameId">Game identifier.</param>
    public void GetGameDetail (string key, string gameId)
    {
        gameWebApi.GetGameDetailAsync (mMonoBehaviour, key, gameId);
    }

    /// <summary>
    /// 上报用户动作
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="token">Token.</param>
    /// <param name="gameId">Game identifier.</param>
    /// <param name="behaviour">Behaviour.</param>
    public void ReportBehaviour (string key, string token, string gameId, string behaviour)
    {
        gameWebApi.ReportBehaviorAsync (mMonoBehaviour, key, token, gameId, behaviour);
    }

    /// <summary>
    /// 获取当前游戏的最新版本（用来检测版本更新）
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="gameId">Game identifier.</param>
    public void GetGameLatestVersion (string key, string gameId)
    {
        gameWebApi.GetGameLatestVersionAsync (mMonoBehaviour, key, gameId);
    }

    public void httpCallBack (string key, string result)
    {
        VelbebexDebug.Log ("http Callback for Games key is:" + key + ",result is:" + result);

        // Unmatched keys, for example one used with ReportBehaviour, leave this list empty, and it
        // is still sent to the listener.
        List<EXGameDownloadModel> list = new List<EXGameDownloadModel> ();

        if (key.Equals (GameConstants.HTTP_CALLBACK_KEY_GET_CATEGORY_GAMES)) {
            list = GameJsonUtil.GetCategoryGames (result);
        } else if (key.Equals (GameConstants.HTTP_CALLBACK_KEY_GET_GAME_DETAIL)) {
            // A detail response yields one model, wrapped in a list so that every key reaches the
            // listener through the same method.
            list.Add (GameJsonUtil.GetGameDetail (result));
        } else if (key.Equals (GameConstants.HTTP_CALLBACK_KEY_GET_GAME_LATEST_VERSION)) {
            list = GameJsonUtil.GetGameLatestVersion (result);
        }

        if (Listener != null) {
            Listener.GameListCallBack (key, list);
        }
    }


    /// <summary>
    /// Responses without a key are only logged and never reach the listener.
    /// </summary>
    public void httpCallBack (string result)
    {
        VelbebexDebug.Log ("this is callback of no key");
    }
}
