/*
 * Shows one picture on the Picture360Player object. If CallObjectMethod fills textureUrl from
 * getImageUriStringFromIntent, a coroutine fetches that URI with WWW and assigns the texture;
 * otherwise a texture bundled in Resources is used.
 */
using UnityEngine;
using System.Collections;

public class Image360PlayerController : MonoBehaviour {

    private string textureUrl;

	// Use this for initialization
	void Start () {
	
        GameObject emptyObj = GameObject.Find("Picture360Player");

        if (emptyObj == null)
        {
            Debug.LogError("can not find EmptyGameObj !");
        }

        PicoUnityActivity.CallObjectMethod<string>(ref textureUrl, "getImageUriStringFromIntent");
 
        if (textureUrl != null)
        {
            Debug.Log("uri : " + textureUrl);
            StartCoroutine(loadImage(textureUrl, emptyObj));
       
        }
        else
        {
			emptyObj.GetComponent<Renderer>().material.mainTexture =Resources.Load("huaQingChi") as Texture;
        }

        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private IEnumerator loadImage(string url,GameObject obj)
    {
        string filePath = url;
        WWW www = new WWW(filePath);


        yield return www;

        obj.GetComponent<Renderer>().material.mainTexture = www.texture;
    }
}
