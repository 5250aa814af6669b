/// <summary>
/// Wi-Fi link state, with disconnected as 0 and connected as 1.
/// </summary>
public enum WifiConnectionStatus
{
	STATUS_DISCONNECTED,
	STATUS_CONNECTED
}
