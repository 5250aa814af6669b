/// <summary>
/// 消息处理接口
/// </summary>
public interface IMsgHandle
{
    /// <summary>
    /// Called synchronously from MsgManager.SendMsg; the bundle can be null.
    /// </summary>
    void HandleMessage(MsgID id, Bundle bundle);
}
