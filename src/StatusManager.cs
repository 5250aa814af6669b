/*
 * Drives a status bar of wifi, bluetooth, message, battery and time indicators from Android-side
 * state. Awake names the receiver object, then asks the Android wrappers to report the current
 * bluetooth, wifi and time. Start finds the indicator objects and draws them from the shared Data
 * holders. After that, each public Android_Send method takes one string, stores it in Data where
 * that applies, and redraws the matching indicator. Each redraw skips an indicator whose object
 * was not found. An update that arrives before Start therefore only changes Data, and Init draws
 * it later.
 */
using UnityEngine;

public class StatusManager : MonoBehaviour {
    private GameObject objWifi;

    private GameObject objBluetooth;

    private GameObject objMessage;

    private GameObject objBattery;

    private GameObject objTime;
	public StatusManager ()
	{
	}
	
	private void Awake(){
        //设置安卓服务接收消息的gameobject
        PicoUnityActivity.CallObjectMethod("setUnityReceiveObjectName", new object[] { "statusbar" });

        //主动调用接口获取当前状态
        AndroidBluetooth bluetooth = new AndroidBluetooth();
        bluetooth.UpdateBluetoothStatus();

        AndroidWifi wifi = new AndroidWifi();
        wifi.UpdateWifiStatus();
        wifi.UpdateWifiLevel();

        AndroidTime time = new AndroidTime();
        time.UpdateTime();

	}

    private void Start()
    {
        // Init runs in Start rather than Awake, so the path lookups happen after the scene's
        // objects have run Awake.
        Init();

    }

    private void Init()
    {
        // Each path is looked up once. A missing path stays null, and its Update method then does
        // nothing.
        objWifi = GameObject.Find("statusbar/wifi");
        objBluetooth = GameObject.Find("statusbar/bluetooth");
        objMessage = GameObject.Find("statusbar/message");
        objBattery = GameObject.Find("statusbar/power");
        objTime = GameObject.Find("statusbar/timeText");

        // Draws from whatever Data already holds, including values that arrived between Awake and
        // Start.
        UpdateWifiStyle(Data.wifi);
        UpdateBluetoothStyle(Data.bluetooth);
        UpdateMessageStyle(Data.message);
        UpdateBatteryStyle(Data.battery);
        UpdateTimeStyle(Data.time);
    }

    private void UpdateWifiStyle(Wifi wifi)
    {
        if (objWifi != null)
        {
            // Disconnected hides the icon, and connected shows it with a texture chosen by level.
            // Any other status, including an unnamed integer cast from Android, shows the icon and
            // keeps its previous texture.
            switch (wifi.Status)
            {
                case WifiConnectionStatus.STATUS_DISCONNECTED:
                    objWifi.GetComponent<Renderer>().enabled = false;
                    break;
                case WifiConnectionStatus.STATUS_CONNECTED:
                    objWifi.GetComponent<Renderer>().enabled = true;
                    // The level is appended to the resource path: a level of 3 loads wifi_level_3
                    // from the zh-CN/Common/Status folder.
                    Texture texWifiLevel = Resources.Load("zh-CN/Common/Status/wifi_level_" + wifi.Level) as Texture;
                    objWifi.GetComponent<Renderer>().material.mainTexture = texWifiLevel;
                    break;
                default:
                    objWifi.GetComponent<Renderer>().enabled = true;
                    break;
            }
        }

    }

    private void UpdateBluetoothStyle(Bluetooth bluetooth)
    {
        if (objBluetooth != null)
        {
            // Only STATE_ON shows the icon; off and every other status hide it.
            switch (bluetooth.Status)
            {
                case BluetoothStatus.STATE_OFF:
                    objBluetooth.GetComponent<Renderer>().enabled = false;
                    break;
                case BluetoothStatus.STATE_ON:
                    objBluetooth.GetComponent<Renderer>().enabled = true;
                    break;
                default:
                    objBluetooth.GetComponent<Renderer>().enabled = false;
                    break;
            }
        }
    }

