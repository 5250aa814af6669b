using static SDKNative;

public class SharedPreference
{
    /// <summary>
    /// 保存本地存储
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public static void StoreValueToSharedPreference(string key, string value)
    {
        #if UNITY_EDITOR
        #else
        DeviceAPI.WriteSetting(key,value);
        #endif
    }
    /// <summary>
    /// 读取或者写入值默认值本地存储
    /// </summary>
	public static string ReadValueandStoreNowValue(string key,string defValue)
    {
        string value = null;

#if UNITY_EDITOR
#else
        value = DeviceAPI.ReadSetting(key);
#endif

        if (value == null || value==string.Empty)
        {
            value = defValue;


#if UNITY_EDITOR
#else
            DeviceAPI.WriteSetting(key, value);
#endif

        }
        return value;
    }
}
