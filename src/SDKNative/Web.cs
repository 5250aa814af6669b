/// <summary>
/// The service addresses that NetConstant.setWebServer reads from the device.
/// </summary>
public class Web
{
    /// <summary>
    /// Static fields shared by the whole app, with no logic of their own; each string and HomeBG is
    /// null, and ControlBasePort is 0, until something assigns them.
    /// </summary>
    public static string StatisticsServerURL;
    public static string MediaInformationRequestURL;
    public static string CloseForkURL;
    public static string MovieURL;
    public static string ControlBaseURL;
    public static int ControlBasePort;
    /// <summary>
    /// This field and the next two share names with the Structs fields, whose settings setWebServer
    /// copies in here.
    /// </summary>
    public static string HttpRedirectServerURL;
    public static string HttpPrefetsServerURL;
    public static string OTAServerURL;
    public static string ImagesServerURL;
    public static string[] HomeBG;
    public static string VipId;
    public static string MediaApiServerURL;
    public static string PayInfoServerURL;
    public static string PayApiServerUrl;
}
