// Stand-in for the headset's Android activity: the calls the lobby makes (the signed-in user, the
// headset type, the usage analytics events). Not the device's code.
using System;

namespace Device
{
    public partial class VideoActivity
    {
        /// <summary>The signed-in user as the device's account service gives it (JSON); empty when nobody is signed in.</summary>
        public string userInfo = Setting("DEVICE_USER_INFO", "");
        /// <summary>The controller kit: 0 none (a phone headset), 1 lark1_1s, 2 lark2.</summary>
        public int larkType = int.Parse(Setting("DEVICE_LARK_TYPE", "0"));

        public string getUserInfo() { return userInfo; }
        public int getLarkType() { return larkType; }
        public void OnClickEvent(string eventId, string value, string json) { Record("OnClickEvent", eventId, value, json); }
        public void OnEvent(string eventId, string value) { Record("OnEvent", eventId, value); }
    }
}
