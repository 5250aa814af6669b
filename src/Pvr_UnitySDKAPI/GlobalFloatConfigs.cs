/*
 * Keys for float settings: IPD is 0, FOV is 1.
 */
namespace Pvr_UnitySDKAPI
{
	public enum GlobalFloatConfigs
	{
		IPD,
		FOV
	}
}
