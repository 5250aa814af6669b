using System.Collections.Generic;
/// <summary>
/// 消息数据: the values a message carries, by key.
/// </summary>
public class Bundle
{
    Dictionary<string, object> values = new Dictionary<string, object>();

    public void SetValue<T>(string key, T value)
    {
        values[key] = value;
    }

    /// <summary>
    /// A key that was never set gives the type's default.
    /// </summary>
    public T GetValue<T>(string key)
    {
        object value;
        if (values.TryGetValue(key, out value))
            return (T)value;
        return default(T);
    }
}
