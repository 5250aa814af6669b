/// <summary>
/// Video resolutions numbered 0 to 5, with NULL as zero.
/// </summary>
public enum VideoResolutionType
{
	PVR_RESOLUTION_NULL,
	PVR_RESOLUTION_SD,
	PVR_RESOLUTION_HD,
	PVR_RESOLUTION_FHD,
	PVR_RESOLUTION_2K,
	PVR_RESOLUTION_4K
}
