/*
 * Binds the decoded video frame to the player screen. Each UpdateVideoTexture call refreshes the
 * native texture. It builds a new Material only when the screen has none or shows a different
 * texture, and picks the shader from PlayerMediaInfo.VideoType. Android and iOS use separate
 * native calls and shader names, while other platforms get only the trailing native update. The
 * first call also copies the media size to PlayerVideoScreen and runs the base texture setup,
 * guarded by IsInited.
 */
using System;

public class VideoPlayer : VideoPlayerBase
{
    /// <summary>
    /// Last texture pointer returned by IOSAPI; IntPtr.Zero means no frame is available yet.
    /// </summary>
    private IntPtr nativeTex = IntPtr.Zero;

    public VideoPlayer() : base()
    { }

    void Start()
    {
        BaseStart();
    }

    protected override void UpdateVideoTexture()
    {   
        // Runs once: the media size is copied to PlayerVideoScreen before BaseUpdateVideoTexture
        // runs, and IsInited stops this setup from repeating on later calls.
        if (IsInited == false)
        {
            PlayerVideoScreen.MediaHeight = PlayerMediaInfo.MediaHeight;
            PlayerVideoScreen.MediaWidth = PlayerMediaInfo.MediaWidth;
            UnityEngine.Debug.Log(PlayerVideoScreen.MediaHeight);
            BaseUpdateVideoTexture();
            IsInited = true;
        }

        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
        {
            SDKNative.DeviceAPI.UpdateVideoTexture();
            // The material test stops a new Material from being created on every call, so it is
            // rebuilt only when missing or bound to another texture. A video type matching none of
            // the branches below leaves the material unset, so the test passes again on the next
            // call.
            if (screen.mMaterial == null || (screen.mMaterial.mainTexture != m_VideoTexture) ) 
            {
                // Stereo layouts, 3D 180 layouts, plain 180 and 360 all share the panoramic
                // shader; only flat 3D and unknown types set a screen ratio first.
                if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_DOWNUP ||
                            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_UPDOWN ||
                            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_LEFTRIGHT ||
                            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_RIGHTLEFT)
                {
                    {
                        screen.SetMaterial(new UnityEngine.Material(UnityEngine.Shader.Find("Custom/360PlayerShader")) { mainTexture = m_VideoTexture });
                    }
                }
                else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_DOWNUP ||
                            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_UPDOWN ||
                            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_RIGHTLEFT ||
                            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_LEFTRIGHT)
                {
                    {
                        screen.SetMaterial(new UnityEngine.Material(UnityEngine.Shader.Find("Custom/360PlayerShader")) { mainTexture = m_VideoTexture });
                    }
                }
                else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_DOWNUP ||
                            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D ||
                            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_RIGHTLEFT ||
                            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_UPDOWN)
                {
                    // The aspect ratio from getVideoRatio depends on whether the video is 3D, and
                    // it is set on the screen before the flat 3D shader material.
                    bool video3D = GetIs3DVideo();


                    screen.SetScreenRatio(getVideoRatio(video3D));
                    screen.SetMaterial(new UnityEngine.Material(UnityEngine.Shader.Find("Custom/3DPlayerShader")) { mainTexture = m_VideoTexture });

                }
                else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_UNKNOW)
                {
                    bool video3D = GetIs3DVideo();
					// The unknown type also copies the media size to PlayerVideoScreen again here,
					// not only in the one-time setup.
					PlayerVideoScreen.MediaHeight = PlayerMediaInfo.MediaHeight;
                    PlayerVideoScreen.MediaWidth = PlayerMediaInfo.MediaWidth;
                    screen.SetScreenRatio(getVideoRatio(video3D));
                    screen.SetMaterial(new UnityEngine.Material(UnityEngine.Shader.Find("Custom/3DPlayerShader")) { mainTexture = m_VideoTexture });
                }
                else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_180)
                {
                    {
                        screen.SetMaterial(new UnityEngine.Material(UnityEngine.Shader.Find("Custom/360PlayerShader")) { mainTexture = m_VideoTexture });
                    }
                }
                else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_360)
                {
                    screen.SetMaterial(new UnityEngine.Material(UnityEngine.Shader.Find("Custom/360PlayerShader")) { mainTexture = m_VideoTexture });
                }
            }
           
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
        {
            // On iOS the frame arrives as a native pointer. UpdateExternalTexture points the
            // existing Texture2D at it, so m_VideoTexture stays the same object and the material
            // check below can still compare by reference.
            nativeTex = IOSAPI.UpdateVideoTexture();
            if (nativeTex != IntPtr.Zero)
            {
                m_VideoTexture.UpdateExternalTexture(nativeTex);
                // iOS uses the _ios panoramic shader and 3DPlayerScreenShader and sets no screen
                // ratio; unknown, 180 and 360 fall through to the final else, and other types
                // leave the material unset.
                if (screen.mMaterial == null || (screen.mMaterial.mainTexture != m_VideoTexture))
                {
                    if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_DOWNUP ||
                        PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_UPDOWN ||
                        PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_LEFTRIGHT ||
                        PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_RIGHTLEFT)
                    {
                        screen.SetMaterial(new UnityEngine.Material(UnityEngine.Shader.Find("Custom/360PlayerShader_ios")) { mainTexture = m_VideoTexture });
                    }
                    else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_DOWNUP ||
                        PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_UPDOWN ||
                        PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_RIGHTLEFT ||
                        PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_LEFTRIGHT)
                    {
                        screen.SetMaterial(new UnityEngine.Material(UnityEngine.Shader.Find("Custom/360PlayerShader_ios")) { mainTexture = m_VideoTexture });

                    }
                    else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_DOWNUP ||
                        PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D ||
                        PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_RIGHTLEFT ||
                        PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_UPDOWN)
                    {
                        screen.SetMaterial(new UnityEngine.Material(UnityEngine.Shader.Find("Custom/3DPlayerScreenShader")) { mainTexture = m_VideoTexture });
                    }
                    else
                    {
                        if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_UNKNOW)
                        {
                            screen.SetMaterial(new UnityEngine.Material(UnityEngine.Shader.Find("Custom/3DPlayerScreenShader")) { mainTexture = m_VideoTexture });
                        }
                        else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_180)
                        {
                            screen.SetMaterial(new UnityEngine.Material(UnityEngine.Shader.Find("Custom/360PlayerShader_ios")) { mainTexture = m_VideoTexture });

                        }
                        else if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_360)
                        {
                            screen.SetMaterial(new UnityEngine.Material(UnityEngine.Shader.Find("Custom/360PlayerShader_ios")) { mainTexture = m_VideoTexture });
                        }
                    }
                }
            }
        }


        // Runs after the platform branches on every platform, so on Android the native update is
        // called twice per UpdateVideoTexture call.
        SDKNative.DeviceAPI.UpdateVideoTexture();
    }
}
