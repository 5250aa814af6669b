// Stand-in for the headset's Android activity, its status side: battery, network, Bluetooth and the lark
// controller, the clock format, the signed-in user (from DEVICE_USER_* settings; VIP "0" unless a test sets
// it) and the analytics events the app hands over (recorded). Each change of state is reported to the app
// the way the device does, through a native message (and to the launcher's status bar, when one has
// registered). Not the device's code.
using System.Globalization;
using LitJson;

namespace Device
{
    public partial class VideoActivity
    {
        public float batteryLevel = 0.8f;
        /// <summary>1 charging, 0 not charging.</summary>
        public int batteryStatus;
        /// <summary>-1 no network, 1 mobile data, 2 Wi-Fi, as the Wi-Fi messages number them.</summary>
        public int networkType = 2;
        /// <summary>Android's Bluetooth state: 12 on, 10 off.</summary>
        public int bluetoothStatus = 12;
        /// <summary>The headset: 0 unknown, 1 lark1_1s, 2 lark2.</summary>
        public int larkType = int.Parse(Setting("DEVICE_HMD", "0"));
        public int handType;
        public bool hour12;
        public string userName = Setting("DEVICE_USER_NAME", "");
        public string token = Setting("DEVICE_USER_TOKEN", "");
        public string score = Setting("DEVICE_USER_SCORE", "");
        public string avatar = Setting("DEVICE_USER_AVATAR", "");
        public string vipLevel = "0";

        public float getBatteryLevel() { return batteryLevel; }
        public int getBatteryStatus() { return batteryStatus; }
        public int getNetworkType() { return networkType; }
        public int getBluetoothStatus() { return bluetoothStatus; }
        public int getLarkType() { return larkType; }
        public int getHandType() { return handType; }
        public bool is12HourFormat() { return hour12; }

        /// <summary>Empty when nobody is signed in on the device.</summary>
        public string getUserInfo()
        {
            if (userName == "" && token == "") return "";
            JsonData info = new JsonData();
            info["UserName"] = userName;
            info["Token"] = token;
            info["Score"] = score;
            info["VIPLevel"] = vipLevel;
            info["Avatar"] = avatar;
            return info.ToJson();
        }

        /// <summary>The same user as the stand-alone player asks for it: "login" (or "logout" when there is no
        /// token) at 0 and the token at 4, which it reads; the name, points and VIP level between them.</summary>
        [UnityEngine.JavaMethod("getUserInfo")]
        public string[] getUserInfoFields()
        {
            return new string[] { token == "" ? "logout" : "login", userName, score, vipLevel, token };
        }

        public void OnClickEvent(string eventId, string value, string json) { Record("OnClickEvent", eventId, value, json); }
        public void OnEvent(string eventId, string value) { Record("OnEvent", eventId, value); }

        // ---- what happens on the device, reported to the app ----

        public void ChangeBattery(int status, float level)
        {
            batteryStatus = status;
            batteryLevel = level;
            Send("Native_SendBatteryStatusToUnity", status + "|" + level.ToString(CultureInfo.InvariantCulture));
            TellStatus("Android_SendBatteryStatusToUnity", BatteryStatusCode());
            TellStatus("Android_SendBatteryLevelToUnity", BatteryPercent());
        }

        /// <summary>Network lost (-1), mobile data (1) or Wi-Fi (2); the message says 0, 1 or 2.</summary>
        public void ChangeNetwork(int type)
        {
            networkType = type;
            Send("Native_SendWifiStatusToUnity", type < 0 ? "0" : type.ToString());
            TellStatus("Android_SendWifiStatusToUnity", getWifiStatus());
        }

        public void ChangeBluetooth(bool on)
        {
            bluetoothStatus = on ? 12 : 10;
            Send("Native_SendBluetoothSwitchToUnity", bluetoothStatus.ToString());
            TellStatus("Android_SendBluetoothStatusToUnity", bluetoothStatus);
        }

        public void ChangeLark(bool connected)
        {
            Send("Native_SendLarkStatusToUnity", connected ? "0" : "-1");
        }

        public void ChangeToken(string newToken)
        {
            token = newToken;
            Send("Native_SendTokenToUnity", newToken);
        }

        public void PressBack()
        {
            Send("Android_BackbtnClick", "");
        }
    }
}
