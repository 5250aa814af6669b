// Stand-in for the headset's Android activity, the side that an older launcher version of the app calls
// (PicoUnityActivity.CallObjectMethod): the installed apps and games, the quick settings (Wi-Fi,
// Bluetooth, brightness and volume in percent, message notices), the status the launcher's status bar
// reads (battery, clock, Wi-Fi) and reports to the object it registers, the launcher's sections and
// exits (recorded), and the app update's download (a Transfer). Not the device's code.
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Device
{
    public partial class VideoActivity
    {
        public class InstalledApp
        {
            public string packageName;
            public string label;
            /// <summary>The icon as PNG bytes.</summary>
            public byte[] icon;
        }

        /// <summary>The installed apps, in the launcher's order.</summary>
        public readonly List<InstalledApp> apps = new List<InstalledApp>();
        /// <summary>The device's game table (the rows queryAllGamesInDB answers, upper-case keys).</summary>
        public readonly List<Dictionary<string, object>> gameDb = new List<Dictionary<string, object>>();
        /// <summary>A game's download state by game id (0 waiting ... 4 completed); none is known by default.</summary>
        public readonly Dictionary<string, int> gameStates = new Dictionary<string, int>();
        /// <summary>The Wi-Fi signal, 0 to 4.</summary>
        public int wifiLevel = 3;
        public bool receiveInfo = true;
        public string versionName = "1.0.4";
        /// <summary>The launcher's receivers of the status and settings messages.</summary>
        public string statusReceiver, settingsReceiver;
        /// <summary>The update's download tasks by id.</summary>
        public readonly Dictionary<long, Transfer> downloadTasks = new Dictionary<long, Transfer>();
        long lastTaskId;

        public int GetAppCount() { return apps.Count; }

        /// <summary>A page of nine apps (pages from 1), as "package,label" joined by '&amp;'.</summary>
        public string GetAppInfoByPager(string page)
        {
            List<string> infos = new List<string>();
            int first = (int.Parse(page) - 1) * 9;
            for (int i = Math.Max(first, 0); i < apps.Count && i < first + 9; i++)
                infos.Add(apps[i].packageName + "," + apps[i].label);
            return string.Join("&", infos);
        }

        public byte[] GetIcon(string packageName)
        {
            foreach (InstalledApp app in apps)
                if (app.packageName == packageName) return app.icon;
            return null;
        }

        public bool checkIfAppInstalled(string packageName) { return GetIcon(packageName) != null; }
        public void openApplication(string packageName) { Record("openApplication", packageName); }
        public int getGameState(string gameId) { int s; return gameStates.TryGetValue(gameId, out s) ? s : -1; }
        public string queryAllGamesInDB() { return JsonMapper.ToJson(gameDb); }

        public int getCurrentAction() { int action; return int.TryParse(launchAction, out action) ? action : 0; }
        public void startSettings() { Record("startSettings"); }
        public void backToLastAction() { Record("backToLastAction"); }
        public void backToHome() { Record("backToHome"); }
        public void exitFromPico() { Record("exitFromPico"); Application.Quit(); }

        // ---- quick settings ----

        public void OpenWifi() { ChangeNetwork(2); }
        public void CloseWifi() { ChangeNetwork(-1); }
        public void OpenBluetooth() { ChangeBluetooth(true); }
        public void CloseBluetooth() { ChangeBluetooth(false); }
        /// <summary>Four steps of brightness, 1 to 4.</summary>
        public void BrightnessSwitch(int level) { setBrightness(level / 4f); }
        public void setBrightness(int percent) { setBrightness(percent / 100f); }
        public void setVolume(int percent) { setVolume(percent / 100f); }
        [JavaMethod("getBrightness")]
        public int getBrightnessPercent() { return (int)Math.Round(brightness * 100); }
        [JavaMethod("getVolume")]
        public int getVolumePercent() { return (int)Math.Round(volume * 100); }
        /// <summary>The volume in the headset's 16 steps.</summary>
        public int getLarkVolume() { return (int)Math.Round(volume * 15); }
        public bool setReceiveInfo(bool on) { receiveInfo = on; return true; }
        public void setUnityReceiveObjectName(string name) { statusReceiver = name; }
        public void setUnityReceiveSettingsObjectName(string name) { settingsReceiver = name; }

        // ---- status, as the launcher reads it ----

        /// <summary>Android's battery status (2 charging, 3 discharging) and the level in percent: "3#80".</summary>
        public string getBatteryInfo() { return BatteryStatusCode() + "#" + BatteryPercent(); }
        public string getDateTime() { return DateTime.Now.ToString(hour12 ? "hh:mm" : "HH:mm"); }
        /// <summary>1 connected to Wi-Fi, 0 not.</summary>
        public int getWifiStatus() { return networkType == 2 ? 1 : 0; }
        public int getWifiLevel() { return wifiLevel; }

        int BatteryStatusCode() { return batteryStatus == 1 ? 2 : 3; }
        int BatteryPercent() { return (int)Math.Round(batteryLevel * 100); }

        /// <summary>A message to the launcher's status bar, when one has registered.</summary>
        void TellStatus(string method, object arg)
        {
            if (statusReceiver != null) com.unity3d.player.UnityPlayer.UnitySendMessage(statusReceiver, method, arg.ToString());
        }

        // ---- the app's update ----

        public string getVersionName() { return versionName; }

        public long downloadFile(string url, string fileName, int type)
        {
            Record("downloadFile", url, fileName, type);
            Transfer t = new Transfer(url, DownloadFile(fileName), null);
            downloadTasks[++lastTaskId] = t;
            t.Start(netSpeed);
            return lastTaskId;
        }

        public void notifyNewVersion(string version, string url, long taskId, string md5, int type)
        {
            Record("notifyNewVersion", version, url, taskId, md5, type);
        }

        /// <summary>Bytes so far, bytes in all and Android's download status (2 running, 8 done, 16 failed).</summary>
        public int[] getDownloadTaskStatus(long taskId)
        {
            Transfer t;
            return downloadTasks.TryGetValue(taskId, out t) ? new int[] { (int)t.current, (int)t.total, t.status } : new int[] { -1, -1, -1 };
        }

        /// <summary>Stops the task and removes its file.</summary>
        public int removeDownloadTask(long taskId)
        {
            Transfer t;
            if (!downloadTasks.TryGetValue(taskId, out t)) return 0;
            t.Delete();
            downloadTasks.Remove(taskId);
            return 1;
        }
    }
}
