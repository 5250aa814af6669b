/*
 * Key codes numbered 1 to 5; zero matches no member.
 */
namespace Pvr_UnitySDKAPI
{
	public enum Pvr_KeyCode
	{
		APP = 1,
		TOUCHPAD,
		HOME,
		VOLUMEUP,
		VOLUMEDOWN
	}
}
