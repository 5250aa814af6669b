/*
 * Runs icon texture loads for one screen one at a time. Requests queue up through
 * AddAsyncLoadObjToQueue, and Update starts a coroutine only while this screen is the current one
 * and no load is running. The coroutine asks the Android side to draw the icon and waits a frame.
 * It then puts a texture from ObjectInstanceUtil.videoTextureArray on the target's PosterIcon
 * child and pops the queue head, which lets the next load start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AsyncLoadTexture : MonoBehaviour {
	
	/// <summary>
	/// Set to false while a load coroutine runs, so the head of the queue is not started twice.
	/// </summary>
	private bool readyToLoading = true;
	private List<AsyncLoadObj> loadTextureQueue = null;
	
	public ScreenType currScreenID;
	
	void Start()
	{
		loadTextureQueue = new List<AsyncLoadObj>();
	}
	
	void Update () 
	{
		if(currScreenID == ScreenManager.Instance.CurrentScreenID && readyToLoading && loadTextureQueue.Count > 0)
		{
			readyToLoading = false;
			// The head stays in the queue until its coroutine finishes and removes it with
			// RemoveAt(0).
			AsyncLoadObj asyncLoadobj = loadTextureQueue[0];
			if(asyncLoadobj != null)
			{
				StartCoroutine(LoadTextureInAndroid(asyncLoadobj));
			}
		}
	}
	
	public void AddAsyncLoadObjToQueue(AsyncLoadObj asyncLoadobj)
	{
		// Null requests are dropped, so the queue head is never null.
		if(asyncLoadobj != null)
		{
			loadTextureQueue.Add(asyncLoadobj);
		}
	}
	
	/**
     * get the specified index texture 2d data from Android Method
     */
	private IEnumerator LoadTextureInAndroid(AsyncLoadObj asyncLoadobj)
	{
        GameObject PosterIcon = asyncLoadobj.TargetObj.transform.FindChild("PosterIcon").gameObject;
        UITexture textureIcon =  PosterIcon.GetComponent<UITexture>();
        AsyncLoadClass mAsyncLoadClass = new AsyncLoadClass(asyncLoadobj, "LocalVideo");
        // Yielding a plain object makes Unity resume the coroutine on the next frame.
        yield return mAsyncLoadClass;

        Quaternion rotate = new Quaternion(-180, 0, 0, 0);
        TweenRotation.Begin(PosterIcon, 0.0f, rotate);
        int countPerPage = asyncLoadobj.CountPerPage;
        int pageIndex = asyncLoadobj.Index / countPerPage;
        int textureIndex = asyncLoadobj.Index % countPerPage;

        // Even and odd pages use the two halves of the texture array: with countPerPage 6, Index 8
        // gives page 1 and slot 2+6=8, while Index 13 gives page 2 and slot 1.
        if(pageIndex%2 == 0)
        {
            textureIcon.mainTexture = ObjectInstanceUtil.videoTextureArray[textureIndex];
        }
        else
        {
            textureIcon.mainTexture = ObjectInstanceUtil.videoTextureArray[textureIndex + countPerPage];
        }
        
        loadTextureQueue.RemoveAt(0);
        readyToLoading = true;
	}
	
	public void Clear()
	{
		if(loadTextureQueue != null)
		{
			loadTextureQueue.Clear();
		}
		// Deactivating the GameObject stops any running load coroutine, so it cannot call
		// RemoveAt(0) on the emptied queue.
		gameObject.SetActive(false);
		gameObject.SetActive(true);
		readyToLoading = true;
	}
}
