/*
 * Converts a VideoStateModel to and from a pipe-separated string of seven fields, and computes a
 * 31-based rolling hash of a string.
 */
using System;
using UnityEngine;

public class StringUtil
{

    // 得到上次检索的状态对象
    public static VideoStateModel StringToStateTagModel(string str)
    {
        if (str == null)
        {
            VelbebexDebug.LogError("StringToStateStruct-> str is null");
            return null;
        }

        // Fields are read in the order type, style, order, limit, page, keyword, itemListShow,
        // matching the writer below. Any field containing '|' changes the part count, and parsing
        // then returns null.
        string[] arr = str.Split('|');
        if (arr.Length != 7)
        {
            VelbebexDebug.LogError("StringToStateStruct-> str format is not right");
            return null;
        }

        VideoStateModel afterModel = new VideoStateModel
        {
            type = arr[0],
            style = arr[1],
            order = arr[2],
            limit = arr[3],
            page = arr[4],
            keyword = arr[5],
            itemListShow = arr[6]
        };

        return afterModel;
    }

    public static string StateTagModelToString(VideoStateModel stateTagModel)
    {
        if (stateTagModel == null)
        {
            VelbebexDebug.LogError("StateTagModelToString-> statetagModel is null");
            return null;
        }

        string str = stateTagModel.type + "|" + stateTagModel.style
        + "|" + stateTagModel.order + "|" + stateTagModel.limit
        + "|" + stateTagModel.page + "|" + stateTagModel.keyword
        + "|" + stateTagModel.itemListShow;

        return str;
    }

    /// <summary>
    /// A hash of the text that is the same in every run (string.GetHashCode is not), for names of
    /// files kept between runs.
    /// </summary>
    public static int HashCode(string str)
    {
        int hash = 0;
        foreach (char c in str)
        {
            // Wraps on overflow instead of throwing: "ab" gives 97*31+98 = 3105, and empty text
            // gives 0.
            hash = unchecked(hash * 31 + c);
        }
        return hash;
    }
}
