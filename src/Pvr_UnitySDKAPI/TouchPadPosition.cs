/*
 * Both fields are static, so every instance shares one x and y pair.
 */
namespace Pvr_UnitySDKAPI
{
	public struct TouchPadPosition
	{
		public static int x;

		public static int y;
	}
}
