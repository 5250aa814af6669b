/*
 * Controller states, with ERROR at -1 and Connected at zero.
 */
namespace Pvr_UnitySDKAPI
{
	public enum ControllerState
	{
		ERROR = -1,
		Connected,
		Connecting,
		DisConnected
	}
}
