/*
 * Each member's value equals the number in its name: 1, 2, 4 or 8.
 */
namespace Pvr_UnitySDKAPI
{
	public enum RenderTextureAntiAliasing
	{
		X_1 = 1,
		X_2 = 2,
		X_4 = 4,
		X_8 = 8
	}
}
