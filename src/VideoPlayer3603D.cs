/*
 * Puts decoded video frames onto a PlayerVideoScreen for the 360 3D screen types. On the first
 * update it adds the screen if needed and picks a top-bottom or left-right layout from
 * PlayerMediaInfo.VideoType. After that, each call binds the video texture to a platform-specific
 * shader and then calls DeviceAPI.UpdateVideoTexture.
 */
using UnityEngine;
using System;
using static SDKNative;

public class VideoPlayer3603D : VideoPlayerBase
{
    /// <summary>
    /// Set after the first call whatever the video type, so the layout is chosen once; other types
    /// leave the screen's layout untouched.
    /// </summary>
    private bool IsInited = false;
    private IntPtr nativeTex = (IntPtr)0;
    private void Start()
    {
        BaseStart();
    }

    protected override void UpdateVideoTexture()
    {
        if (!IsInited)
        {
            if (screen == null)
                screen = gameObject.AddComponent<PlayerVideoScreen>();
            if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_DOWNUP
                || PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_UPDOWN
                || PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_DOWNUP
                || PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_UPDOWN)
            {
                screen.InitScreen(PlayerConstants.ScreenType.ScreenType3603DTB);
            }
            else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_LEFTRIGHT
                || PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_RIGHTLEFT
                || PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_RIGHTLEFT
                || PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_LEFTRIGHT)
            {
                screen.InitScreen(PlayerConstants.ScreenType.ScreenType3603DLR);
            }

            IsInited = true;
        }

        if (screen == null) return;

        if (Application.platform == RuntimePlatform.Android)
        {
            // A new material is built only when none exists or it points at another texture, so
            // repeated calls reuse it.
            if (screen.mMaterial == null || screen.mMaterial.mainTexture != m_VideoTexture)
                screen.SetMaterial(new Material(Shader.Find("Custom/360PlayerShader")) { mainTexture = m_VideoTexture });
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS the texture handle comes from IOSAPI; a zero handle skips both the texture
            // update and the material check for that call.
            nativeTex = IOSAPI.UpdateVideoTexture();
            if (nativeTex != (IntPtr)0)
            {
                m_VideoTexture.UpdateExternalTexture(nativeTex);
                if (screen.mMaterial == null || screen.mMaterial.mainTexture != m_VideoTexture)
                    screen.SetMaterial(new Material(Shader.Find("Custom/360PlayerShader_ios")) { mainTexture = m_VideoTexture });
            }
        }
        DeviceAPI.UpdateVideoTexture();
    }

    void OnDestroy()
    {
        // Destroys the video texture together with this component.
        DestroyImmediate(m_VideoTexture);
    }
}
