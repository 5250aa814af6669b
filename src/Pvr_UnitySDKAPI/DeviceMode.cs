/*
 * Device models numbered 0 to 4, with Other last.
 */
namespace Pvr_UnitySDKAPI
{
	public enum DeviceMode
	{
		PicoNeoDK,
		PicoNeoDKS,
		PicoNeoCV,
		Goblin,
		Other
	}
}
