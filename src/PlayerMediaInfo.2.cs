/*
 * Holds the current media's URL, name, ids and type in static fields. Set stores all five and then
 * sends MediaInfoReady.
 */
using SDKNative;
using SDKNative.WebSocketHandle;
using UnityEngine;



public class PlayerMediaInfo
{
    static public string MediaUrl;
    static public string MediaName;
    static public string MoveMid;
    static public string MediaCode;
    static public string MediaType;

    static  public void Set(string mediaUrl, string mediaName, string moveMid, string mediaCode,string mediaType)
    {
        MoveMid = moveMid;
        MediaCode = mediaCode;
        MediaUrl = mediaUrl;
        MediaName = mediaName;
        MediaType = mediaType;
        // The message is sent only after every field is assigned, so handlers read a complete set.
        SingleTon<MsgManager>.Instance.SendMsg(MsgID.MediaInfoReady, null);
    }
}
