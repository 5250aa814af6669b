/*
 * Sends one icon-draw request to the Android side: the constructor does all the work, reading
 * index, page size, local flag and URL from an AsyncLoadObj and passing them, with a callback
 * object name, to drawVideoIcon.
 */
using UnityEngine;

public class AsyncLoadClass
{
    public AsyncLoadClass(AsyncLoadObj obj, string androidTalkToUnityObj)
    {
        DrawIconInAndroid(obj, androidTalkToUnityObj);
    }
    
    /**
     * draw icon view
     */
    private void DrawIconInAndroid(AsyncLoadObj asyncLoadObj, string androidTalkToUnityObj)
    {
        int countPerPage = asyncLoadObj.CountPerPage;
        int index = asyncLoadObj.Index;
        string url = asyncLoadObj.Url;
        bool isLocal = asyncLoadObj.IsLocal;

        Debug.Log("DrawIconInAndroid: index= " + index + " url= " + url + " islocal= " + isLocal + " countPerPage= " + countPerPage + " talkObj= " + androidTalkToUnityObj);
        // The receiving method reads these arguments by position: index, countPerPage, isLocal,
        // url, then the name of the object to call back.
        PicoUnityActivity.CallObjectMethod("drawVideoIcon", new object[] { index, countPerPage, isLocal, url, androidTalkToUnityObj });
    }
}
