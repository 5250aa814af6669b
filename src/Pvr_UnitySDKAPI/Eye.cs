/*
 * Two eyes: LeftEye is 0, RightEye is 1.
 */
namespace Pvr_UnitySDKAPI
{
	public enum Eye
	{
		LeftEye,
		RightEye
	}
}
