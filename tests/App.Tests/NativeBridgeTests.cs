/*
 * Tests drive the app through a simulated device. Each starts a scene and pushes native messages
 * with Device.Send or Device's Change, adjust and Press calls. RunUntil and Engine.Frame step
 * frames until the app reacts, and the test then checks on-screen state or the calls the app made
 * back, recorded in Device.calls. Several tests first wait for inputManagerObject, the name the
 * app gave the device for its message receiver, before sending anything. The helpers read the
 * toast label, wait for the lobby's user panel and deliver NGUI clicks.
 */
using System.Linq;
using ContentService;
using UnityEngine;
using Xunit;

public class NativeBridgeTests : ServiceTest
{
    static string ToastText()
    {
        // Returns null when no toast object exists, so an assertion on the text fails as a
        // mismatch rather than a NullReferenceException.
        GameObject toast = SingleTon<WingToastManager>.Instance.ToastGameobj;
        return toast == null ? null : toast.GetComponent<ToastScreen>().mLabel.text;
    }

    // The lobby's user panel, once the lobby is there.
    static UserInfoScreen UserInfo()
    {
        RunUntil(() => Object.FindObjectOfType<UserInfoScreen>() != null);
        // The extra frame lets the panel, once found, run its first update before a test reads its
        // fields.
        Engine.Frame();
        return Object.FindObjectOfType<UserInfoScreen>();
    }

    static void Click(GameObject go)
    {
        // Sends the OnClick message NGUI would send for a tap, with no pointer or raycast
        // involved.
        UICamera.Notify(go, "OnClick", null);
    }

    [Fact]
    public void LaunchActionAtRunTimeOpensThePlayer()
    {
        Scenes.Start("0");
        RunUntil(() => SceneManager.instance.currentScene == SceneManager.SceneTypePrefabs.movie);

        // "360Video" both selects Player360 and moves the scene manager from the movie scene to
        // the player scene.
        Device.Send("Native_SendPlayerTypeToUnity", "360Video");
        RunUntil(() => SceneManager.instance.currentScene == SceneManager.SceneTypePrefabs.player);
        Assert.Equal(PlayerType.Player360, PlayerMain.playertype);

        // The same player type again only tells the device that Unity is ready.
        Device.Send("Native_GetAction", "3");
        // Action "3" leads to exactly one SetUnityReady call. Action "1" then switches to
        // Player3D, and Assert.Single checks that this switch did not report readiness a second
        // time.
        RunUntil(() => Device.calls.Contains("SetUnityReady()"));
        Device.Send("Native_GetAction", "1");
        RunUntil(() => PlayerMain.playertype == PlayerType.Player3D);
        Assert.Single(Device.calls, "SetUnityReady()");
    }

    [Theory]
    [InlineData("0", false)]
    [InlineData("2", true)]
    public void UserInfoComesFromTheDevice(string vipLevel, bool vip)
    {
        Device.userName = "Alice";
        Device.token = "token-alice";
        Device.score = "120";
        Device.vipLevel = vipLevel;
        Device.avatar = ContentServer.BaseUrl + "images/alice.png";
        Scenes.Start("0");
        // Waiting here makes sure the app has asked the device for its user info before the lobby
        // panel is inspected.
        RunUntil(() => Device.inputManagerObject == "VelbebexMsgReciver");
        UserInfoScreen screen = UserInfo();
        RunUntil(() => screen.ProfilePicture.GetComponent<UITexture>().mainTexture != null);

        Assert.Equal("Alice", screen.UserName.text);
        // The score is shown with the "积分" suffix appended to the device's value.
        Assert.Equal("120 积分", screen.UserScore.text);
        Assert.Equal(vip, screen.Vip.activeSelf);
        Assert.False(screen.UnloginPic.activeSelf);
        // A width of 16 shows that the avatar was fetched from the content server rather than left
        // as a placeholder.
        Assert.Equal(16, screen.ProfilePicture.GetComponent<UITexture>().mainTexture.width);

        // Confirms that a token change sent after startup still reaches UserData.
        Device.ChangeToken("token-bob");
        RunUntil(() => UserData.Token == "token-bob");
    }

    // A user info without a token is a signed-out user: a tap on the name asks to sign in.
    [Fact]
    public void UserWithoutTokenIsSignedOut()
    {
        Device.userName = "Alice";
        Scenes.Start("0");
        RunUntil(() => Object.FindObjectOfType<userLogin>() != null);
        Engine.Frame();
        userLogin badge = Object.FindObjectOfType<userLogin>();

        Assert.False(UserData.IsUserLogin);
        Click(badge.UserName.gameObject);
        Assert.Equal("Profile_ToLogin", ToastText());
    }

    [Fact]
    public void SettingsPanelChangesTheDevice()
    {
        Scenes.Start("0");
        RunUntil(() => Device.inputManagerObject == "VelbebexMsgReciver");
        UserInfoScreen screen = UserInfo();

        // Brightness opens the slider at 50%. One right step adds 10 points, giving 60%, and the
        // device receives 0.6.
        Click(screen.Brightness);
        Assert.Equal("50%", screen.ProgressText.text);
        Click(screen.RightIcon);
        RunUntil(() => screen.ProgressText.text == "60%");
        Assert.Equal(0.6f, Device.brightness, 3);

        Click(screen.Volume);
        Assert.Equal("50%", screen.ProgressText.text);
        // For volume, one left step from 50% gives 40%, and the device receives 0.4.
        Click(screen.LeftIcon);
        RunUntil(() => screen.ProgressText.text == "40%");
        Assert.Equal(0.4f, Device.volume, 3);
    }

