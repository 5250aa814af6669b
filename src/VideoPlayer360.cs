/*
 * Binds the video texture to the screen mesh. Each UpdateVideoTexture call reassigns the material
 * texture only when it differs, then asks the native device API to update the frame. The texture
 * is destroyed along with this component.
 */
using UnityEngine;
using System;

public class VideoPlayer360 : VideoPlayerBase
{
    public GameObject VedioScreen;
   
    private IntPtr nativeTex = (IntPtr)0;
    // Use this for initialization
	private void Start()
    {
        BaseStart();
	}
    /// <summary>
    ///  test data for video single playing
    /// </summary>
    protected override void testVideo()
    {
        GameObject.Find("Main").GetComponent<PlayerMain>().CreateScreen360();
    }
    protected  override void UpdateVideoTexture()
	{
		MeshRenderer mesh = VedioScreen.GetComponent<MeshRenderer>();
        if (mesh != null && mesh.material.mainTexture!=m_VideoTexture)
		{
			mesh.material.mainTexture = m_VideoTexture;
			VelbebexDebug.Log ("HERE");
		}
        
        SDKNative.DeviceAPI.UpdateVideoTexture();
	}

    void OnDestroy()
    {
        DestroyImmediate(m_VideoTexture);
    }
}
