using System.IO;
using System.Linq;
using Device;
using Pvr_UnitySDKAPI;
using UnityEngine;
using Xunit;

public class PlayerTests : AppTest
{
    static VideoPlayerBase Player { get { return Object.FindObjectOfType<VideoPlayerBase>(); } }

    // Boots with the launcher's action and runs until the native player's video plays in the app.
    static void Play(string action)
    {
        Scenes.Start(action);
        RunUntil(() => Player != null && Player.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING);
    }

    // An object of the player's UI, by its path under "UI Root".
    static GameObject UI(string path)
    {
        return GameObject.Find("UI Root").transform.Find(path).gameObject;
    }

    // A click on an object under home_Panel.
    static void Click(string path)
    {
        UICamera.Notify(UI("home_Panel/" + path), "OnClick", null);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    static int Count(string call)
    {
        return Device.calls.Count(c => c == call);
    }

    // The launcher's action makes the player, which starts the native side, builds the screen
    // for the video's type, draws every frame and shows the title it reads from the device.
    [Theory]
    [InlineData("1", 1, PlayerType.Player3D, "PlayerLeftScreen")]
    [InlineData("2", 3, PlayerType.Player3603D, "Video_Player_3603D_Left")]
    [InlineData("3", 2, PlayerType.Player360, "Screen360(Clone)")]
    public void LaunchActionPlaysTheVideoOnItsScreen(string action, int movieType, PlayerType type, string screen)
    {
        Device.movieType = movieType;
        Device.title = "Sea";
        Play(action);
        Frames(5);

        Assert.Equal(type, PlayerMain.playertype);
        Assert.Equal(new[] { "InitNative()", "SetUnityActivity()", "InitJniManager()" },
            Device.calls.Where(c => c.StartsWith("Init") || c.StartsWith("SetUnityActivity")).ToArray());
        Assert.NotNull(GameObject.Find(screen).GetComponent<Renderer>().material.mainTexture);
        int drawn = Count("UpdateVideoTexture()");
        Frames(10);
        Assert.True(Count("UpdateVideoTexture()") >= drawn + 10);
        Assert.Equal("Sea", UI("status/name").GetComponent<UILabel>().text);
        Assert.Equal("Sea", MovieData.Instance.PlayModel.Title);
    }

    // Each control reaches the device with the value the code computes.
    [Theory]
    [InlineData("Home/playAndPause", 0, 1, "Pause()")]
    [InlineData("Home/nextEpisode", 0, 1, "playNextEpisode()")]
    [InlineData("Home/preEpisode", 0, 1, "playPrevEpisode()")]
    [InlineData("Home/nextEpisode", 2, 0, "playLocalVideoNoChangeScreenType(/sdcard/b.mp4, 0)")]
    [InlineData("Episode/episodes/episode2", 0, 1, "playOnlineEpisode(3)")]
    [InlineData("Art/arts/art3", 0, 2, "playOnlineEpisode(4)")]
    [InlineData("Definition/FHD", 0, 1, "setPlayVideoResolution(3)")]
    [InlineData("Format/360", 2, 0, "changePlayerWithMovieType(/sdcard/a.mp4, 2)")]
    [InlineData("More/hard", 2, 0, "setVideoCodecType(1)")]
    public void ControlsReachTheDevice(string control, int provider, int mediaType, string call)
    {
        Device.provider = provider;
        Device.mediaType = mediaType;
        // The device's local videos, for the local playlist.
        Device.videoDir = Path.Combine(Engine.persistentDataPath, "sdcard");
        Directory.CreateDirectory(Device.videoDir);
        File.WriteAllText(Path.Combine(Device.videoDir, "a.mp4"), "");
        File.WriteAllText(Path.Combine(Device.videoDir, "b.mp4"), "");
        Device.playUrl = Path.Combine(Device.videoDir, "a.mp4");
        call = call.Replace("/sdcard/", Device.videoDir + "/");
        Device.episodes = new[] { "Show 第1集", "Show 第2集", "Show 第3集", "Show 第4集" };
        Device.episode = 2;
        Device.title = "Show 第2集";
        Play("1");
        Frames(5);

        Click(control);
        RunUntil(() => Device.calls.Contains(call), 30);
    }

    // On a lark headset a press of A opens the control bar while no panel is shown, and a
    // press beside it hides the bar again. Holding A does not open the settings panel, which is
    // the recenter button's long press.
    [Fact]
    public void PressAOpensAndHidesTheControlBar()
    {
        Device.larkType = 1;
        Play("1");
        Frames(10);
        Input.PressButton("Submit");
        Frames(1);
        Assert.Equal(UIManager.PanelType.Home, UIManager.Instance.panelType);
        Assert.True(UI("home_Panel/Home/more").GetComponent<BoxCollider>().enabled);
        Frames(40);
        Assert.Equal(UIManager.PanelType.Home, UIManager.Instance.panelType);
        Input.ReleaseButton("Submit");
        Frames(20);
        Input.PressButton("Submit");
        Frames(1);
        Assert.Equal(UIManager.PanelType.None, UIManager.Instance.panelType);
    }

    // The bar and labels follow the player's progress; a click on the bar seeks to its share of
    // the duration, and right/left step 10 s from there.
    [Fact]
    public void ProgressBarFollowsThePlayerAndSeeks()
    {
        Play("1");
        Click("Home/playAndPause");
        RunUntil(() => Player.m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED);
        Device.Send("Native_VideoPlayingData", "30|120");
        Frames(1);
        Assert.Equal("00:00:30", UI("home_Panel/playLoading/currentTime").GetComponent<UILabel>().text);
        Assert.Equal("00:02:00", UI("home_Panel/playLoading/totalTime").GetComponent<UILabel>().text);
        Assert.Equal(140, UI("home_Panel/playLoading/timeBar").GetComponent<UISprite>().width);

        GameObject bar = UI("home_Panel/playLoading/bar");
        UICamera.Notify(bar, "OnHover", true);
        UICamera.lastHit = new RaycastHit { point = bar.transform.position + new Vector3(420, 0, 0) };
        Frames(1);
        UICamera.Notify(bar, "OnClick", null);
        Assert.Equal("SetSeekPosition(90)", Device.calls.Last(c => c.StartsWith("SetSeekPosition")));
        Frames(1);
        Assert.Equal("00:01:30", UI("home_Panel/playLoading/currentTime").GetComponent<UILabel>().text);

        Input.SetAxis("Horizontal", 1);
        Input.PressKey(KeyCode.RightArrow);
        Frames(1);
        Input.ReleaseKey(KeyCode.RightArrow);
        Frames(1);
        Assert.Equal("SetSeekPosition(100)", Device.calls.Last(c => c.StartsWith("SetSeekPosition")));
    }

    // The steps stop at the start and at the end of the video.
    [Theory]
    [InlineData("5|120", KeyCode.LeftArrow, -1, 0)]
    [InlineData("115|120", KeyCode.RightArrow, 1, 120)]
    public void StepsStopAtTheEnds(string progress, KeyCode key, float axis, int seek)
    {
        Play("1");
        Click("Home/playAndPause");
        RunUntil(() => Player.m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED);
        Device.Send("Native_VideoPlayingData", progress);
        Frames(1);
        Input.SetAxis("Horizontal", axis);
        Input.PressKey(key);
        Frames(1);
        Input.ReleaseKey(key);
        Frames(1);
        Assert.Equal("SetSeekPosition(" + seek + ")", Device.calls.Last(c => c.StartsWith("SetSeekPosition")));
    }

    // The More panel's backdrop, screen size, screenshot and calibration.
    [Fact]
    public void MorePanelSetsBackdropScreenSizeScreenshotAndCalibration()
    {
        Play("1");
        Click("More/beach");
        Assert.Equal("Beach", Device.settings["3DPlayerScene"]);
        Assert.True(GameObject.Find("Scene_Beach").activeSelf);

        GameObject size = UI("home_Panel/More/wholeScreen/bar");
        UICamera.Notify(size, "OnHover", true);
        UICamera.lastHit = new RaycastHit { point = size.transform.position + new Vector3(190, 0, 0) };
        Frames(1);
        UICamera.Notify(size, "OnClick", null);
        Assert.Equal(1.05f * 1.475f, GameObject.Find("Player2DScreen").transform.localScale.x, 3);

        SDKNative.instance.head.transform.localRotation = Quaternion.Euler(0, 40, 0);
        Click("More/calibration");
        Click("More/screenshot");
        RunUntil(() => SDKNative.instance.sdk.screenShots == 1, 200);
        Assert.Equal(Quaternion.identity, SDKNative.instance.head.transform.localRotation);
    }

    // The end dialog's back button releases the player and goes back to the scene before it,
    // or quits when there is none (a lark headset falls back to the lobby instead).
    [Theory]
    [InlineData(false, 0, false)]
    [InlineData(true, 0, true)]
    [InlineData(false, 1, true)]
    public void BackReleasesThePlayerAndLeaves(bool fromLobby, int larkType, bool toLobby)
    {
        Device.larkType = larkType;
        Device.duration = 2;
        UserInfoScreen lobbyInfo = null;
        if (fromLobby)
        {
            Scenes.Start("0");
            RunUntil(() => SceneManager.instance.currentScene == SceneManager.SceneTypePrefabs.movie);
            RunUntil(() => (lobbyInfo = Object.FindObjectOfType<UserInfoScreen>()) != null);
            Frames(1);
            Device.Send("Native_SendPlayerTypeToUnity", "3DVideo");
            RunUntil(() => Player != null && Player.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING);
        }
        else
        {
            Play("1");
        }
        RunUntil(() => GameObject.Find("Reload(Clone)") != null);
        Assert.Equal("Player_End", UI("Reload(Clone)/text").GetComponent<UILabel>().text);
        Frames(1);
        UISprite playerBattery = UI("status/battery").GetComponent<UISprite>();
        UICamera.Notify(UI("Reload(Clone)/back"), "OnClick", null);

        Assert.Contains("SetUnityDestory()", Device.calls);
        Assert.Equal(!toLobby, Engine.quitRequested);
        Assert.Equal(toLobby, SceneManager.instance.currentScene == SceneManager.SceneTypePrefabs.movie);
        if (!toLobby) return;
        // The player's status bar and the first lobby's user panel, both gone, no longer follow
        // the device.
        Device.ChangeBattery(1, 0.6f);
        Frames(2);
        Assert.NotEqual("ic_player_stat_charging", playerBattery.spriteName);
        if (fromLobby) Assert.NotEqual("ic_player_stat_charging", lobbyInfo.Battery.spriteName);
    }

    // A player error shows its message in the reload or confirm dialog, whose back leaves.
    [Theory]
    [InlineData("5", "FormatNotRecognition(Clone)", "Video_format_not_exist", "back")]
    [InlineData("4", "FormatNotRecognition(Clone)", "Player_Prepareing_failed", "back")]
    [InlineData("1", "ConfirmScreen", "Toast_Play_WLAN_Notice", "ConfirmBtn")]
    [InlineData("3", "ConfirmScreen", "Network_connection_failed", "CancelBtn")]
    public void PlayerErrorShowsItsDialog(string code, string dialog, string text, string back)
    {
        Play("1");
        Device.Send("CallbackMedaiPlayerErroEvent", code);
        RunUntil(() => GameObject.Find(dialog) != null, 700);
        Assert.Contains(GameObject.Find(dialog).GetComponentsInChildren<UILabel>(), l => l.text == text);
        Assert.True(VelbebexData.erroState);
        Frames(1);
        UICamera.Notify(GameObject.Find(dialog).transform.Find(back).gameObject, "OnClick", null);
        Assert.Contains("SetUnityDestory()", Device.calls);
    }

    // A phone call and taking the headset off pause the video; the call's end and putting
    // the headset on resume it.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void PhoneCallAndProximitySensorPauseAndResume(bool phone)
    {
        Play("1");
        if (phone) Device.Send("Android_SendPhoneStatusToUnity", "1");
        else Input.PressKey(KeyCode.Keypad8);
        RunUntil(() => Player.m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED);
        Input.Clear();
        if (phone) Device.Send("Android_SendPhoneStatusToUnity", "2");
        else Input.PressKey(KeyCode.Keypad7);
        RunUntil(() => Player.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING);
        Assert.Equal(1, Count("Pause()"));
        Assert.Equal(1, Count("Play()"));
    }

    // The first run on a lark2 headset shows the controller guide, stepped through with the
    // keys it asks for, then the lobby.
    [Fact]
    public void Lark2FirstRunStepsThroughTheGuide()
    {
        Device.larkType = 2;
        Scenes.Start("0");
        RunUntil(() => SceneManager.instance.currentScene == SceneManager.SceneTypePrefabs.lark2_guide);
        Assert.Equal(1, PlayerPrefs.GetInt("gaze11"));
        Lark2Instruction guide = Object.FindObjectOfType<Lark2Instruction>();

        foreach (Pvr_KeyCode key in new[] { Pvr_KeyCode.APP, Pvr_KeyCode.TOUCHPAD, Pvr_KeyCode.HOME })
        {
            Controller.PressKey(key);
            Frames(1);
            Controller.ReleaseKey(key);
            Frames(1);
        }
        Assert.True(guide.second.activeSelf);
        foreach (Pvr_KeyCode key in new[] { Pvr_KeyCode.VOLUMEUP, Pvr_KeyCode.VOLUMEDOWN })
        {
            Controller.PressKey(key);
            Frames(1);
            Controller.ReleaseKey(key);
        }
        Assert.True(guide.third.activeSelf);
        Controller.LongPressKey(Pvr_KeyCode.HOME);
        Frames(1);
        Controller.ReleaseKey(Pvr_KeyCode.HOME);
        RunUntil(() => guide.fourth.activeSelf, 60);
        Controller.PressKey(Pvr_KeyCode.TOUCHPAD);
        RunUntil(() => SceneManager.instance.currentScene == SceneManager.SceneTypePrefabs.movie, 30);
    }

    // Later runs show the reset screen, which a HOME long-press leaves for the scene asked for.
    [Fact]
    public void Lark2LaterRunsShowTheResetScreen()
    {
        Device.larkType = 2;
        PlayerPrefs.SetInt("gaze11", 1);
        Scenes.Start("1");
        RunUntil(() => SceneManager.instance.currentScene == SceneManager.SceneTypePrefabs.lark2_reset);
        Assert.True(SDKNative.instance.lark2recent.activeSelf);
        Assert.Null(Player);

        Controller.LongPressKey(Pvr_KeyCode.HOME);
        RunUntil(() => Player != null && Player.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING, 90);
        Assert.False(SDKNative.instance.lark2recent.activeSelf);
    }

    // The controller's HOME button releases the player and rebuilds the lobby.
    [Fact]
    public void ControllerHomeLeavesThePlayerForTheLobby()
    {
        Play("1");
        Controller.PressKey(Pvr_KeyCode.HOME);
        Frames(1);
        Controller.ReleaseKey(Pvr_KeyCode.HOME);
        RunUntil(() => SceneManager.instance.currentScene == SceneManager.SceneTypePrefabs.movie);
        Assert.Contains("SetUnityDestory()", Device.calls);
        Assert.Null(Player);
    }

    // The controller's volume key sets the device's volume, and the player shows its volume overlay
    // with the new volume.
    [Fact]
    public void VolumeKeyShowsTheOverlay()
    {
        Play("1");
        Controller.PressKey(Pvr_KeyCode.VOLUMEUP);
        Frames(1);
        Controller.ReleaseKey(Pvr_KeyCode.VOLUMEUP);
        GameObject bar = UI("home_Panel/Home/volumeChanged/shoujiAjust");
        RunUntil(() => bar.activeInHierarchy && bar.GetComponentInChildren<UISprite>().fillAmount == 0.6f);
        Frames(5);
        Assert.Equal(1f, bar.GetComponent<UIPanel>().alpha);
        Assert.Equal(0.6f, Device.volume, 3);
        Assert.False(Engine.log.Exists(l => l.StartsWith("Exception")));
    }

    // Key C, or the More panel's hand button on lark1_1s, opens the rear camera and pauses the
    // video; back closes it and the video goes on.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CameraSeeThroughPausesThePlayer(bool handButton)
    {
        Device.larkType = handButton ? 1 : 0;
        Play("1");
        if (handButton) Click("More/hand");
        else Input.PressKey(KeyCode.C);
        Frames(1);
        Assert.True(SceneManager.instance.IsCameraOpen);
        CameraManager camera = Object.FindObjectOfType<CameraManager>();
        Assert.Same(SDKNative.instance.head.transform, camera.transform.parent);
        Assert.True(((WebCamTexture)camera.GetComponentInChildren<Renderer>().material.mainTexture).isPlaying);
        RunUntil(() => Player.m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED);

        Input.Clear();
        Input.PressKey(KeyCode.Backspace);
        Frames(1);
        Assert.False(SceneManager.instance.IsCameraOpen);
        RunUntil(() => Player.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING);
        Assert.Null(Object.FindObjectOfType<CameraManager>());
    }
}
