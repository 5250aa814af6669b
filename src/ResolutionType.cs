/// <summary>
/// Resolutions numbered 0 to 3, with unknown as zero.
/// </summary>
public enum ResolutionType
{
	PVR_RESOLUTION_UNKNOWN,
	PVR_RESOLUTION_720P,
	PVR_RESOLUTION_1080P,
	PVR_RESOLUTION_HD
}
