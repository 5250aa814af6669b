using System.IO;
using ContentService;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs of the older versions D (the stand-alone player) and E (the photo viewer), run on the
/// objects their scenes hold (built here, as no route of the program reaches them).
/// </summary>
public class StandaloneViewerTests : ServiceTest
{
    // D: the 360 player plays the intent's video through the native player objects; the time
    // label follows it, PlayAndPause pauses and Forward seeks 30 s. Past 30 s of video, and again
    // when the user leaves the app, a signed-in user's play time goes to the service, which
    // answers it.
    [Fact]
    public void PlayerPlaysPausesSeeksAndSendsThePlayTime()
    {
        Device.token = "token-alice";
        Device.userName = "alice";
        Device.mid = "9";
        Device.title = "The Quiet House";
        PlayerVideoPlayer player = OpenPlayer();
        RunUntil(() => Label("VideoCurrentTimeText") == "00:00:02");
        Assert.Equal("The Quiet House", Label("VideoNameText"));
        Assert.Contains("VRPlayerInMediaPlayer.initMediaPlayer(" + Device.playUrl + ")", Device.calls);

        long seconds = PauseAndSeek(player);
        RunUntil(() => ContentServer.RequestsTo("addMediumHistory").Count == 1);
        player.SendMessage("OnApplicationPause", true);
        RunUntil(() => Engine.log.FindAll(l => l == "addMediumHistory to server result:success").Count == 2);

        ServerRequest request = ContentServer.RequestsTo("addMediumHistory")[1];
        Assert.Equal("token-alice", request.Field("token"));
        Assert.Equal("9", request.Field("mediumid"));
        Assert.Equal(seconds.ToString(), request.Field("playtime"));
        Assert.DoesNotContain(Device.calls, c => c.StartsWith("updateVideoPlayedTimeToDB"));
    }

    // D: a guest's play time is kept on the device instead, and the next start of the player
    // goes on from there.
    [Fact]
    public void GuestPlayTimeIsKeptOnTheDeviceAndResumed()
    {
        PlayerVideoPlayer player = OpenPlayer();
        RunUntil(() => Label("VideoCurrentTimeText") == "00:00:01");
        long seconds = PauseAndSeek(player);
        RunUntil(() => Device.calls.Contains("updateVideoPlayedTimeToDB(" + seconds + ")"));

        player = OpenPlayer();
        RunUntil(() => player.getTime() > seconds * 1000);
        Assert.Contains("VRPlayerInMediaPlayer.setTime(" + seconds * 1000 + ")", Device.calls);
        Assert.Empty(ContentServer.RequestsTo("addMediumHistory"));
    }

    // The PlayAndPause button pauses the player (its sprite then shows "play") and Forward moves
    // it 30 s on: the second it is at.
    static long PauseAndSeek(PlayerVideoPlayer player)
    {
        UICamera.Notify(GameObject.Find("UI Root/PlayAndPause"), "OnClick", null);
        Engine.Frame();
        Assert.Equal("360_play_normal", GameObject.Find("UI Root/PlayAndPause").GetComponent<UISprite>().spriteName);
        long paused = player.getTime();
        UICamera.Notify(GameObject.Find("UI Root/Forward"), "OnClick", null);
        Assert.Equal(paused + 30000, player.getTime());
        return player.getTime() / 1000;
    }

