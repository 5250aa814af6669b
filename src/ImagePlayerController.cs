/*
 * Shows one flat picture on the ImagePlayerQuad object. A URI from getImageUriStringFromIntent is
 * loaded through WWW in a coroutine; otherwise a texture from Resources is used.
 */
using UnityEngine;
using System.Collections;

public class ImagePlayerController : MonoBehaviour {

    private string textureUrl;
    // Use this for initialization
    void Start()
    {

        GameObject emptyObj = GameObject.Find("ImagePlayerQuad");

        if (emptyObj == null)
        {
            Debug.LogError("can not find EmptyGameObj !");
        }

        // Adds 1 to the x and z scale; for example, (1,1,1) becomes (2,1,2), with y unchanged.
        emptyObj.transform.localScale += new Vector3(1,0,1);
        PicoUnityActivity.CallObjectMethod<string>(ref textureUrl, "getImageUriStringFromIntent");
        Debug.Log("uri : " + textureUrl);

        if (textureUrl != null)
        {
            Debug.Log("uri : " + textureUrl);
            StartCoroutine(loadImage(textureUrl, emptyObj));
        }
        else
        {
			emptyObj.GetComponent<Renderer>().material.mainTexture =Resources.Load("fengjing")as Texture;
            
        }


    }

    // Update is called once per frame
    void Update()
    {

    }

    private IEnumerator loadImage(string url, GameObject obj)
    {
        string filePath = url;
        WWW www = new WWW(filePath);


        // The texture is assigned only after the request completes.
        yield return www;

        obj.GetComponent<Renderer>().material.mainTexture = www.texture;
    }
}
