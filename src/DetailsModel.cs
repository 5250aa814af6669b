/*
 * Turns a JSON detail payload into a DetailsModel of string fields and an episode list, using
 * LitJson. parseJson is the only entry point: it rejects null or the literal "error", picks either
 * the root object or its "medium" member, and then copies each known key into a property. When a
 * key is absent, a fixed default is written in its place. Episodes come from "item_list", which
 * may be a single object or an array, and each becomes an EpisodeModel in list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

/// <summary>
/// Every field is held as a string, numeric ones included, so callers parse counts, sizes and
/// durations themselves.
/// </summary>
public class DetailsModel {
    private const string ErrorStr = "JsonData object";
    /// <summary>
    /// Starts empty and gains one EpisodeModel per item_list entry in parseJson; it is replaced by
    /// null when the payload has no item_list, so readers must check for null.
    /// </summary>
    public List<EpisodeModel> list = new List<EpisodeModel> ();

    /// <summary>
    /// Taken from the "date" of the single item_list object or of the first array element; it stays
    /// null when item_list is absent or an empty array.
    /// </summary>
    public string dateforArt {
        get;
        set;
    }

    public string tridimensional {
        get;
        set;
    }

    public string immersive {
        get;
        set;
    }

    public string imagelink2 {
        get;
        set;
    }


    public string imagelink {
        get;
        set;
    }

    public string now_episode {
        get;
        set;
    }

    public string total {
        get;
        set;
    }

    public string actor {
        get;
        set;
    }

    public string host {
        get;
        set;
    }

    public string title {
        get;
        set;
    }

    public string pub_date {
        get;
        set;
    }

    public string score {
        get;
        set;
    }

    public string introduction {
        get;
        set;

    }

    public string favorated {
        get;
        set;

    }

    public string provider {
        get;
        set;

    }

    public string mp4url {
        get;
        set;
    }

    public string play_url {
        get;
        set;

    }

    /// <summary>
    /// Defaults to "720" when missing, paired with a width default of "1280".
    /// </summary>
    public string height {
        get;
        set;

    }

    public string width {
        get;
        set;

    }

    public string media_type {
        get;
        set;

    }

    public string zenvidex_id {
        get;
        set;

    }

    public string mid {
        get;
        set;

    }

    public string play_count {
        get;
        set;

    }

    /// <summary>
    /// Defaults to "-1" when missing, as score does, unlike the counters, which default to "0".
    /// </summary>
    public string duration {
        get;
        set;

    }

    /// <summary>
    /// Returns null only for a null string or the exact text "error". For any other input, every
    /// scalar property is set, either from the payload or from a default, before the model is
    /// returned.
    /// </summary>
    public static DetailsModel parseJson (string jsonStr, string key)
    {
        Debug.Log ("DetailsModel parseJson ..." + jsonStr);
        DetailsModel model = new DetailsModel ();
        if (jsonStr == null || jsonStr.Equals ("error")) {
            Debug.Log ("DetailsModel parseJson error ...");
            return null;
        }

        // JsonData implements IDictionary, so Contains can test for each key before it is read.
        IDictionary parseJsonObj;
        // Only whether key is null matters; its value is never read. A non-null key makes every
        // field come from the root's "medium" member.
        if (key != null) {
            parseJsonObj = JsonMapper.ToObject (jsonStr) ["medium"];
        } else {
            parseJsonObj = JsonMapper.ToObject (jsonStr);
        }

        // Counters such as now_episode, total, favorated, media_type, mid, play_count, pub_date
        // and zenvidex_id default to "0"; free-text fields default to null.
        if (parseJsonObj.Contains ("now_episode")) {
            model.now_episode = parseJsonObj ["now_episode"].ToString ();
        } else {
            model.now_episode = "0";
        }

        if (parseJsonObj.Contains ("total")) {
            model.total = parseJsonObj ["total"].ToString ();
        } else {
            model.total = "0";
        }

        if (parseJsonObj.Contains ("actor")) {
            model.actor = parseJsonObj ["actor"].ToString ();
        } else {
            model.actor = null;
        }

        if (parseJsonObj.Contains ("host")) {
            model.host = parseJsonObj ["host"].ToString ();
        } else {
            model.host = null;
        }

        if (parseJsonObj.Contains ("duration")) {
            model.duration = parseJsonObj ["duration"].ToString ();
        } else {
            model.duration = "-1";
        }


        if (parseJsonObj.Contains ("favorated")) {
            model.favorated = parseJsonObj ["favorated"].ToString ();
        } else {
            model.favorated = "0";
        }

        if (parseJsonObj.Contains ("height")) {
            model.height = parseJsonObj ["height"].ToString ();
        } else {
            model.height = "720";
        }

        if (parseJsonObj.Contains ("introduction")) {
            model.introduction = parseJsonObj ["introduction"].ToString ();
        } else {
            model.introduction = null;
        }

        if (parseJsonObj.Contains ("media_type")) {
            model.media_type = parseJsonObj ["media_type"].ToString ();
        } else {
            model.media_type = "0";
        }

        if (parseJsonObj.Contains ("mid")) {
            model.mid = parseJsonObj ["mid"].ToString ();
        } else {
            model.mid = "0";
        }

        if (parseJsonObj.Contains ("play_count")) {
            model.play_count = parseJsonObj ["play_count"].ToString ();
        } else {
            model.play_count = "0";
        }

        if (parseJsonObj.Contains ("play_url")) {
            model.play_url = parseJsonObj ["play_url"].ToString ();
        } else {
            model.play_url = null;
        }

        if (parseJsonObj.Contains ("mp4url")) {
            model.mp4url = parseJsonObj ["mp4url"].ToString ();
        } else {
            model.mp4url = null;
        }

        if (parseJsonObj.Contains ("provider")) {
            model.provider = parseJsonObj ["provider"].ToString ();
        } else {
            // A missing provider is treated as "velbebex", matching one of the names startMission
            // and play accept.
            model.provider = "velbebex";
        }

        if (parseJsonObj.Contains ("pub_date")) {
            model.pub_date = parseJsonObj ["pub_date"].ToString ();
        } else {
            model.pub_date = "0";
        }

        if (parseJsonObj.Contains ("score")) {
            model.score = parseJsonObj ["score"].ToString ();
        } else {
            model.score = "-1";
        }

        if (parseJsonObj.Contains ("title")) {
            model.title = parseJsonObj ["title"].ToString ();
        } else {
            model.title = null;
        }

        if (parseJsonObj.Contains ("zenvidex_id")) {
            model.zenvidex_id = parseJsonObj ["zenvidex_id"].ToString ();
        } else {
            model.zenvidex_id = "0";
        }

        if (parseJsonObj.Contains ("width")) {
            model.width = parseJsonObj ["width"].ToString ();
        } else {
            model.width = "1280";
        }

        // Each episode reads seq, title, mp4url, item_id, mid and duration without a Contains
        // check, so every item_list entry must carry all of them.
        if (parseJsonObj.Contains ("item_list")) {
            Debug.Log ("DetailsModel now_episode " + model.now_episode);
            JsonData jdItem = parseJsonObj ["item_list"] as JsonData;
            Debug.Log ("DetailsModel jdItem.Count " + jdItem.Count);
            EpisodeModel playItem;
            // A non-array item_list is taken as one episode object, and its "date" also fills
            // dateforArt.
            if (!jdItem.IsArray) {
                playItem = new EpisodeModel ();
                playItem.Index = jdItem ["seq"].ToString ();
                playItem.Title = jdItem ["title"].ToString ();
                playItem.mp4url = jdItem ["mp4url"].ToString ();
                playItem.ItemID = jdItem ["item_id"].ToString ();
                playItem.Mid = jdItem ["mid"].ToString ();
                playItem.Duration = jdItem ["duration"].ToString ();
                model.list.Add (playItem);
                model.dateforArt = jdItem ["date"].ToString ();
            } else {
                // Episodes keep array order. For example, a three-element array yields list
                // entries 0..2, and dateforArt is read from element 0.
                for (int i = 0; i < jdItem.Count; i++) {
                    playItem = new EpisodeModel ();
                    playItem.Index = jdItem [i] ["seq"].ToString ();
                    playItem.Title = jdItem [i] ["title"].ToString ();
                    playItem.mp4url = jdItem [i] ["mp4url"].ToString ();
                    playItem.ItemID = jdItem [i] ["item_id"].ToString ();
                    playItem.Mid = jdItem [i] ["mid"].ToString ();
                    playItem.Duration = jdItem [i] ["duration"].ToString ();
                    model.list.Add (playItem);
                }
                // An empty array leaves dateforArt unset.
                if (jdItem.Count > 0) {
                    model.dateforArt = jdItem [0] ["date"].ToString ();
                }
            }
        } else {
            model.list = null;
        }

        // Image links and the immersive and tridimensional flags stay null when absent;
        // DetailsTool.play compares the latter two with "1" and "0".
        if (parseJsonObj.Contains ("image_link")) {
            model.imagelink = parseJsonObj ["image_link"].ToString ();
        } else {
            model.imagelink = null;
        }

        if (parseJsonObj.Contains ("image_link2")) {
            model.imagelink2 = parseJsonObj ["image_link2"].ToString ();
        } else {
            model.imagelink2 = null;
        }

        if (parseJsonObj.Contains ("immersive")) {
            model.immersive = parseJsonObj ["immersive"].ToString ();
        } else {
            model.immersive = null;
        }

        if (parseJsonObj.Contains ("tridimensional")) {
            model.tridimensional = parseJsonObj ["tridimensional"].ToString ();
        } else {
            model.tridimensional = null;
        }

        return model;

    }
}
