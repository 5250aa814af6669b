// Stand-in for the headset's Android activity, which the app reaches through AndroidJavaObject calls
// (src/AndroidAPI.cs names them) and which answers through UnityPlayer.UnitySendMessage. It keeps the
// device's state, takes its settings from the environment (DEVICE_*), and plays the launcher: the first
// object that registers with setInputManagerObject is sent Native_GetAction with the launch action.
// Not the device's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using com.unity3d.player;

namespace Device
{
    public partial class VideoActivity
    {
        public string serverUrl = Setting("DEVICE_SERVER_URL", "");
        public string imageUrl = Setting("DEVICE_IMAGE_URL", Setting("DEVICE_SERVER_URL", ""));
        public string language = Setting("DEVICE_LANGUAGE", "en");
        public string launchAction = Setting("DEVICE_ACTION", "0");
        public float volume = 0.5f;
        public float brightness = 0.5f;
        public bool wlanAllow = true;
        public readonly Dictionary<string, string> settings = new Dictionary<string, string>();
        public string inputManagerObject;
        /// <summary>What the app asked of the device, as "name(arg, ...)", for a run or a test to read.</summary>
        public readonly List<string> calls = new List<string>();
        bool launched;

        public VideoActivity()
        {
            settings["apikey"] = Setting("DEVICE_APIKEY", "");
        }

        static string Setting(string name, string fallback)
        {
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }

        void Record(string name, params object[] args)
        {
            calls.Add(name + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>A native message to the object registered with setInputManagerObject.</summary>
        public void Send(string method, string arg)
        {
            if (inputManagerObject == null) return;
            UnityPlayer.UnitySendMessage(inputManagerObject, method, arg);
        }

        public void setInputManagerObject(string name)
        {
            inputManagerObject = name;
            if (name != null && !launched)
            {
                launched = true;
                UnityPlayer.UnitySendMessage(name, "Native_GetAction", launchAction);
            }
        }

        public string getLanguage() { return language; }
        public bool isWlanAllow() { return wlanAllow; }
        public float getVolume() { return volume; }
        public float getBrightness() { return brightness; }
        /// <summary>The device reports each new volume and brightness to the app.</summary>
        public void setVolume(float value)
        {
            volume = Math.Clamp(value, 0f, 1f);
            Send("Native_SendVolumeToUnity", volume.ToString(CultureInfo.InvariantCulture));
        }
        public void setBrightness(float value)
        {
            brightness = Math.Clamp(value, 0f, 1f);
            Send("Native_SendBrightnessToUnity", brightness.ToString(CultureInfo.InvariantCulture));
        }
        public void adjustVolume(bool up) { setVolume(volume + (up ? 0.1f : -0.1f)); }
        public void adjustBrightness(bool up) { setBrightness(brightness + (up ? 0.1f : -0.1f)); }
        public string readSetting(string key) { string v; return settings.TryGetValue(key, out v) ? v : ""; }
        public void writeSetting(string key, string value) { settings[key] = value; }
        public void quitActivity() { UnityEngine.Application.Quit(); }

        public string getServerMapURL() { return serverUrl; }
        public string getApiMapURL() { return serverUrl; }
        public string getApiMapHttpsURL() { return serverUrl; }
        public string getCctpServerURL() { return serverUrl; }
        public string getImageMapURL() { return imageUrl; }
        public string getCpId() { return ""; }
        public string getMediaApiServerURL() { return serverUrl; }
        public string getPayInfoServerURL() { return serverUrl; }
        public string getPayApiServerURL() { return serverUrl; }
    }
}
