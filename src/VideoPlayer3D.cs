/*
 * Binds decoded video frames to the player screen. UpdateVideoTexture rebuilds the screen's ratio,
 * its 2D or 3D mode and its material only when the material is missing or shows another texture.
 * Then, on every call, it pulls a native texture pointer from SDKNative.DeviceAPI and points
 * m_VideoTexture at it.
 */
using UnityEngine;
using System;

public class VideoPlayer3D : VideoPlayerBase
{
		IntPtr 					nativeTex = (IntPtr)0;

		void Start ()
		{
				BaseStart ();
		}

		
		protected override void UpdateVideoTexture ()
		{
				if (screen != null) {
						// This check makes the screen setup run once per texture change rather
						// than on every call.
						if (screen.mMaterial == null || screen.mMaterial.mainTexture != m_VideoTexture) {
							
								bool is3DVideo = GetIs3DVideo();
                            
                                PlayerVideoScreen.MediaHeight = PlayerMediaInfo.MediaHeight;
                                PlayerVideoScreen.MediaWidth = PlayerMediaInfo.MediaWidth;
                                screen.SetScreenRatio(getVideoRatio(is3DVideo));
								screen.InitScreen (is3DVideo ? PlayerConstants.ScreenType.ScreenType3D : PlayerConstants.ScreenType.ScreenType2D);

								// On Android the custom shader is used only if the device supports
								// it; otherwise the existing material stays.
								if (Application.platform == RuntimePlatform.Android) {
                                    if (Shader.Find("Custom/3DPlayerShader").isSupported)
                                    {
                                        Debug.Log("[oskar] SetMaterial");
                                        screen.SetMaterial(new Material(Shader.Find("Custom/3DPlayerShader")) { mainTexture = m_VideoTexture });
                                    }
                                }
                                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                                {
										
										nativeTex = IOSAPI.UpdateVideoTexture ();
							
										
										if (nativeTex != (IntPtr)0) {
												m_VideoTexture.UpdateExternalTexture (nativeTex);
										}
										
										screen.SetMaterial (new Material (Shader.Find ("Custom/3DPlayerScreenShader")) { mainTexture = m_VideoTexture });
    
								}
						}
				}

				nativeTex = SDKNative.DeviceAPI.UpdateVideoTexture ();

				// A zero pointer is skipped, leaving the texture on its previous external source.
				if (nativeTex != (IntPtr)0) {
						m_VideoTexture.UpdateExternalTexture (nativeTex);
				}


		}

		void OnDestroy ()
		{
				// DestroyImmediate frees the video texture as soon as this component is destroyed.
				DestroyImmediate (m_VideoTexture);
		}
}
