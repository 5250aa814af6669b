/*
 * Slide directions numbered 1 to 4; zero matches no member.
 */
namespace Pvr_UnitySDKAPI
{
	public enum Pvr_SlipDirection
	{
		SlideUp = 1,
		SlideDown,
		SlideRight,
		SlideLeft
	}
}