    [Fact]
    public void StatusIconsFollowTheDevice()
    {
        Device.batteryStatus = 0;
        Device.batteryLevel = 0.57f;
        Device.networkType = 1;
        Scenes.Start("0");
        RunUntil(() => Device.inputManagerObject == "VelbebexMsgReciver");
        UserInfoScreen screen = UserInfo();
        Assert.Equal(0.57f, screen.BatteryProgress.fillAmount, 3);
        // With networkType 1 the Wi-Fi icon is "wi-fi_close"; after ChangeNetwork(2) it becomes
        // "wi-fi_3". Bluetooth starts open.
        Assert.Equal("wi-fi_close", screen.Wifi.spriteName);
        Assert.Equal("Bluetooth_open", screen.Bluetooth.spriteName);

        Device.ChangeBattery(1, 0.6f);
        Device.ChangeNetwork(2);
        Device.ChangeBluetooth(false);
        RunUntil(() => screen.Battery.spriteName == "ic_player_stat_charging");
        RunUntil(() => screen.Wifi.spriteName == "wi-fi_3" && screen.Bluetooth.spriteName == "Bluetooth_close");
        // The battery level of 0.6 reported by the device is stored as the percentage 60.
        Assert.Equal(60, VelbebexData.currentBatteryLevel);
    }

    // A volume change reported by the device shows the lobby's volume overlay.
    [Fact]
    public void DeviceVolumeShowsTheOverlay()
    {
        Scenes.Start("0");
        RunUntil(() => MoreManage.Instance != null);
        Device.adjustVolume(true);
        RunUntil(() => GameObject.Find("VolumeAjust(Clone)") != null);
        GameObject bar = GameObject.Find("VolumeAjust(Clone)/shoujiAjust");
        // After one volume raise, the overlay's bar fill and the stored volume both read 0.6, and
        // the panel is fully visible.
        Assert.Equal(0.6f, bar.GetComponentInChildren<UISprite>().fillAmount, 3);
        Assert.Equal(1f, bar.GetComponent<UIPanel>().alpha);
        Assert.Equal(0.6f, VelbebexData.currentVolume, 3);
    }

    // The player's small status bar: its battery in five steps of 20% (a full battery keeps the last
    // step); and its home volume bar, follow what the device reports.
    [Theory]
    [InlineData(0.1f, "electric_1")]
    [InlineData(0.45f, "electric_3")]
    [InlineData(1f, "electric_5")]
    public void StatusBarAndVolumeBarFollowTheDevice(float level, string sprite)
    {
        Device.batteryLevel = 0.9f;
        Scenes.Start("1");
        RunUntil(() => Object.FindObjectOfType<homeVolume>() != null);
        Engine.Frame();
        systmStatus status = Object.FindObjectOfType<systmStatus>();
        UISprite volume = Object.FindObjectOfType<homeVolume>().currentValue.GetComponent<UISprite>();
        Assert.Equal("electric_5", status.Battery.spriteName);
        Assert.Equal(89, volume.height);

        Device.ChangeBattery(0, level);
        Device.adjustVolume(true);
        // Waiting for the volume bar to grow from 89 to 106 also gives the battery change time to
        // arrive before its sprite is checked. For example, 0.45 falls in the third 20% step (0.4
        // to 0.6), which gives "electric_3".
        RunUntil(() => volume.height == 106);
        Assert.Equal(sprite, status.Battery.spriteName);
    }

    // The lark headset's volume 0..15 shows as one of seven steps, 3 in the middle.
    [Theory]
    [InlineData("14", 3)]
    [InlineData("2", -2)]
    [InlineData("99", 0)]
    public void LarkVolumeShowsItsStep(string volume, int offset)
    {
        Scenes.Start("0");
        RunUntil(() => Device.inputManagerObject == "VelbebexMsgReciver");
        Device.Send("VolumeChange", volume);
        RunUntil(() => GameObject.Find("LarkVolume(Clone)") != null);
        Transform dot = GameObject.Find("LarkVolume(Clone)").transform.Find("LarkHeadSet/LarkHeadSetPic/dot");
        // Each step moves the dot 100 × 0.88 / 7 ≈ 12.571, so "14" lands three steps right at
        // about 37.714. "99" is out of the 0..15 range and leaves the dot at the centre.
        Assert.Equal(100 * 0.88f / 7 * offset, dot.localPosition.x, 3);
    }

    [Fact]
    public void DeviceBackButtonQuits()
    {
        Scenes.Start("0");
        RunUntil(() => Device.inputManagerObject == "VelbebexMsgReciver");
        Device.PressBack();
        // A back press from the device ends in a quit request to the engine.
        RunUntil(() => Engine.quitRequested);
    }

    [Fact]
    public void AnalyticsEventsReachTheDevice()
    {
        Scenes.Start("0");
        RunUntil(() => Device.inputManagerObject == "VelbebexMsgReciver");
        // The play model must be set before the message, because the event payload is built from
        // its Mid and Title.
        SingletonForInstance<MovieData>.Instance.PlayModel = new HistoryModel();
        SingletonForInstance<MovieData>.Instance.PlayModel.Mid = "7";
        SingletonForInstance<MovieData>.Instance.PlayModel.Title = "Alps";
        Device.Send("Native_SendNonFluencyToUnity", "");
        RunUntil(() => Device.calls.Count > 0);
        Assert.Equal("OnClickEvent(playError, nonfluency, {\"list\":[{\"id\":\"mid\",\"value\":\"7\"},{\"id\":\"name\",\"value\":\"Alps\"}]})",
            Device.calls.Last());
    }
}
