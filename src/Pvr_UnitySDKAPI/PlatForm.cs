/*
 * Platforms numbered 1 to 4; zero matches no member.
 */
namespace Pvr_UnitySDKAPI
{
	public enum PlatForm
	{
		Android = 1,
		IOS,
		Win,
		Notsupport
	}
}
