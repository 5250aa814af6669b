/// <summary>
/// Toast codes for WingToastManager.Show(WingToastError): each is the message code
/// (Constant.MSG_*) whose text the toast shows.
/// </summary>
public enum WingToastError
{
    WELVAVIO_RT_NetUnavailable = Constant.MSG_NONETWORK
}
