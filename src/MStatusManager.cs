/*
 * Keeps the status bar in step with Android system state. Awake registers this object's name with
 * the Android activity and asks helper classes to report Bluetooth, battery, Wi-Fi and time. The
 * Android_Send* methods receive string payloads, parse them into the shared Data objects and
 * update the NGUI sprites and label. Start applies whatever values Data already holds.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MStatusManager : MonoBehaviour
{

    /// <summary>
    /// 头部状态栏 　图标显示隐藏显示状态 : )
    /// hiddenAlpha 隐藏后对应的透明度
    /// showAlpha   显示后对应的透明度
    /// </summary>
    float hiddenAlpha = 0f;
    float showAlpha = 1f;
    public UISprite uiWifi;　　//Wifi的引用
    public UISprite uiBluetooth;　//蓝牙的引用
    public UISprite uiBattery;　　//电池电量的引用
    public UILabel uiTime;　　 //时间的引用

    public void Android_SendWifiStatusToUnity(string state)
    {
        if (Data.wifi != null)
        {
            // The payload is the enum's integer value, and int.Parse throws on non-numeric text.
            Data.wifi.Status = (WifiConnectionStatus)int.Parse(state);
        }
        UpdateWifiStyle(Data.wifi);
        Debug.Log("Android_SendWifiStatusToUnity" + state);
    }

    public void Android_SendWifiLevelToUnity(string level)
    {
        if (Data.wifi != null) {
            Data.wifi.Level = int.Parse(level);
        }
        Debug.Log("Android_SendWifiLevelToUnity" + level);
        UpdateWifiStyle(Data.wifi);
    }

    public void Android_SendBluetoothStatusToUnity(string status)
    {
        if (Data.bluetooth != null) {
            Data.bluetooth.Status = (BluetoothStatus)int.Parse(status);
        }
        UpdateBluetoothStyle(Data.bluetooth);
    }

    public void Android_SendBatteryStatusToUnity(string status)
    {
        if (Data.battery != null) {
            Data.battery.Status = (BatteryStatus)int.Parse(status);
        }
        Debug.Log(Data.battery.Status);
        UpdateBatteryStyle(Data.battery);
    }

    public void Android_SendBatteryLevelToUnity(string level)
    {
        if (Data.battery != null) {
            Data.battery.Level = int.Parse(level);
        }
        Debug.Log(Data.battery.Level);
        UpdateBatteryStyle(Data.battery);

    }

    public void Android_SendTimeToUnity(string time)
    {
        UpdateTimeStyle(time);
    }

    private void Awake()
    {
        PicoUnityActivity.CallObjectMethod("setUnityReceiveObjectName", this.gameObject.name);
        new AndroidBluetooth().UpdateBluetoothStatus();
        new AndroidBattery().UpdateBatteryStatus();
        new AndroidWifi().UpdateWifiStatus();
        new AndroidWifi().UpdateWifiLevel();
        new AndroidTime().UpdateTime();
    }

    void Start () {
        Init();
    }

    private void Init()
    {
        UpdateWifiStyle(Data.wifi);
        UpdateBluetoothStyle(Data.bluetooth);
        UpdateMessageStyle(Data.message);
        UpdateBatteryStyle(Data.battery);
        UpdateTimeStyle(Data.time);
    }

    //修改Wifi图标
    private void UpdateWifiStyle(Wifi wifi)
    {
        if (uiWifi != null) {
            // Connected shows the icon with a sprite chosen by signal level, disconnected hides
            // it, and any other status keeps it visible without changing the sprite.
            switch (wifi.Status) {
                case WifiConnectionStatus.STATUS_DISCONNECTED:
                    uiWifi.alpha = hiddenAlpha;
                    break;
                case WifiConnectionStatus.STATUS_CONNECTED:
                    uiWifi.alpha = showAlpha;
                    //根据wifi强度改变图片
                    uiWifi.spriteName = "icons_system-wifi_" + (wifi.Level);
                    break;
                default:
                    uiWifi.alpha = showAlpha;
                    break;
            }
        }
    }

    /// <summary>
    /// 修改蓝牙图标
    /// </summary>
    /// <param name="bluetooth"></param>
    private void UpdateBluetoothStyle(Bluetooth bluetooth)
    {
        if (uiBluetooth != null) {
            // Only STATE_OFF hides the icon; every other status shows it.
            switch (bluetooth.Status) {
                case BluetoothStatus.STATE_OFF:
                    uiBluetooth.alpha = hiddenAlpha;
                    break;
                case BluetoothStatus.STATE_ON:
                    uiBluetooth.alpha = showAlpha;
                    break;
                default:
                    uiBluetooth.alpha = showAlpha;
                    break;
            }
        }
    }

    private void UpdateMessageStyle(Message message)
    {

    }

    /// <summary>
    /// 电池充电和不充电的电量的显示　
    /// </summary>
    /// <param name="battery"></param>
    private void UpdateBatteryStyle(Battery battery)
    {
        if (uiBattery != null) {
            // Statuses other than the three listed leave the current sprite unchanged.
            switch (battery.Status) {
                case BatteryStatus.BATTERY_STATUS_CHARGING:
                    uiBattery.spriteName = "icons_system-battery_charging";
                    break;
                case BatteryStatus.BATTERY_STATUS_DISCHARGING:
                case BatteryStatus.BATTERY_STATUS_NOT_CHARGING:
                    // Integer division splits the level into three sprites: 0–33 gives 0, 34–67
                    // gives 1, and 68–100 gives 2 (100/34 = 2).
                    int level = battery.Level / 34;
                    uiBattery.spriteName = "icons_system-battery_" + level;
                    break;
            }
        }
    }

    /// <summary>
    /// 修改时间的不确定显示问题　
    /// </summary>
    /// <param name="strTime"></param>
    private void UpdateTimeStyle(string strTime)
    {
        if (uiTime != null) {
            // The text is shown exactly as the Android side formats it.
            uiTime.text = strTime;
        }
    }
}
