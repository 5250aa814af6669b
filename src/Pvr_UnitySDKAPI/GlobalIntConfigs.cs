/*
 * Keys for integer settings, numbered 0 to 4 in order.
 */
namespace Pvr_UnitySDKAPI
{
	public enum GlobalIntConfigs
	{
		EYE_TEXTURE_RESOLUTION0,
		EYE_TEXTURE_RESOLUTION1,
		SEENSOR_COUNT,
		ABILITY6DOF,
		PLATFORM_TYPE
	}
}
