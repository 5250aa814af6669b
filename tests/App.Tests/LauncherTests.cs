/*
 * Tests for the launcher's home dial and app pages, status bar and quick settings, profile screen
 * with its version download, and game pages. Each test puts values on the simulated device and
 * content server, then builds its scene in code through Open and the small builders at the end. It
 * drives the scene with key presses, OnClick notifications and frames, then checks the device's
 * recorded calls, the server's requests and the labels and textures shown. The launcher and device
 * keep state in statics, so the constructor resets them before every test.
 */
using System.Collections.Generic;
using System.IO;
using ContentService;
using Device;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs of the older launcher version C, run on the objects its scenes hold (built here, as no
/// route of the program reaches them).
/// </summary>
public class LauncherTests : ServiceTest
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this constructor resets the shared static state
    /// before every test.
    /// </summary>
    public LauncherTests()
    {
        // Selects the Android branches of the launcher code, which talk to the device through its
        // calls.
        Engine.platform = RuntimePlatform.Android;
        // The launcher keeps the device's state and its panels' state in statics.
        Data.wifi = new Wifi();
        Data.battery = new Battery();
        Data.bluetooth = new Bluetooth();
        Data.brightness = new Brightness();
        // Puts the personal-centre panels back at status 0, so a profile test does not start from
        // the state another test left behind.
        PersonalCenterMainControll.status = 0;
    }

    // The dial turns with the arrow key and a click on a module opens its section on the device;
    // the apps list shows the installed apps nine a page, with their icons; a home button loads
    // its module's scene.
    [Fact]
    public void DialTurnsAndOpensAModuleAppsPageByNineAndAButtonLoadsItsScene()
    {
        // Adds eleven apps whose icon widths are 4 + i (5 to 15 pixels), so any shown icon's width
        // tells which app it belongs to.
        for (int i = 1; i <= 11; i++)
            Device.apps.Add(new VideoActivity.InstalledApp { packageName = "com.example.a" + i, label = "A" + i, icon = new Texture2D(4 + i, 4).EncodeToPNG() });
        Open(() =>
        {
            // The dial's modules sit at x = 0 to 4 in this order; the tile row repeats them one
            // unit higher.
            string[] modules = { "videos", "games", "musics", "pictures", "apps" };
            GameObject dial = new GameObject("home"), tiles = new GameObject("home1");
            for (int i = 0; i < modules.Length; i++)
            {
                GameObject module = Scenes.Child(dial, modules[i]);
                module.transform.localPosition = new Vector3(i, 0, 0);
                // ObjMove is what moves each module when the arrow key turns the dial.
                module.AddComponent<ObjMove>();
                Scenes.Child(tiles, modules[i]).transform.localPosition = new Vector3(i, 1, 0);
            }
            new GameObject("ModuleManager").AddComponent<LauncherModuleManager>();
            // Nine icon quads and nine labels, named 1 to 9, make one page of the apps list.
            for (int i = 1; i <= 9; i++)
            {
                new GameObject("Quad" + i).AddComponent<MeshRenderer>();
                new GameObject("GameObject" + i).AddComponent<EasyFontTextMesh>();
            }
            new GameObject("Pager").AddComponent<EasyFontTextMesh>();
            new GameObject("AppList").AddComponent<AppListManger>();
            // The home button opens GamesScreen; its click below is checked by the scene it loads,
            // not by the screen id.
            HomeButton(Home(UIRoot()), VelbebexScreen.GamesScreen);
        });

        // After 30 frames each module has moved one slot to the right, with wrap-around: videos
        // goes from x = 0 to 1 and apps from x = 4 to 0.
        Input.PressKey(KeyCode.LeftArrow);
        Engine.Run(30);
        Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("home/videos").transform.position);
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("home/apps").transform.position);
        // Clicking a module asks the device to open that section, which is recorded as
        // startActivityForUnity with the module's name.
        UICamera.Notify(GameObject.Find("home/games"), "OnClick", null);
        Assert.Contains("startActivityForUnity(games)", Device.calls);

        // 11 apps at nine a page give two pages, so the pager reads 1/2.
        RunUntil(() => Text("Pager") == "1/2");
        Assert.Equal("A9", Text("GameObject9"));
        // Quad2 shows app 2, whose icon is 4 + 2 = 6 pixels wide.
        Assert.Equal(6, GameObject.Find("Quad2").GetComponent<Renderer>().material.mainTexture.width);
        // Acts as a click on the GUI element named Next for the frames that follow.
        GUI.clicked = "Next";
        RunUntil(() => Text("Pager") == "2/2");
        // Page two holds apps 10 and 11; the third slot and the ones after it are left blank.
        Assert.Equal(new[] { "A10", "A11", "" }, new[] { Text("GameObject1"), Text("GameObject2"), Text("GameObject3") });

        // The Games scene must be registered before the button loads it, and it needs no content.
        Engine.RegisterScene("Games", () => { });
        UICamera.Notify(GameObject.Find("UI Root/HomeScreen/Button"), "OnClick", null);
        RunUntil(() => Engine.loadedLevelName == "Games");
    }

    // The status bar shows the device's Wi-Fi, battery and clock; the quick settings' brightness
    // and volume sliders start at the device's values and set them; the Wi-Fi toggle turns the
    // device's Wi-Fi off, and the status bar follows the device's messages.
    [Fact]
    public void QuickSettingsChangeTheDeviceAndTheStatusBarFollowsIt()
    {
        // At 0.8 the battery shows the battery_2 icon.
        Device.batteryLevel = 0.8f;
        MStatusManager status = null;
        MSettingsManager settings = null;
        SettingsManager toggles = null;
        Open(() =>
        {
            // The status bar's four sprites and label are set on its fields directly, each on its
            // own child.
            status = new GameObject("statusbar").AddComponent<MStatusManager>();
            status.uiWifi = Scenes.Child(status.gameObject, "wifi").AddComponent<UISprite>();
            status.uiBluetooth = Scenes.Child(status.gameObject, "bluetooth").AddComponent<UISprite>();
            status.uiBattery = Scenes.Child(status.gameObject, "battery").AddComponent<UISprite>();
            status.uiTime = Scenes.Child(status.gameObject, "time").AddComponent<UILabel>();
            settings = new GameObject("Settings").AddComponent<MSettingsManager>();
            // GetField finds these public fields by exact name; any name that does not match would
            // make SetValue throw.
            foreach (string button in new[] { "BtnHome", "BtnLark", "BtnInfo", "BtnBrightness", "BtnVolume" })
                typeof(MSettingsManager).GetField(button).SetValue(settings, Scenes.Child(settings.gameObject, button));
            settings.SliderBrightness = Scenes.Child(settings.gameObject, "Slider");
            settings.SliderBrightness.AddComponent<UISlider>();
            settings.ProgressBarIcon = Scenes.Child(settings.gameObject, "Icon").AddComponent<UISprite>();
            toggles = new GameObject("QuickSettings").AddComponent<SettingsManager>();
            // The quick settings look the Wi-Fi toggle up by this child name.
            Scenes.Child(toggles.gameObject, "Wifi");
        });
        // The clock label stays empty until the status bar first reads the device, so this waits
        // for that first update.
        RunUntil(() => status.uiTime.text != "");

        Assert.Equal("icons_system-wifi_3", status.uiWifi.spriteName);
        Assert.Equal("icons_system-battery_2", status.uiBattery.spriteName);
        // The clock shows hours and minutes as two digits each.
        Assert.Matches(@"^\d\d:\d\d$", status.uiTime.text);
        UISlider slider = settings.SliderBrightness.GetComponent<UISlider>();
        // One slider serves both brightness and volume: each button loads its own value into it,
        // 0.5 here, and later slider changes go to that setting.
        UICamera.Notify(settings.BtnBrightness, "OnClick", null);
        Assert.Equal(0.5f, slider.value);
        slider.value = 0.8f;
        // The slider writes its value straight back to the device; the assert allows three
        // decimals.
        Assert.Equal(0.8f, Device.brightness, 3);
        UICamera.Notify(settings.BtnVolume, "OnClick", null);
        Assert.Equal(0.5f, slider.value);
        slider.value = 0.3f;
        Assert.Equal(0.3f, Device.volume, 3);

        // The toggle under the pick (the engine stand-in's raycast hits nothing), and OK.
        toggles.currentPickUpObj = GameObject.Find("QuickSettings/Wifi");
        toggles.KeyDown("OK");
        // A device message that the battery is charging at half; the frame after it lets the
        // status bar take in both changes.
        Device.ChangeBattery(1, 0.5f);
        Engine.Frame();
        // A network type of -1 means Wi-Fi is off, and the status bar then hides the Wi-Fi icon by
        // setting its alpha to 0.
        Assert.Equal(-1, Device.networkType);
        Assert.Equal(0f, status.uiWifi.alpha);
        Assert.Equal("icons_system-battery_charging", status.uiBattery.spriteName);
    }

    // The home's profile button brings the profile screen forward with the device's user: name,
    // points, VIP level and picture. Its version check finds a newer version in the manifest, and
    // its download button asks the device to download it.
    [Fact]
    public void ProfileShowsTheDeviceUserAndDownloadsANewerVersion()
    {
        Device.userName = "Alice";
        Device.token = "token-alice";
        Device.score = "120";
        Device.vipLevel = "2";
        Device.avatar = ContentServer.BaseUrl + "images/alice.png";
        // 8 << 20 is 8 MiB a second, the speed the device reports while it downloads.
        Device.netSpeed = 8 << 20;
        // Sends the version check's host name to the local content server.
        Engine.hosts["version.example"] = "127.0.0.1:" + ContentServer.Port;
        UIManager ui = null;
        LoginInfo login = null;
        Open(() =>
        {
            GameObject root = UIRoot();
            ui = root.GetComponent<UIManager>();
            GameObject home = Home(root);
            // Replaces the home's empty button list with the single profile button, made after the
            // HomeBtn child it needs.
            home.GetComponent<HomeScreen>().btns = new[] { HomeButton(home, VelbebexScreen.ProfileScreen) };
            ProfileScreen profile = Scenes.Child(root, "ProfileScreen").AddComponent<ProfileScreen>();
            profile.id = VelbebexScreen.ProfileScreen;
            profile.currentObject = profile.gameObject;
            profile.UnLogin = Scenes.Child(profile.gameObject, "UnLogin");
            profile.Login = Scenes.Child(profile.gameObject, "Login");
            login = profile.Login.AddComponent<LoginInfo>();
            foreach (string label in new[] { "level", "UserName", "Points" })
                typeof(LoginInfo).GetField(label).SetValue(login, Scenes.Child(profile.Login, label).AddComponent<UILabel>());
            login.defaultPic = Scenes.Child(profile.Login, "defaultPic").AddComponent<UITexture>();
            login.icon = Scenes.Child(profile.Login, "icon").AddComponent<UITexture>();
            login.myPic = Scenes.Child(profile.Login, "myPic");
            login.myPic.AddComponent<MeshRenderer>();
            // myPic starts inactive and is shown once the user's picture is loaded, which is what
            // the test waits for.
            login.myPic.SetActive(false);
            login.vipIcon = Scenes.Child(profile.Login, "vipIcon");
            // The profile panel starts hidden; the UI manager shows it when its screen becomes
            // current.
            profile.gameObject.SetActive(false);
            ui.panels = new[] { home, profile.gameObject };

            Scenes.Child(root, "PersonalCenterVersionUpdate");
            GameObject group = Scenes.Child(root, "VersionGroup");
            Scenes.Child(group, "text").AddComponent<EasyFontTextMesh>();
            Scenes.Child(group, "Texture");
            Scenes.Child(group, "DownloadBtn");
            // The download progress bar starts at zero.
            Scenes.Child(group, "PersonalCenterVersionProgress").AddComponent<UISlider>().value = 0f;
            root.AddComponent<PersonalCenterVersionManager>();
            // Tells the control manager that the launcher scene is current.
            root.AddComponent<ControlManager>().CurrentPicoScene = PicoScene.Launcher;
        });

        UICamera.Notify(GameObject.Find("UI Root/HomeScreen/Button"), "OnClick", null);
        // The profile is filled from the device's user once the screen opens; waiting for the
        // picture means it is complete.
        RunUntil(() => login.myPic.activeSelf);
        Assert.Equal(VelbebexScreen.ProfileScreen, ui.currentScreenId);
        // The UI camera's mask then holds only the profile screen's bit, so only that screen gets
        // events.
        Assert.Equal(1 << (int)VelbebexScreen.ProfileScreen, (int)ui.uiCamera.eventReceiverMask);
        // The points label is the score with a suffix added, and VIP level 2 gives the
        // Profile_Gold_User label.
        Assert.Equal(new[] { "Alice", "120积分", "Profile_Gold_User" }, new[] { login.UserName.text, login.Points.text, login.level.text });
        // The picture loaded from the server is 16 pixels wide.
        Assert.Equal(16, login.myPic.GetComponent<Renderer>().material.mainTexture.width);

        UICamera.Notify(GameObject.Find("UI Root/PersonalCenterVersionUpdate"), "OnClick", null);
        GameObject download = null;
        // GameObject.Find returns only active objects, so this waits until the version group is
        // shown.
        RunUntil(() => (download = GameObject.Find("UI Root/VersionGroup/DownloadBtn")) != null);
        // One more frame lets the group write its text before it is read.
        Engine.Frame();
        Assert.Equal("1.0.5版本\n新版本发布，请及时更新。", Text("UI Root/VersionGroup/text"));
        UICamera.Notify(download, "OnClick", null);
        // The device is asked to download the newer package from the server under a local file
        // name, with a final argument of 0.
        Assert.Contains("downloadFile(" + ContentServer.BaseUrl + "apk/app-1.0.5.apk, velbebexWing_1.0.5.apk, 0)", Device.calls);
        RunUntil(() => Text("UI Root/VersionGroup/text") == "下载完成准备安装");
        // The saved file has the server's 1 << 20 bytes (1 MiB).
        Assert.Equal(1 << 20, new FileInfo(Device.DownloadFile("velbebexWing_1.0.5.apk")).Length);
    }

    // The games of the category come from the service with their pictures, the centre one's details
    // shown, its first picture's dot lit; play opens the installed game's package. The recent page
    // lists the device's installed games and asks the service for their latest versions.
    [Fact]
    public void GamesListTheCategoryAndTheDeviceGamesAndPlayOpensOne()
    {
        // Points the content requests at the local server.
        NetConstant.setWebServer();
        // Only one of the two games is installed; the recent page shows just that one, and only it
        // can be played.
        Device.apps.Add(new VideoActivity.InstalledApp { packageName = "com.example.skyracer", label = "Sky Racer", icon = new byte[1] });
        foreach (string[] game in new[] { new[] { "21", "Sky Racer", "com.example.skyracer" }, new[] { "23", "Deep Puzzle", "com.example.deeppuzzle" } })
            Device.gameDb.Add(new Dictionary<string, object> { { "GAMEID", game[0] }, { "GAMETITLE", game[1] }, { "PACKAGENAME", game[2] }, { "POSTERHOR", ContentServer.BaseUrl + "images/g" + game[0] + ".png" } });
        GameItemsLoop loop = null;
        GameObject recent = null;
        Open(() =>
        {
            GameObject main = new GameObject("GameMainPage");
            loop = main.AddComponent<GameItemsLoop>();
            // Five carousel items 200 units apart; item 2 is the centre one, whose details and
            // dots are checked.
            loop.items = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                loop.items[i] = Scenes.Child(main, "Item" + i);
                loop.items[i].transform.localPosition = new Vector3(200 * i, 0, 0);
                Scenes.Child(loop.items[i], "Texture").AddComponent<UITexture>();
                Scenes.Child(loop.items[i], "Sprite").AddComponent<UISprite>();
                GameRefreshItemImages images = loop.items[i].AddComponent<GameRefreshItemImages>();
                images.MainMonoBehaviour = loop;
                images.PageIndicators = Scenes.Child(loop.items[i], "Indicators");
                // Every item gets an empty dot list, then the centre item gets two real dots.
                images.PageIndicators.AddComponent<GamePageIndicators>().indicators = new GameObject[0];
            }
            GamePageIndicators dots = loop.items[2].GetComponent<GameRefreshItemImages>().PageIndicators.GetComponent<GamePageIndicators>();
            dots.indicators = new[] { Scenes.Child(dots.gameObject, "Dot0"), Scenes.Child(dots.gameObject, "Dot1") };
            foreach (GameObject dot in dots.indicators) dot.AddComponent<UISprite>();
            // These scene objects are set on public fields of the same name by reflection.
            foreach (string field in new[] { "MaskColliderLeft", "MaskColliderRight", "BackgroundCollider", "ItemFocusedBorder", "GameDetailInfoDisplayScrollView" })
                typeof(GameItemsLoop).GetField(field).SetValue(loop, Scenes.Child(main, field));
            loop.GameDetailInfoDisplayScrollView.AddComponent<UIScrollView>();
            foreach (string field in new[] { "UpgradeHintLabel", "gamedetail_type", "gamedetail_version", "gamedetail_size", "gamedetail_downloadCount", "gamedetail_score", "gamedetail_name", "gamedetail_introduction" })
            {
                GameObject label = Scenes.Child(main, field);
                label.AddComponent<UILabel>();
                typeof(GameItemsLoop).GetField(field).SetValue(loop, label);
            }
            loop.PlayButton = Scenes.Child(main, "PlayButton");
            loop.PlayButton.AddComponent<UISprite>();
            loop.PlayButton.AddComponent<UILabel>();
            loop.GameDetailInfoDisplayScrollBar = Scenes.Child(main, "ScrollBar");
            // The scroll bar needs its sprite, its collider and a thumb with a collider.
            UIScrollBar bar = loop.GameDetailInfoDisplayScrollBar.AddComponent<UIScrollBar>();
            loop.GameDetailInfoDisplayScrollBar.AddComponent<UISprite>();
            loop.GameDetailInfoDisplayScrollBar.AddComponent<BoxCollider>();
            bar.foregroundWidget = Scenes.Child(loop.GameDetailInfoDisplayScrollBar, "Thumb").AddComponent<UISprite>();
            bar.foregroundWidget.gameObject.AddComponent<BoxCollider>();

            recent = new GameObject("RecentPage");
            loop.RecentPage = recent;
            // The recent page stays inactive until the test shows it, so its list is only loaded
            // afterwards.
            recent.SetActive(false);
            GameRecentScrollView list = recent.AddComponent<GameRecentScrollView>();
            list.RecentPageArrowLeft = Scenes.Child(recent, "Left");
            list.RecentPageArrowRight = Scenes.Child(recent, "Right");
            list.RecentBackgroundCollider = Scenes.Child(recent, "Background");
            Scenes.Child(recent, "ListEmptyLabel").AddComponent<UILabel>();
            // Each recent item is built from this prefab; the list finds the parts by their child
            // paths.
            list.ItemTemplate = Engine.Prefab("RecentItem", item =>
            {
                GameObject border = Scenes.Child(item, "RecentItemFocusedBorder");
                Scenes.Child(border, "RecentPlayButton");
                Scenes.Child(border, "RecentUpgradeHint").AddComponent<UILabel>();
                Scenes.Child(item, "Label").AddComponent<UILabel>();
                Scenes.Child(item, "RecentOperationTime").AddComponent<UILabel>();
                Scenes.Child(item, "Texture").AddComponent<UITexture>();
            });
        });
        // Waits until the centre item's picture, 16 pixels wide, has arrived from the server.
        RunUntil(() => Picture(loop.items[2]) != null && Picture(loop.items[2]).width == 16);

        ServerRequest request = ContentServer.RequestsTo("getCategoryGame")[0];
        // The category request sends an empty category id.
        Assert.Equal("", request.Field("categoryid"));
        Assert.Equal("Sky Racer", loop.gamedetail_name.GetComponent<UILabel>().text);
        // The version label shows the version the service returned, after a games_version prefix.
        Assert.Equal("games_version:1.2", loop.gamedetail_version.GetComponent<UILabel>().text);
        // Only the centre game's first dot is lit (alpha 1), the other stays dark (alpha 0).
        Assert.Equal(new[] { 1f, 0f }, System.Array.ConvertAll(loop.items[2].GetComponentInChildren<GamePageIndicators>().indicators, d => d.GetComponent<UISprite>().alpha));
        // Each game's pictures are fetched by id with a suffix, here the first picture of game 21.
        Assert.Contains(ContentServer.Requests, r => r.Method == "images/g21_a.png");
        Assert.True(loop.PlayButton.activeSelf);
        UICamera.Notify(loop.PlayButton, "OnClick", null);
        // Play opens the installed game by its package name.
        Assert.Contains("openApplication(com.example.skyracer)", Device.calls);

        recent.SetActive(true);
        RunUntil(() => recent.transform.childCount > 3 && recent.transform.FindChild("item_0/RecentItemFocusedBorder/RecentPlayButton").gameObject.activeSelf);
        // The ids of the installed games go to the version request as a comma-ended list, here
        // "21,".
        Assert.Equal("21,", ContentServer.RequestsTo("getGameVersion")[0].Field("gameid"));
        Assert.Equal("Sky Racer", Text("RecentPage/item_0/Label"));
        // The second game is not installed, so no item_1 is made.
        Assert.Null(GameObject.Find("RecentPage/item_1"));
    }

    // ---------------- version C's scene ----------------

    // Loads a scene made by build and runs its first frame.
    static void Open(System.Action build)
    {
        // The scene is registered under the name the test waits for, then loaded as scene 0.
        Engine.RegisterScene("Launcher", build);
        Engine.LoadScene(0);
        RunUntil(() => Engine.loadedLevelName == "Launcher");
        // One more frame after loading, so the objects made in build have run once before the test
        // goes on.
        Engine.Frame();
    }

    // The launcher's UI root: the screen manager with its UI camera, the home screen in front.
    static GameObject UIRoot()
    {
        GameObject root = new GameObject("UI Root");
        UIManager ui = root.AddComponent<UIManager>();
        ui.uiCamera = root.AddComponent<UICamera>();
        // The home screen is current when the scene starts.
        ui.currentScreenId = VelbebexScreen.HomeScreen;
        return root;
    }

    /// <summary>
    /// Adds the home screen under root with a HomeBtn child and no buttons; HomeButton needs that
    /// child, so Home must come first.
    /// </summary>
    static GameObject Home(GameObject root)
    {
        GameObject go = Scenes.Child(root, "HomeScreen");
        go.AddComponent<UIPanel>();
        HomeScreen home = go.AddComponent<HomeScreen>();
        home.id = VelbebexScreen.HomeScreen;
        home.currentObject = go;
        home.homeBtn = Scenes.Child(go, "HomeBtn");
        home.btns = new MainButton[0];
        return go;
    }

    // A home button that opens the given screen: its highlight and label.
    static MainButton HomeButton(GameObject home, VelbebexScreen screen)
    {
        // Every home button is a child named Button, so a test looks it up as HomeScreen/Button.
        MainButton button = Scenes.Child(home, "Button").AddComponent<MainButton>();
        button.homeBtn = home.transform.FindChild("HomeBtn").gameObject;
        button.highlight = Scenes.Child(button.gameObject, "Highlight");
        button.highlight.AddComponent<MeshRenderer>();
        button.text = Scenes.Child(button.gameObject, "Text");
        button.text.AddComponent<UILabel>();
        button.gotoScreen = screen;
        return button;
    }

    /// <summary>
    /// Returns the text at a scene path, from an EasyFontTextMesh if there is one, else from a
    /// UILabel.
    /// </summary>
    static string Text(string path)
    {
        GameObject go = GameObject.Find(path);
        EasyFontTextMesh mesh = go.GetComponent<EasyFontTextMesh>();
        return mesh != null ? mesh.Text : go.GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Returns the texture of the first UITexture in the item or its children, which is null until
    /// a picture is set.
    /// </summary>
    static Texture Picture(GameObject item)
    {
        return item.GetComponentInChildren<UITexture>().mainTexture;
    }
}
