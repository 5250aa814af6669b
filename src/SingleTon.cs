/// <summary>
/// Lazily creates one shared T with its parameterless constructor on the first read of Instance,
/// and returns that object afterwards.
/// </summary>
public class SingleTon<T> where T : new()
{
    private static T _instance = default(T);
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
#pragma warning disable
                T tType = default(T);
                _instance = tType == null ? new T() : tType;
#pragma warning restore
            }
            return _instance;
        }
    }
}
