using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ContentService;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs of the older versions B and B0, run on the objects their scenes hold (built here, as no
/// route of the program reaches them).
/// </summary>
public class OlderVersionTests : ServiceTest
{
    // B0: the home's 2D/3D button opens the online list; the first style's page from the immersive
    // service fills the grid, each cell with its title and thumbnail.
    [Fact]
    public void ImmersiveListFillsTheGridFromTheService()
    {
        CustomGrid grid = StartImmersive();
        RunUntil(() => Thumbnails(grid) == 3);

        ServerRequest request = ContentServer.RequestsTo("immersive/api/getCategoryMedia")[0];
        Assert.Equal("2", request.Field("categoryid"));
        Assert.Equal("18", request.Field("limit"));
        Assert.Equal(new[] { "Mountain Flight 360", "Space Station Tour", "Night Market 360" }, Labels(grid, "LabelName"));
        Assert.EndsWith("/images/m3.png", Icon(grid, 1).name);
    }

    // B0: thumbnails are kept on disk under names made from their addresses, so the next start
    // shows them without fetching them again.
    [Fact]
    public void ImmersiveThumbnailsComeFromTheDiskOnTheNextStart()
    {
        CustomGrid first = StartImmersive();
        RunUntil(() => Thumbnails(first) == 3);
        Engine.Reset();
        ContentServer.Reset();

        CustomGrid grid = StartImmersive();
        RunUntil(() => Thumbnails(grid) == 3);
        Assert.Single(ContentServer.Requests);
        Assert.Equal("immersive/api/getCategoryMedia", ContentServer.Requests[0].Method);
    }

    // B0: the local list shows the device's videos with their thumbnails; a click plays the file.
    [Fact]
    public void LocalListShowsTheDeviceVideosAndPlaysOne()
    {
        string video = LocalVideo();
        Engine.platform = RuntimePlatform.Android;
        CustomGrid grid = null;
        Open(() =>
        {
            new GameObject("VideoMainControl").AddComponent<VideoMainControl>();
            GameObject local = new GameObject("LocalVideo");
            local.AddComponent<LocalVideoLoadManager>();
            grid = Grid(local);
        });
        RunUntil(() => Thumbnails(grid) == 1);

        Assert.Equal(new[] { "Holiday" }, Labels(grid, "LabelName"));
        UICamera.Notify(grid.GetItem(0), "OnClick", null);
        Assert.Contains("startActivityForUnity(videoplayer, " + video + ", local)", Device.calls);
    }

    // B: the video app's home screen starts with its rows from the service's home page: each
    // category's title and posters, with the posters' pictures fetched.
    [Fact]
    public void HomeShowsTheServiceRowsWithTheirPosters()
    {
        OpenVideoApp();
        HomeManager home = HomeManager.Instance;
        RunUntil(() => home.allItem[2].allPoster.Count > 0 && Picture(home.allItem[2].allPoster[0]) != null);

        ServerRequest request = ContentServer.RequestsTo("getViewHomePageVr")[0];
        Assert.Equal("en", request.Field("culture"));
        Assert.Equal(new[] { "3D", "360", "2D" }, new[] { home.allItem[0].TitleName.text, home.allItem[1].TitleName.text, home.allItem[2].TitleName.text });
        Assert.Equal("Deep Ocean 3D", home.allItem[0].allModels[0].VideoModelTitle);
        Assert.Equal(16, Picture(home.allItem[2].allPoster[0]).width);
        Assert.Contains(ContentServer.Requests, r => r.Method == "images/m5_poster.png");
    }

    // B: a poster's favourite button adds the video to the logged-in user's favourites, and a
    // second click removes it; each answer is told in a toast.
    [Fact]
    public void PosterFavouriteButtonAddsAndRemoves()
    {
        UserData.Token = "token-alice";
        GameObject poster = HomePoster(1, 0);
        GameObject button = poster.transform.FindChild("SideBar/BtnSecond").gameObject;

        UICamera.Notify(button, "OnClick", null);
        RunUntil(() => Toast() == Constant.TOAST_ADD_FAVORITE_OK + ",+5");
        Assert.Equal("button_posterschoose_collection_press", button.GetComponent<UISprite>().spriteName);
        UICamera.Notify(button, "OnClick", null);
        RunUntil(() => Toast() == Constant.TOAST_DEL_FAVORITE_OK);

        Assert.Equal("2", ContentServer.RequestsTo("addMediumFavorite")[0].Field("mediumid"));
        Assert.Equal("token-alice", ContentServer.RequestsTo("deleteMediumFavorite")[0].Field("token"));
    }

    // B: a guest's play button keeps the play in the device's history and starts the native player
    // with the video's MP4.
    [Fact]
    public void PosterPlayButtonStartsTheNativePlayer()
    {
        GameObject poster = HomePoster(2, 1);
        UICamera.Notify(poster.transform.FindChild("BtnPlay").gameObject, "OnClick", null);

        string video = ContentServer.BaseUrl + "videos/9.mp4";
        Assert.Contains("addMediumHistory(9, , The Quiet House, velbebex, " + video + ")", Device.calls);
        Assert.Contains("startActivityForUnity(videoplayer, 9, , " + video + ", velbebex, 2DVideo, , , The Quiet House)", Device.calls);
    }

    // B: the local button brings up the local screen, which asks the device for the app's own
    // videos, then (none) for the media store's, and shows them; a poster's play button plays one.
    [Fact]
    public void LocalScreenShowsTheDeviceVideosAndPlaysOne()
    {
        string video = LocalVideo();
        OpenVideoApp();
        RunUntil(() => ScreenManager.Instance.initialised);

        UICamera.Notify(GameObject.Find("UI Root/Movie/OtherButton/Local"), "OnClick", null);
        GameObject poster = null;
        RunUntil(() => (poster = GameObject.Find("UI Root/Movie/LocalVideo/LocalVideoList/List1/LocalPoster 1")) != null && Picture(poster) != null && Picture(poster).width == 4);

        Assert.Equal("Holiday", poster.transform.FindChild("TextContents").GetComponent<UILabel>().text);
        Assert.Null(GameObject.Find("UI Root/Movie/LocalVideo/LocalVideoList/List1/LocalPoster 2"));
        UICamera.Notify(poster, "OnHover", true);
        Engine.Frame();
        UICamera.Notify(poster.transform.FindChild("BtnPlay").gameObject, "OnClick", null);
        Assert.Contains("startActivityForUnity(videoplayer, 1, , " + video + ", local, 2DVideo, , , Holiday)", Device.calls);
    }

    // B: a poster's download button starts the video's download on the device, which fetches it; a
    // second click pauses it (the transfer stops), a third goes on until the file is there, and the
    // button shows each state.
    [Fact]
    public void PosterDownloadButtonStartsAndPauses()
    {
        Device.netSpeed = 1 << 20;
        GameObject poster = HomePoster(2, 1);
        GameObject button = poster.transform.FindChild("SideBar/BtnThird").gameObject;

        UICamera.Notify(button, "OnClick", null);
        Assert.Contains("startMission(" + ContentServer.BaseUrl + "videos/9.mp4, 9, The Quiet House, velbebex, 0)", Device.calls);
        Assert.Equal(Constant.TOAST_ADD_DOWNLOAD_OK, Toast());
        RunUntil(() => Device.getDownloadProgress("9") > 0f);
        UICamera.Notify(button, "OnClick", null);
        Assert.Equal(4, Device.getDownloadStatus("9"));
        Assert.Equal("button_posters_download_pause", button.GetComponent<UISprite>().spriteName);
        string file = Device.missions["9"].file;
        long paused = new FileInfo(file).Length;
        RunFor(300);
        Assert.Equal(paused, new FileInfo(file).Length);

        UICamera.Notify(button, "OnClick", null);
        RunUntil(() => Device.getDownloadStatus("9") == 8);
        Assert.Equal(1f, Device.getDownloadProgress("9"));
        Assert.Equal(1 << 20, new FileInfo(file).Length);
        UICamera.Notify(poster, "OnHover", true);
        Assert.Equal("button_posters_download_complete", button.GetComponent<UISprite>().spriteName);
    }

    // B: a download the device finishes is the first of the local screen's synced videos, listed
    // by its title; its play button plays the downloaded file.
    [Fact]
    public void FinishedDownloadIsListedOnTheLocalScreen()
    {
        Device.netSpeed = 8 << 20;
        UICamera.Notify(HomePoster(2, 1).transform.FindChild("SideBar/BtnThird").gameObject, "OnClick", null);
        RunUntil(() => Device.getDownloadStatus("9") == 8);

        UICamera.Notify(GameObject.Find("UI Root/Movie/OtherButton/Local"), "OnClick", null);
        GameObject poster = null;
        RunUntil(() => (poster = GameObject.Find("UI Root/Movie/LocalVideo/LocalVideoList/List1/LocalPoster 1")) != null);
        Assert.Equal("The Quiet...", poster.transform.FindChild("TextContents").GetComponent<UILabel>().text);
        UICamera.Notify(poster, "OnHover", true);
        Engine.Frame();
        UICamera.Notify(poster.transform.FindChild("BtnPlay").gameObject, "OnClick", null);
        Assert.Contains("startActivityForUnity(videoplayer, 1, , " + Device.missions["9"].file + ", local, 2DVideo, , , The Quiet House)", Device.calls);
    }

    // B: a poster's details button brings up the detail panel, filled from the poster's data:
    // title, year, duration, score, introduction and picture.
    [Fact]
    public void PosterDetailsButtonShowsTheDetailPanel()
    {
        GameObject poster = HomePoster(2, 1);
        UICamera.Notify(poster.transform.FindChild("SideBar/BtnFirst").gameObject, "OnClick", null);
        Details360 panel = GameObject.Find("UI Root/Movie/DetailUp/Details").GetComponent<Details360>();
        RunUntil(() => panel.mThumbnail.GetComponent<UITexture>().mainTexture.width == 16);

        Assert.Equal(ScreenType.VideoUpDetailScreen, ScreenManager.Instance.CurrentScreenID);
        Assert.Equal("The Quiet House", panel.TitleLable.text);
        Assert.Equal("年份：2015-10-31\n时长：95:00\n评分：6.8\n简介：A house with a secret.", panel.textList.textLabel.text);
    }

    // B: a 360 video's details button brings up the 360 panel, whose play button starts the 360
    // player.
    [Fact]
    public void DetailsOfA360VideoPlayInThe360Player()
    {
        Details360 panel = Details(HomePoster(1, 0), "Details360");
        Assert.False(panel.transform.parent.FindChild("Details").gameObject.activeSelf);
        Assert.Equal("Mountain Flight 360", panel.TitleLable.text);

        UICamera.Notify(panel.mPlay, "OnClick", null);
        Assert.Contains("startActivityForUnity(video360player, 2, , " + ContentServer.BaseUrl + "videos/2.mp4, velbebexServer, 360Video, 1280, 720, Mountain Flight 360)", Device.calls);
    }

    // B: the detail panel's play of a zenvidex medium asks the device for its address and starts
    // the player on it.
    [Fact]
    public void DetailsPlayOfAZenvidexMedium()
    {
        Details360 panel = Details(HomePoster(0, 1), "Details360");
        Assert.Equal("Dragon Valley", panel.TitleLable.text);

        UICamera.Notify(panel.mPlay, "OnClick", null);
        Assert.Contains("startActivityForUnity(video360player, 4, , " + ContentServer.BaseUrl + "videos/4.mp4, zenvidexServer, 360Video, 1280, 720, Dragon Valley)", Device.calls);
    }

    // B: the detail panel's download button starts the video's download.
    [Fact]
    public void DetailsDownloadButtonStartsTheDownload()
    {
        Details360 panel = Details(HomePoster(1, 0), "Details360");
        UICamera.Notify(panel.mDownloadIcon, "OnClick", null);

        Assert.Contains("startMission(" + ContentServer.BaseUrl + "videos/2.mp4, 2, Mountain Flight 360, velbebex, 8)", Device.calls);
        Assert.Equal("button_posters_downloading_schoose", panel.mDownloadIcon.GetComponent<UISprite>().spriteName);
    }

    // B: the detail panel's favourite button adds the video to the user's favourites; the toast
    // tells the points earned.
    [Fact]
    public void DetailsFavouriteButtonTellsThePointsEarned()
    {
        UserData.Token = "token-alice";
        Details360 panel = Details(HomePoster(2, 1), "Details");
        UICamera.Notify(panel.mFavoriteIcon, "OnClick", null);
        RunUntil(() => Toast() == Constant.TOAST_ADD_FAVORITE_OK + ",+5");

        Assert.Equal("9", ContentServer.RequestsTo("addMediumFavorite")[0].Field("mediumid"));
        Assert.Equal("button_posterschoose_collection_press", panel.mFavoriteIcon.GetComponent<UISprite>().spriteName);
    }

    // B: a series' download button opens its download list: a numbered slot for each episode of
    // the service's getMedium; a click downloads that episode.
    [Fact]
    public void SeriesDownloadListDownloadsAnEpisode()
    {
        GameObject poster = HomePoster(2, 0);
        UICamera.Notify(poster.transform.FindChild("SideBar/BtnThird").gameObject, "OnClick", null);
        Transform table = GameObject.Find("UI Root/Movie/DetailUp/DownloadList/PanleForEpisode/TableA").transform;
        RunUntil(() => table.childCount > 0);

        Assert.Equal("1", ContentServer.RequestsTo("getMedium")[0].Field("itemlistshow"));
        List<string> shown = new List<string>();
        foreach (Transform slot in table)
            if (slot.gameObject.activeSelf) shown.Add(slot.GetComponentInChildren<UILabel>().text);
        Assert.Equal(new[] { "1", "2", "3", "4" }, shown);
        UICamera.Notify(table.GetChild(1).gameObject, "OnClick", null);
        Assert.Contains("startMission(" + ContentServer.BaseUrl + "videos/5/5002.mp4, 5, 5002, City Lights 2, zenvidex, 1)", Device.calls);
        Assert.Equal(2, Device.getDownloadStatus("5002"));
    }

    // B: with a row brought to the centre, its "more" button opens the list screen: the row's
    // category as title, its sub-categories as tabs (from the service's category tree) and its
    // first page of posters; with the service gone by then, the no-network toast.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MoreButtonOpensTheCategoryList(bool serviceGone)
    {
        OpenVideoApp();
        RunUntil(() => HomeManager.Instance.allItem[1].TitleName.text == "360");
        Raise("OnUp");
        RunUntil(() => HomeManager.Instance.More.GetComponent<MoreVideo>().ID == "4");
        if (serviceGone)
        {
            Device.serverUrl = "http://127.0.0.1:1/";
            NetConstant.setWebServer();
        }

        UICamera.Notify(HomeManager.Instance.More, "OnClick", null);
        if (serviceGone)
        {
            RunUntil(() => Toast() == Constant.TOAST_NO_NETWORK);
            return;
        }
        GameObject poster = null;
        RunUntil(() => (poster = GameObject.Find("UI Root/Movie/List/HorizonalList/List1/HoriPoster 1")) != null && poster.GetComponent<PosterControl>().VideoModel != null);

        ServerRequest request = ContentServer.RequestsTo("getCategoryMedia")[0];
        Assert.Equal("4", request.Field("categoryid"));
        Assert.Equal("9", request.Field("limit"));
        Assert.Equal("Mountain Flight 360", poster.GetComponent<PosterControl>().VideoModel.VideoModelTitle);
        Assert.Null(GameObject.Find("UI Root/Movie/List/HorizonalList/List1/HoriPoster 6"));
        Assert.Equal("360", GameObject.Find("UI Root/Movie/TitleBar/Label").GetComponent<UILabel>().text);
        Assert.Equal("360 Travel", GameObject.Find("UI Root/Movie/TitleBar/TitleTabBarScrollView/ToggleGroup/Toggle1/Label").GetComponent<UILabel>().text);
    }

    // B: a text field opens the on-screen keyboard; its keys type at the caret, Backspace deletes
    // and Enter hands the text to the field and closes the keyboard.
    [Fact]
    public void KeyboardTypesIntoTheField()
    {
        Engine.resources["Prefab/KeyBoardBlackBg"] = Engine.Prefab("KeyBoardBlackBg", go =>
        {
            go.AddComponent<UIPanel>();
            go.AddComponent<KeyBoardBlackBg>();
        });
        DralaVikInput field = null;
        Open(() =>
        {
            GameObject root = new GameObject("UI Root");
            root.AddComponent<UIRoot>();
            root.AddComponent<DralaVikEyeManager>();
            field = Scenes.Child(root, "Field").AddComponent<DralaVikInput>();
            field.label = Scenes.Child(field.gameObject, "Label").AddComponent<UILabel>();
            KeyBoardManager keyboard = Scenes.Child(root, "KeyBoard").AddComponent<KeyBoardManager>();
            keyboard.inputField = Scenes.Child(keyboard.gameObject, "Input").AddComponent<UIInputDralaVik>();
            keyboard.obj_abc_Area = Scenes.Child(keyboard.gameObject, "abc");
            keyboard.obj_ABC_Area = Scenes.Child(keyboard.gameObject, "ABC");
            keyboard.obj_ABC_Area.SetActive(false);
            foreach (string key in new[] { "v", "r", "x", "Backspace", "Enter", "ShiftKey" })
            {
                GameObject go = Scenes.Child(keyboard.gameObject, key);
                Scenes.Child(Scenes.Child(go, "Sprite"), "spBg").AddComponent<UISprite>();
                UISprite sprite = go.transform.FindChild("Sprite").gameObject.AddComponent<UISprite>();
                if (key != "ShiftKey") { go.AddComponent<InputMono>(); continue; }
                // The Shift key's code is set on the key (before its Awake), not taken from its name.
                sprite.spriteName = "shift";
                go.SetActive(false);
                go.AddComponent<InputMono>().code_value = "Shift";
                go.SetActive(true);
            }
        });

        UICamera.Notify(field.gameObject, "OnClick", null);
        UICamera.Notify(GameObject.Find("UI Root/KeyBoard/ShiftKey"), "OnClick", null);
        Assert.Equal("shift_press", GameObject.Find("UI Root/KeyBoard/ShiftKey/Sprite").GetComponent<UISprite>().spriteName);
        Assert.True(GameObject.Find("UI Root/KeyBoard/ABC").activeSelf);
        foreach (string key in new[] { "v", "r", "x" })
            UICamera.Notify(GameObject.Find("UI Root/KeyBoard/" + key), "OnClick", null);
        GameObject backspace = GameObject.Find("UI Root/KeyBoard/Backspace");
        UICamera.Notify(backspace, "OnPress", true);
        Engine.Frame();
        UICamera.Notify(backspace, "OnPress", false);
        UICamera.Notify(GameObject.Find("UI Root/KeyBoard/Enter"), "OnClick", null);
        Engine.Frame();

        Assert.Equal("vr", field.label.text);
        Assert.Null(Object.FindObjectOfType<KeyBoardManager>());
    }

    // The immersive prototype's scene, started, with its 2D/3D button clicked: the grid it fills.
    static CustomGrid StartImmersive()
    {
        Engine.hosts["api.video-service.example"] = "127.0.0.1:" + ContentServer.Port;
        VideoConstant.VIDEO_LIST_IMAGE_CACHE_FILE_PATH = Engine.persistentDataPath + "/VideoListImageCache/";
        CustomGrid grid = null;
        Open(() =>
        {
            GameObject home = Scenes.Child(new GameObject("MainPanel"), "Home");
            Scenes.Child(home, "2DOr3D").AddComponent<ButtonTag>().BtnTag = ButtonTag.VIDEO_STATE.VIDEO_COMMON;
            GameObject main = new GameObject("VideoMainControl");
            main.AddComponent<VideoMainControl>();
            StateManager states = main.AddComponent<StateManager>();
            states.mHomeTween = home.AddComponent<TweenPosition>();
            GameObject common = new GameObject("CommonVideo");
            states.mCommonVideoTween = common.AddComponent<TweenPosition>();
            grid = Grid(common);
        });
        UICamera.Notify(GameObject.Find("MainPanel/Home/2DOr3D"), "OnClick", null);
        return grid;
    }

    // A video with its thumbnail in the device's video folder: its path.
    static string LocalVideo()
    {
        string folder = Path.Combine(Engine.persistentDataPath, "Movies");
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, "Holiday.png"), new Texture2D(4, 4).EncodeToPNG());
        File.WriteAllBytes(Path.Combine(folder, "Holiday.mp4"), new byte[16]);
        Device.videoDir = folder;
        return Path.Combine(folder, "Holiday.mp4");
    }

    // Loads a scene made by build and runs its first frame.
    static void Open(System.Action build)
    {
        Engine.RegisterScene("older", build);
        Engine.LoadScene(0);
        RunUntil(() => Engine.loadedLevelName == "older");
        Engine.Frame();
    }

    // A grid of VideoItem cells: name, description and icon.
    static CustomGrid Grid(GameObject parent)
    {
        CustomGrid grid = Scenes.Child(parent, "Grid").AddComponent<CustomGrid>();
        grid.cellPrefab = Engine.Prefab("VideoItem", cell =>
        {
            cell.AddComponent<VideoItem>();
            Scenes.Child(cell, "LabelName").AddComponent<UILabel>();
            Scenes.Child(cell, "LabelDes").AddComponent<UILabel>();
            Scenes.Child(cell, "VideoIcon").AddComponent<UITexture>();
        });
        return grid;
    }

    static List<string> Labels(CustomGrid grid, string child)
    {
        List<string> texts = new List<string>();
        for (int i = 0; grid.GetItem(i) != null; i++)
            texts.Add(grid.GetItem(i).transform.FindChild(child).GetComponent<UILabel>().text);
        return texts;
    }

    static Texture Icon(CustomGrid grid, int index)
    {
        return grid.GetItem(index).transform.FindChild("VideoIcon").GetComponent<UITexture>().mainTexture;
    }

    // Cells showing a loaded picture: the service's and the device's are 4x4, the resources'
    // placeholder is 2x2.
    static int Thumbnails(CustomGrid grid)
    {
        int n = 0;
        for (int i = 0; grid.GetItem(i) != null; i++)
            if (Icon(grid, i) != null && Icon(grid, i).width > 2) n++;
        return n;
    }

    // ---------------- version B's scene ----------------

    // The video app of version B (ScreenManager and its screens under "UI Root/Movie"), as its
    // scene holds it, started: the home screen asks the service for its rows.
    void OpenVideoApp()
    {
        Engine.platform = RuntimePlatform.Android;
        NetConstant.setWebServer();
        // Static callbacks that an earlier test's data manager still holds (ObjectInstanceUtil
        // never lets it go).
        VideoNetApi.onDataCallback = null;
        VideoDataManager.onGetVideoData = null;
        VideoDataManager.onAddFavoriteResult = null;
        VideoDataManager.onDelFavoriteResult = null;
        VideoDataManager.onGetCatorygID = null;
        Constant.VIDEO_LIST_IMAGE_CACHE_FILE_PATH = Engine.persistentDataPath + "/VideoListImageCache/";
        Open(() =>
        {
            GameObject movie = Scenes.Child(new GameObject("UI Root"), "Movie");
            GameObject titleBar = Scenes.Child(movie, "TitleBar");
            Scenes.Child(titleBar, "Label").AddComponent<UILabel>();
            Scenes.Child(titleBar, "Back");
            GameObject tabs = Scenes.Child(titleBar, "TitleTabBarScrollView");
            LiveListMenuManager menu = tabs.AddComponent<LiveListMenuManager>();
            menu.mManager = tabs.AddComponent<CategoryManager>();
            menu.scrollView = tabs.AddComponent<UIScrollView>();
            menu.ToggleGroup = Scenes.Child(tabs, "ToggleGroup");
            menu.Toggle = Engine.Prefab("Toggle", go =>
            {
                LiveListMenuTabItem tab = go.AddComponent<LiveListMenuTabItem>();
                go.AddComponent<UIToggle>();
                tab.mBoxCollider = go.AddComponent<BoxCollider>();
                tab.mTabLabel = Scenes.Child(go, "Label").AddComponent<UILabel>();
                tab.mTabCheckedUISprite = Scenes.Child(go, "Checked").AddComponent<UISprite>();
            });
            titleBar.AddComponent<TitleBarManager>();

            GameObject poster = Poster();
            ScreenManager screens = Scenes.Child(movie, "ScreenManager").AddComponent<ScreenManager>();
            screens.uiCamera = screens.gameObject.AddComponent<UICamera>();
            screens.TitleScreen = Screen<Title_Screen>(movie, "Title", ScreenType.Always, PosStatus.UP);
            screens.TitleObj = screens.TitleScreen.gameObject;
            screens.gotoTopObj = Scenes.Child(movie, "GotoTop");

            Home_Screen homeScreen = Screen<Home_Screen>(movie, "Home", ScreenType.VideoHomeScreen, PosStatus.UP);
            screens.VideoHomeScreen = homeScreen;
            HomeManager home = homeScreen.gameObject.AddComponent<HomeManager>();
            home.LeftArrow = Scenes.Child(homeScreen.gameObject, "LeftArrow");
            home.RightArrow = Scenes.Child(homeScreen.gameObject, "RightArrow");
            home.More = Scenes.Child(homeScreen.gameObject, "More");
            home.More.AddComponent<BoxCollider>();
            home.More.AddComponent<MoreVideo>();
            home.allItem = new List<BaseHomeItem>();
            home.allItem.Add(Row<Home3DItem>(homeScreen.gameObject, "3D", poster));
            home.allItem.Add(Row<Home360Item>(homeScreen.gameObject, "360", poster));
            home.allItem.Add(Row<Home2DItem>(homeScreen.gameObject, "2D", poster));
            HomeRecommandItem featured = Row<HomeRecommandItem>(homeScreen.gameObject, "JX", poster);
            featured.posterPrefabV = featured.posterPrefabH = poster;
            home.allItem.Add(featured);

            GameObject list = Screen<List_Screen>(movie, "List", ScreenType.VideoLiveListScreen, PosStatus.UP).gameObject;
            screens.VideoLiveListScreen = list.GetComponent<List_Screen>();
            list.AddComponent<OnlineListShowCtl>();
            HRootListManager hList = Scenes.Child(list, "HorizonalList").AddComponent<HRootListManager>();
            hList.curScreenID = ScreenType.VideoLiveListScreen;
            hList.hlist1Obj = ChildList(hList.gameObject, ChildListManager.PosterType.Horizonal, ScreenType.VideoLiveListScreen, poster);
            hList.hlist2Obj = ChildList(hList.gameObject, ChildListManager.PosterType.Horizonal, ScreenType.VideoLiveListScreen, poster);
            hList.hlist3Obj = ChildList(hList.gameObject, ChildListManager.PosterType.Horizonal, ScreenType.VideoLiveListScreen, poster);
            VRootListManager vList = Scenes.Child(list, "VerticalList").AddComponent<VRootListManager>();
            vList.curScreenID = ScreenType.VideoLiveListScreen;
            vList.vlist1Obj = ChildList(vList.gameObject, ChildListManager.PosterType.Vertical, ScreenType.VideoLiveListScreen, poster);
            vList.vlist2Obj = ChildList(vList.gameObject, ChildListManager.PosterType.Vertical, ScreenType.VideoLiveListScreen, poster);
            vList.vlist3Obj = ChildList(vList.gameObject, ChildListManager.PosterType.Vertical, ScreenType.VideoLiveListScreen, poster);

            screens.VideoUpDetailScreen = Screen<UpDetail_Screen>(movie, "DetailUp", ScreenType.VideoUpDetailScreen, PosStatus.UP);
            GameObject detailUp = screens.VideoUpDetailScreen.gameObject;
            detailUp.AddComponent<DetailsTool>();
            DetailPanel(detailUp, "Details");
            DetailPanel(detailUp, "Details360");
            GameObject downloads = Scenes.Child(detailUp, "DownloadList");
            DownloadList downloadList = downloads.AddComponent<DownloadList>();
            downloadList.prefabEpisode = DownloadItem("Episode");
            downloadList.prefabArt = DownloadItem("Art");
            GameObject episodes = Scenes.Child(downloads, "PanleForEpisode");
            Scenes.Child(episodes, "TableA").AddComponent<UITable>();
            Scenes.Child(episodes, "TableB").AddComponent<UITable>();
            GameObject art = Scenes.Child(downloads, "PanelForArt");
            Scenes.Child(art, "TableC").AddComponent<UITable>();
            Scenes.Child(art, "TableD").AddComponent<UITable>();
            Scenes.Child(downloads, "RightArrow");
            Scenes.Child(downloads, "LeftArrow");
            Local_Screen localScreen = Screen<Local_Screen>(movie, "LocalVideo", ScreenType.VideoLocalScreen, PosStatus.Down);
            screens.VideoLocalScreen = localScreen;
            localScreen.gameObject.AddComponent<LocalListShowCtl>();
            GameObject localPoster = LocalPoster();
            VRootListManager localList = Scenes.Child(localScreen.gameObject, "LocalVideoList").AddComponent<VRootListManager>();
            localList.curScreenID = ScreenType.VideoLocalScreen;
            localList.vlist1Obj = ChildList(localList.gameObject, ChildListManager.PosterType.LocalPoster, ScreenType.VideoLocalScreen, localPoster);
            localList.vlist2Obj = ChildList(localList.gameObject, ChildListManager.PosterType.LocalPoster, ScreenType.VideoLocalScreen, localPoster);
            localList.vlist3Obj = ChildList(localList.gameObject, ChildListManager.PosterType.LocalPoster, ScreenType.VideoLocalScreen, localPoster);
            screens.VideoFavoriteScreen = Screen<Favorite_Screen>(movie, "Favorite", ScreenType.VideoFavoriteScreen, PosStatus.Down);
            screens.VideoFavoriteScreen.gameObject.AddComponent<FavouriteListShowCtl>();
            screens.VideoHistoryScreen = Screen<History_Screen>(movie, "History", ScreenType.VideoHistoryScreen, PosStatus.Down);
            screens.VideoHistoryScreen.gameObject.AddComponent<HistoryListShowCtl>();
            screens.VideoDownloadScreen = Screen<Download_Screen>(movie, "Download", ScreenType.VideoDownloadScreen, PosStatus.Down);
            screens.VideoDownloadScreen.gameObject.AddComponent<DownloadListShowCtl>();
            screens.VideoDownDetailScreen = Screen<DownDetail_Screen>(movie, "DownDetail", ScreenType.VideoDownDetailScreen, PosStatus.Down);
            screens.VideoDetailDLScreen = Screen<DetailDL_Screen>(movie, "DetailDL", ScreenType.VideoDetailDLScreen, PosStatus.Down);

            OtherButton_Screen others = Screen<OtherButton_Screen>(movie, "OtherButton", ScreenType.OtherButton, PosStatus.UP);
            screens.OtherButtonScreen = others;
            others.local = OtherButton(others.gameObject, "Local", ScreenType.VideoLocalScreen);
            others.favorite = OtherButton(others.gameObject, "Favorite", ScreenType.VideoFavoriteScreen);
            others.history = OtherButton(others.gameObject, "History", ScreenType.VideoHistoryScreen);
            others.download = OtherButton(others.gameObject, "Download", ScreenType.VideoDownloadScreen);

            Scenes.Child(movie, "ListLeftArrow");
            Scenes.Child(movie, "ListRightArrow");
            GameObject loading = Scenes.Child(movie, "ListLoading");
            loading.AddComponent<UIPanel>();
            loading.AddComponent<ListLoadingCtl>();
            ToastManager toast = Scenes.Child(movie, "Toast").AddComponent<ToastManager>();
            toast.LableObj = Scenes.Child(toast.gameObject, "Label");
            toast.LableObj.AddComponent<UILabel>();
            NetDialogManager dialog = Scenes.Child(movie, "NetDialog").AddComponent<NetDialogManager>();
            dialog.curObj = Scenes.Child(dialog.gameObject, "Dialog");
            dialog.btnLabel = Scenes.Child(dialog.curObj, "Label").AddComponent<UILabel>();
            Scenes.Child(movie, "ObjectInstanceUtil").AddComponent<ObjectInstanceUtil>();
        });
    }

    static T Screen<T>(GameObject parent, string name, ScreenType type, PosStatus pos) where T : BScreen
    {
        T screen = Scenes.Child(parent, name).AddComponent<T>();
        screen.currentObject = screen.gameObject;
        screen.screenType = type;
        screen.posStatus = pos;
        return screen;
    }

    // A detail panel (the 360 one and the other share the class): title, text, picture, buttons.
    static GameObject DetailPanel(GameObject parent, string name)
    {
        GameObject go = Scenes.Child(parent, name);
        Details360 panel = go.AddComponent<Details360>();
        panel.detail360 = go;
        panel.TitleLable = Scenes.Child(go, "Title").AddComponent<UILabel>();
        panel.TitleLable.width = 400;
        panel.textList = go.AddComponent<UITextList>();
        panel.textList.textLabel = Scenes.Child(go, "Text").AddComponent<UILabel>();
        panel.mThumbnail = Scenes.Child(go, "Thumbnail");
        panel.mThumbnail.AddComponent<UITexture>();
        panel.mPlay = Scenes.Child(go, "Play");
        panel.mFavoriteIcon = Scenes.Child(go, "Favorite");
        panel.mFavoriteIcon.AddComponent<UISprite>();
        panel.mFavoriteIcon.AddComponent<UIButton>();
        panel.mFavoriteLable = Scenes.Child(panel.mFavoriteIcon, "Label").AddComponent<UILabel>();
        panel.mDownloadIcon = Scenes.Child(go, "Download");
        panel.mDownloadIcon.AddComponent<UISprite>();
        panel.mDownloadIcon.AddComponent<UIButton>();
        panel.mDownloadLable = Scenes.Child(panel.mDownloadIcon, "Label").AddComponent<UILabel>();
        Scenes.Child(go, "RightBarBg").AddComponent<UIScrollBar>();
        Scenes.Child(go, "DownloadBar").AddComponent<UIScrollBar>();
        return go;
    }

    // A slot of the download list: its number or title, its state's look.
    static GameObject DownloadItem(string name)
    {
        return Engine.Prefab(name, go =>
        {
            go.AddComponent<BoxCollider>();
            go.AddComponent<UISprite>();
            go.AddComponent<UIButton>();
            go.AddComponent<DLItem>();
            Scenes.Child(go, "Label").AddComponent<UILabel>();
        });
    }

    static T Row<T>(GameObject home, string name, GameObject poster) where T : BaseHomeItem
    {
        // Type "JX" is the featured row, which has no "more" button.
        T row = Scenes.Child(home, name + "Row").AddComponent<T>();
        row.Type = name;
        row.Item = row.gameObject;
        row.TitleName = Scenes.Child(row.gameObject, "Title").AddComponent<UILabel>();
        row.scrollView = Scenes.Child(row.gameObject, "ScrollView");
        row.PreInitPoster = new List<GameObject>();
        System.Reflection.FieldInfo prefab = typeof(T).GetField("posterPrefab");
        if (prefab != null) prefab.SetValue(row, poster);
        return row;
    }

    static GameObject ChildList(GameObject root, ChildListManager.PosterType type, ScreenType screen, GameObject poster)
    {
        GameObject go = Scenes.Child(root, "List" + root.transform.childCount);
        go.AddComponent<ChildListPosCtrl>();
        ChildListManager list = go.AddComponent<ChildListManager>();
        list.listPosterType = type;
        list.curScreenID = screen;
        list.posterPrefab = poster;
        list.PostersContainer = go.transform;
        return go;
    }

    static GameObject OtherButton(GameObject parent, string name, ScreenType screen)
    {
        GameObject go = Scenes.Child(parent, name);
        go.AddComponent<BoxCollider>();
        go.AddComponent<UISprite>();
        go.AddComponent<UIButton>();
        go.AddComponent<SwitchToOther>().screenId = screen;
        return go;
    }

    // A poster of the lists and rows: picture, title, corner badges, play button and side bar
    // (details, favourite, download).
    static GameObject Poster()
    {
        return Engine.Prefab("Poster", go =>
        {
            go.AddComponent<BoxCollider>();
            go.AddComponent<UIPanel>();
            go.AddComponent<MVideoItem>();
            PosterControl poster = go.AddComponent<PosterControl>();
            Scenes.Child(go, "PosterIcon").AddComponent<UITexture>();
            poster.mTextContents = Scenes.Child(go, "TextContents");
            poster.mTextContents.AddComponent<UILabel>();
            poster.mTextContents.AddComponent<LabelWrap>();
            poster.mLeftLabel = Scenes.Child(go, "LeftLabel");
            poster.leftLogoSprite = poster.mLeftLabel.AddComponent<UISprite>();
            poster.mRightLabel1 = Scenes.Child(go, "RightLabel1");
            poster.mRightLabel1.AddComponent<UITexture>();
            poster.mRightLabel2 = Scenes.Child(go, "RightLabel2");
            poster.mRightLabel2.AddComponent<UITexture>();
            poster.mBtnPlayIcon = Scenes.Child(go, "BtnPlay");
            poster.mBtnPlayIcon.AddComponent<PosterBtnPlay>().mPosterControl = poster;
            poster.mSideBar = Scenes.Child(go, "SideBar");
            poster.mSideBar.AddComponent<SideBar>();
            Scenes.Child(poster.mSideBar, "SideBarBg").AddComponent<SideBarBg>().mPosterControl = poster;
            Scenes.Child(poster.mSideBar, "BtnFirst").AddComponent<SideBarBtn1>().mPosterControl = poster;
            SideBarButton<SideBarBtn2>(poster.mSideBar, "BtnSecond").mPosterControl = poster;
            SideBarButton<SideBarBtn3>(poster.mSideBar, "BtnThird").mPosterControl = poster;
        });
    }

    static T SideBarButton<T>(GameObject sideBar, string name) where T : Component
    {
        GameObject go = Scenes.Child(sideBar, name);
        go.AddComponent<UISprite>();
        go.AddComponent<UIButton>();
        return go.AddComponent<T>();
    }

    // A poster of the local list: picture, title and corner badges, play button.
    static GameObject LocalPoster()
    {
        return Engine.Prefab("LocalPoster", go =>
        {
            go.AddComponent<BoxCollider>();
            go.AddComponent<UIPanel>();
            go.AddComponent<MVideoItem>();
            LocalPosterCtl poster = go.AddComponent<LocalPosterCtl>();
            Scenes.Child(go, "PosterIcon").AddComponent<UITexture>();
            poster.mTextContents = Scenes.Child(go, "TextContents");
            poster.mTextContents.AddComponent<UILabel>();
            poster.mTextContents.AddComponent<LocalLabelWrap>().mPosterControl = poster;
            Scenes.Child(go, "LeftLable").AddComponent<UITexture>();
            Scenes.Child(go, "RightLabel1").AddComponent<UITexture>();
            Scenes.Child(go, "RightLabel2").AddComponent<UITexture>();
            poster.mBtnPlayIcon = Scenes.Child(go, "BtnPlay");
            poster.mBtnPlayIcon.AddComponent<LocalPosterBtnPlay>().mPosterControl = poster;
            poster.mSideBar = Scenes.Child(go, "SideBar");
        });
    }

    static Texture Picture(GameObject poster)
    {
        return poster.transform.FindChild("PosterIcon").GetComponent<UITexture>().mainTexture;
    }
    // The version B app started with its home rows shown, and the row moved up to the centre (where
    // its posters take clicks): the poster at the index of the row.
    GameObject HomePoster(int row, int index)
    {
        OpenVideoApp();
        BaseHomeItem item = HomeManager.Instance.allItem[row];
        RunUntil(() => item.allPoster.Count > index);
        // Row 0 is in front before its posters come, so they take clicks once the ring of rows
        // brings it round again.
        for (int i = 0; i < (row == 0 ? HomeManager.Instance.allItem.Count : row); i++)
        {
            Raise("OnUp");
            Engine.Run(20);
        }
        // Its play button and side bar show while the pointer is on it.
        UICamera.Notify(item.allPoster[index], "OnHover", true);
        Engine.Frame();
        return item.allPoster[index];
    }

    // The poster's details button clicked: the panel it shows, with its picture loaded.
    static Details360 Details(GameObject poster, string name)
    {
        UICamera.Notify(poster.transform.FindChild("SideBar/BtnFirst").gameObject, "OnClick", null);
        Details360 panel = GameObject.Find("UI Root/Movie/DetailUp/" + name).GetComponent<Details360>();
        RunUntil(() => panel.mThumbnail.GetComponent<UITexture>().mainTexture.width == 16);
        return panel;
    }

    static string Toast()
    {
        return ToastManager.Instance.LableObj.GetComponent<UILabel>().text;
    }

    // What InputManager raises for the controller's keys (its version B form is not in src).
    static void Raise(string inputEvent)
    {
        ((System.Action)typeof(InputManager).GetField(inputEvent, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))();
    }

    public override void Dispose()
    {
        base.Dispose();
        UserData.clearUserInfo();
        // The lists and rows add handlers to InputManager's events that they never remove.
        foreach (FieldInfo f in typeof(InputManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
        {
            System.Delegate handlers = f.GetValue(null) as System.Delegate;
            if (handlers == null) continue;
            foreach (System.Delegate h in handlers.GetInvocationList())
                if (h.Target is Object && (Object)h.Target == null) handlers = System.Delegate.Remove(handlers, h);
            f.SetValue(null, handlers);
        }
    }
}