    private void UpdateMessageStyle(Message message)
    {
        if (objMessage != null)
        {
            // A zero or negative count hides the icon, and any positive count shows it. The number
            // itself is not displayed.
            if (message.Count<=0) objMessage.GetComponent<Renderer>().enabled = false;
            else objMessage.GetComponent<Renderer>().enabled = true;
        }
    }

    private void UpdateBatteryStyle(Battery battery)
    {
        if (objBattery != null)
        {
            // Statuses other than charging and discharging leave the current texture in place. The
            // percentage text below is set in every case.
            switch (battery.Status)
            {
                case BatteryStatus.BATTERY_STATUS_CHARGING:
                    Texture texCharge = Resources.Load("zh-CN/Common/Status/Battery_Charging") as Texture;
                    objBattery.GetComponent<Renderer>().material.mainTexture = texCharge;
                    break;
                case BatteryStatus.BATTERY_STATUS_DISCHARGING:
                    // Integer division maps 0-33 to 0, 34-67 to 1 and 68-100 to 2. For example, 50
                    // / 34 = 1 loads Battery_Level_1.
                    int level = battery.Level / 34;
                    Texture textLevel = Resources.Load("zh-CN/Common/Status/Battery_Level_" + level) as Texture;
                    objBattery.GetComponent<Renderer>().material.mainTexture = textLevel;
                    break;
            }
            // This text object is looked up by path on every call; it is not cached in Init.
            EasyFontTextMesh textBatteryLevel = GameObject.Find("statusbar/batteryText").GetComponent<EasyFontTextMesh>();
            textBatteryLevel.Text = battery.Level + "%";
        }
    }

    private void UpdateTimeStyle(string strTime)
    {
        if (objTime != null)
        {
            // The component is fetched by its type name as a string. If the object has no such
            // component, the text is left unchanged.
            Component com = objTime.GetComponent("EasyFontTextMesh");
            if (com != null)
            {
                EasyFontTextMesh text = com as EasyFontTextMesh;
                text.Text = strTime;
            }
        }
    }

    public void Android_SendWifiStatusToUnity(string state)
    {
        if (Data.wifi != null)
        {
            // int.Parse throws FormatException on non-numeric input. The parsed integer is cast
            // straight to the enum, so an unknown code reaches the default branch of
            // UpdateWifiStyle.
            Data.wifi.Status = (WifiConnectionStatus)(int.Parse(state));
        }
        UpdateWifiStyle(Data.wifi);
        Debug.Log("Android_SendWifiStatusToUnity" + state);
    }

    public void Android_SendWifiLevelToUnity(string level)
    {
        if (Data.wifi != null)
        {
            // The level is stored as given. UpdateWifiStyle only uses it while the stored status
            // is connected.
            Data.wifi.Level = int.Parse(level);
        }
        Debug.Log ("Android_SendWifiLevelToUnity" + level);
        UpdateWifiStyle(Data.wifi);
    }

    public void Android_SendBluetoothStatusToUnity(string status)
    {
        if (Data.bluetooth != null)
        {
            // An unknown integer code becomes an unnamed enum value, which UpdateBluetoothStyle
            // hides.
            Data.bluetooth.Status=(BluetoothStatus)(int.Parse(status));
        }
        UpdateBluetoothStyle(Data.bluetooth);
    }

    public void Android_SendBatteryStatusToUnity(string status)
    {
        if (Data.battery != null)
        {
            // Only charging and discharging change the icon; any other code just refreshes the
            // percentage text.
            Data.battery.Status = (BatteryStatus)(int.Parse(status));
        }
        Debug.Log(Data.battery.Status);
        UpdateBatteryStyle(Data.battery);
    }

    public void Android_SendBatteryLevelToUnity(string level)
    {
        if (Data.battery != null)
        {
            // A new level redraws the icon only while the stored status is discharging, but the
            // text always updates.
            Data.battery.Level = int.Parse(level);
        }
        Debug.Log(Data.battery.Level);
        UpdateBatteryStyle(Data.battery);
    }

    public void Android_SendTimeToUnity(string time)
    {
        // The time arrives as display text and is shown directly. This method does not write it to
        // Data.time.
        UpdateTimeStyle(time);
    }
}