    // E: the photo viewer lists the device's albums and shows each picture of them in its grid,
    // loaded from the files; the 2D button asks the device for the flat viewer.
    [Fact]
    public void PhotoViewerListsTheAlbumsAndLoadsTheirPictures()
    {
        Photo("Beach/a.png", 4);
        Photo("Beach/b.png", 8);
        Photo("City/c.jpg", 16);
        ImageConstant.CACHE_FILE_PATH = Engine.persistentDataPath + "/ImageCache/";
        UIGrid grid = null;
        Open(() =>
        {
            grid = new GameObject("ImageListGrid").AddComponent<UIGrid>();
            new GameObject("ImageMain").AddComponent<ImageMainController>();
            GameObject panel = new GameObject("MainImagePanel");
            Scenes.Child(panel, "2DButton");
            Scenes.Child(panel, "360Button");
            panel.AddComponent<LoadPhotoPlayer>();
        });
        RunUntil(() => grid.transform.childCount == 3 && Picture(grid.GetChild(2).gameObject) != null);

        Assert.Equal(new[] { "a.png", "b.png", "c.jpg" }, new[] { grid.GetChild(0).name, grid.GetChild(1).name, grid.GetChild(2).name });
        Assert.Equal(new[] { 4, 8, 16 }, new[] { Picture(grid.GetChild(0).gameObject).width, Picture(grid.GetChild(1).gameObject).width, Picture(grid.GetChild(2).gameObject).width });
        UICamera.Notify(GameObject.Find("MainImagePanel/2DButton"), "OnClick", null);
        Assert.Contains("startActivityForUnity(picplayer)", Device.calls);
    }

    // E: the flat and the 360 viewer show the picture of their intent.
    [Theory]
    [InlineData("ImagePlayerQuad")]
    [InlineData("Picture360Player")]
    public void ViewerShowsTheIntentPicture(string quad)
    {
        Device.photoUri = "file://" + Photo("Beach/a.png", 8);
        GameObject shown = null;
        Open(() =>
        {
            shown = new GameObject(quad);
            shown.AddComponent<MeshRenderer>();
            if (quad == "ImagePlayerQuad") shown.AddComponent<ImagePlayerController>();
            else shown.AddComponent<Image360PlayerController>();
        });
        RunUntil(() => Picture(shown) != null);
        Assert.Equal(8, Picture(shown).width);
    }

    // The 360 stand-alone player's scene, loaded: the model it plays on, its controls and the
    // scene's Instances (which sets the service's address).
    PlayerVideoPlayer OpenPlayer()
    {
        GameObject screen = null;
        Open(() =>
        {
            new GameObject("Instances").AddComponent<Instances>();
            screen = new GameObject("Player360SceneModel");
            screen.AddComponent<MeshRenderer>();
            screen.AddComponent<Player360VideoPlayer>();
            GameObject root = new GameObject("UI Root");
            foreach (string name in new[] { "PlayAndPause", "Forward", "Backward" })
            {
                GameObject button = Scenes.Child(root, name);
                button.tag = PlayerVideoPlayerConstants.ControllerBtnTag;
                button.AddComponent<UISprite>();
                button.AddComponent<UIButton>();
            }
            foreach (string name in new[] { "VideoNameText", "VideoLengthText", "VideoCurrentTimeText", "BufferingPercentageText", "ZenvidexSource" })
                Scenes.Child(root, name).AddComponent<UILabel>();
            Scenes.Child(root.transform.FindChild("VideoNameText").gameObject, "Label").AddComponent<UILabel>();
            GameObject buffering = Scenes.Child(root, "BufferingIcon");
            buffering.AddComponent<SpriteRenderer>();
            buffering.AddComponent<TweenRotation>();
            new GameObject("Joystick").AddComponent<JoystickFunction>();
        });
        return screen.GetComponent<PlayerVideoPlayer>();
    }

    static string Label(string name)
    {
        GameObject go = GameObject.Find("UI Root/" + name);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    static Texture Picture(GameObject go)
    {
        Texture t = go.GetComponent<Renderer>().material.mainTexture;
        return t != null && t.width > 2 ? t : null;
    }

    // A picture of the given size in the device's photo folder: its path.
    string Photo(string name, int size)
    {
        Device.photoDir = Path.Combine(Engine.persistentDataPath, "Pictures");
        string path = Path.Combine(Device.photoDir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, new Texture2D(size, size).EncodeToPNG());
        return path;
    }

    // Loads a scene made by build (a new one each time) and runs its first frame.
    static void Open(System.Action build)
    {
        Engine.platform = RuntimePlatform.Android;
        string name = "older-" + Engine.frameCount;
        Engine.RegisterScene(name, build);
        Application.LoadLevel(name);
        RunUntil(() => Engine.loadedLevelName == name);
        Engine.Frame();
    }
}
