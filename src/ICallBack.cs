/// <summary>
/// http 请求回调
/// </summary>
public interface ICallBack
{
    /// <summary>
    /// One overload carries a key so that a single handler can tell several requests apart.
    /// </summary>
    void httpCallBack(string key, string result);
    void httpCallBack(string result);
}
