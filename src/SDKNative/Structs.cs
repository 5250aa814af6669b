/// <summary>
/// Fixed service settings that setWebServer copies into Web; the device gives none of them.
/// </summary>
public class Structs
{
    public static int ControlSocketServerPort;
    public static string HttpRedirectServerURL = string.Empty;
    public static string HttpPrefetsServerURL = string.Empty;
    public static string OTAServerURL = string.Empty;
}
