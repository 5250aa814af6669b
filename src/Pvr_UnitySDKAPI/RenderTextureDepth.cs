/*
 * Values written in hex: 0x10 is 16 and 0x18 is 24, matching the names.
 */
namespace Pvr_UnitySDKAPI
{
	public enum RenderTextureDepth
	{
		BD_0 = 0,
		BD_16 = 0x10,
		BD_24 = 0x18
	}
}
