using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One form POST to the web API, run as a coroutine on the caller's MonoBehaviour. The reply text
/// goes to the callback with the key set on this request, or "error" when the request fails.
/// </summary>
public class HTTP
{
    private string url;
    private MonoBehaviour monoBehaviour;
    private string callBackKey;
    private ICallBack callBack;

    public HTTP(string url, MonoBehaviour monoBehaviour)
    {
        this.url = url;
        this.monoBehaviour = monoBehaviour;
    }

    public void setCallBackKey(string key)
    {
        callBackKey = key;
    }

    public void setCallBack(ICallBack httpCallBack)
    {
        callBack = httpCallBack;
    }

    public void doPost(Dictionary<string, string> fields)
    {
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> field in fields)
        {
            form.AddField(field.Key, field.Value);
        }
        monoBehaviour.StartCoroutine(Post(form));
    }

    private IEnumerator Post(WWWForm form)
    {
        WWW www = new WWW(url, form);
        yield return www;
        string result = www.text;
        if (www.error != null)
        {
            Debug.LogError("HTTP " + url + " error: " + www.error);
            result = "error";
        }
        if (callBack == null)
        {
            yield break;
        }
        // A request without a key answers through the overload without one.
        if (callBackKey == null)
        {
            callBack.httpCallBack(result);
        }
        else
        {
            callBack.httpCallBack(callBackKey, result);
        }
    }
}
