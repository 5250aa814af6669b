/*
 * Two commands numbered 12 and 13.
 */
namespace Pvr_UnitySDKAPI
{
	public enum DeviceCommand
	{
		SET_PICO_NEO_HMD_BRIGHTNESS = 12,
		SET_PICO_NEO_HMD_SLEEPDELAY
	}
}
