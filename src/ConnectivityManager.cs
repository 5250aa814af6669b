/// <summary>
/// The network state the native getNetStatus reports: -1 with no network, otherwise the type of
/// the active connection as Android numbers it (0 mobile data, 1 Wi-Fi).
/// </summary>
public class ConnectivityManager
{
    public enum NetStatus
    {
        NetDisonnect = -1,
        MobileConnect = 0,
        NetConnect = 1
    }
}
