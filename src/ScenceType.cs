/// <summary>
/// Three scene kinds numbered 0 to 2.
/// </summary>
public enum ScenceType
{
	Normal,
	Cinimal,
	Beach
}
