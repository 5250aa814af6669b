using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ContentService;
using UnityEngine;
using Xunit;

/// <summary>
/// The lobby's Local entry: the videos of the device's folder (Phone), the screen-cast PC's videos
/// (Fly) and the downloads (Cache), with the device stand-in scanning a folder of its own.
/// </summary>
public class LocalTests : ServiceTest
{
    readonly string dir;

    public LocalTests()
    {
        dir = Path.Combine(Engine.persistentDataPath, "videos");
        Directory.CreateDirectory(dir);
        File.WriteAllBytes(Path.Combine(dir, "Alpha.mp4"), new byte[1000]);
        File.WriteAllBytes(Path.Combine(dir, "Alpha.png"), Png.Make("alpha"));
        File.WriteAllBytes(Path.Combine(dir, "Beta.mkv"), new byte[2048]);
        File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a video");
        Device.videoDir = dir;
    }

    public override void Dispose()
    {
        FlyScreenPc.Stop();
        base.Dispose();
    }

    static GameObject Lobby { get { return GameObject.Find("UI Root/MovieScreen(Clone)"); } }
    static PosterManager Posters { get { return Lobby.GetComponentInChildren<PosterManager>(); } }

    static void Press(GameObject go)
    {
        UICamera.Notify(go, "OnPress", true);
        UICamera.Notify(go, "OnPress", false);
    }

    static void Click(GameObject go) { UICamera.Notify(go, "OnClick", null); }

    // Opens Local and, when it is not the first, one of its sub-lists (Phone, Cache, Fly).
    static void OpenLocal(string sub)
    {
        Scenes.Start("0");
        RunUntil(() => Lobby != null && Lobby.GetComponentInChildren<LeftCategoryManager>().mCategoryGrid.GetChildList().Count > 1);
        foreach (Transform t in Lobby.GetComponentInChildren<LeftCategoryManager>().mCategoryGrid.GetChildList())
            if (t.GetComponent<MovieCategory>().mName.text == "Movie_Home_Title_Local") Press(t.gameObject);
        RunUntil(() => SingletonForInstance<MovieData>.Instance.SubVideoType == "phone" && !Posters.mLoading.activeSelf);
        if (sub != "Movie_Home_Title_Phone") OpenSub(sub);
    }

    static void OpenSub(string sub)
    {
        foreach (MovieSubCategory s in Lobby.GetComponentInChildren<SubCategoryManager>().mSubCategoryList)
            if (s.gameObject.activeSelf && s.mName.text == sub) Press(s.gameObject);
    }

    static List<PosterItem> Shown()
    {
        List<PosterItem> shown = new List<PosterItem>();
        foreach (GameObject go in Posters.mPosterItems)
            if (go.activeInHierarchy && go.GetComponent<PosterItem>().mTextContents.text != "") shown.Add(go.GetComponent<PosterItem>());
        return shown;
    }

    static List<string> Titles()
    {
        List<string> titles = new List<string>();
        if (Lobby != null)
            foreach (PosterItem p in Shown()) titles.Add(p.mTextContents.text);
        return titles;
    }

    // Phone scans the device's folder and shows its videos; a video the device cannot play by
    // itself opens the player picker, which plays it as 360; then the device plays it directly.
    [Fact]
    public void PhoneShowsTheFolderAndPlaysAVideo()
    {
        OpenLocal("Movie_Home_Title_Phone");
        RunUntil(() => Titles().Count == 2);
        Assert.Equal(new[] { "Alpha", "Beta" }, Titles());
        Assert.Contains("scanLocalVideo(0)", Device.calls);
        Assert.Equal(2048, SingletonForInstance<MovieData>.Instance.LocalVideoModels[1].VIDEOSIZE);
        RunUntil(() => Shown()[0].mIconFrame.mainTexture != null);
        Assert.Equal(16, Shown()[0].mIconFrame.mainTexture.width);

        string alpha = Path.Combine(dir, "Alpha.mp4");
        Click(Shown()[0].gameObject);
        Transform picker = Posters.transform.Find("SelectVideoPlayer");
        Assert.NotNull(picker);
        Engine.Frame();
        Click(picker.GetComponent<SelectVideoPlayer>().btn_360Player);
        Assert.Null(Posters.transform.Find("SelectVideoPlayer"));
        Assert.Contains("playLocalVideo(" + alpha + ", 2)", Device.calls);

        Click(Shown()[0].gameObject);
        Assert.Null(Posters.transform.Find("SelectVideoPlayer"));
        Assert.Equal(2, Device.calls.FindAll(c => c == "playLocalVideo(" + alpha + ")").Count);
        Assert.False(Engine.log.Exists(l => l.StartsWith("Exception")));
    }

    // Deleting one video and then all of them takes them off the device's list, which a
    // refresh scans again.
    [Fact]
    public void DeletingVideosUpdatesTheList()
    {
        OpenLocal("Movie_Home_Title_Phone");
        RunUntil(() => Titles().Count == 2);
        EditModeManager edit = Posters.editButtons.GetComponent<EditModeManager>();
        Click(edit.editBtn);
        Click(Shown()[0].mDeleteIcon.gameObject);
        Assert.Equal(new[] { "Beta" }, Titles());
        Assert.Contains("deleteLocalVideo(" + Path.Combine(dir, "Alpha.mp4") + ")", Device.calls);

        Click(Posters.mRefreshBtn.gameObject);
        RunUntil(() => !Posters.mLoading.activeSelf);
        Assert.Equal(2, Device.calls.FindAll(c => c == "scanLocalVideo(0)").Count);
        Assert.Equal(new[] { "Beta" }, Titles());

        Click(edit.ClearBtn);
        GameObject confirm = GameObject.Find("UI Root/ConfirmScreen");
        Engine.Frame();
        Click(confirm.GetComponent<ConfirmScreen>().ConfirmBtn);
        Assert.Contains("deleteAllLocalVideos()", Device.calls);
        Assert.Empty(Titles());
        Click(Posters.mRefreshBtn.gameObject);
        RunUntil(() => !Posters.mLoading.activeSelf);
        Assert.Empty(SingletonForInstance<MovieData>.Instance.LocalVideoModels);
        Assert.False(Engine.log.Exists(l => l.StartsWith("Exception")));
    }

    static string ToastText()
    {
        GameObject toast = GameObject.Find("ToastScreen");
        return toast == null ? null : toast.GetComponent<ToastScreen>().mLabel.text;
    }

    // The screen-cast PC on a free port, sharing videos of its own.
    static string StartPc(string folder)
    {
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, "Delta.mp4"), new byte[10]);
        File.WriteAllBytes(Path.Combine(folder, "Gamma.mp4"), new byte[10]);
        File.WriteAllBytes(Path.Combine(folder, "Gamma.png"), Png.Make("gamma"));
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        FlyScreenPc.Start(port, folder);
        return FlyScreenPc.Url;
    }

    // Fly connects to the PC the device is connected to, lists its videos with their posters,
    // and plays one on the device through the player picker.
    [Fact]
    public void FlyListsThePcsVideosAndPlaysOne()
    {
        string pc = StartPc(Path.Combine(Engine.persistentDataPath, "pc"));
        Device.flyScreenUrl = pc;
        OpenLocal("Movie_Home_Title_Fly");
        RunUntil(() => Titles().Count == 2 && Shown()[1].mIconFrame.mainTexture != null);
        Assert.Equal(new[] { "Delta", "Gamma" }, Titles());
        Assert.Equal(16, Shown()[1].mIconFrame.mainTexture.width);

        Click(Shown()[1].gameObject);
        Assert.Contains("playSeagullVideo(Gamma, " + pc + "/Gamma.mp4)", Device.calls);
        Transform picker = Posters.transform.Find("SelectVideoPlayer");
        Engine.Frame();
        Click(picker.GetComponent<SelectVideoPlayer>().btn_3dPlayer);
        Assert.Contains("playSeagullVideo(Gamma, " + pc + "/Gamma.mp4, 1)", Device.calls);
        Assert.DoesNotContain("startFlyScreenSocket()", Device.calls);
    }

    // Without an address: the device's search finds the PC and brings its list; when the
    // connection breaks and the PC is gone, the app searches again and the device's failed search is told.
    [Fact]
    public void FlySearchesForThePc()
    {
        Device.flyScreenPc = StartPc(Path.Combine(Engine.persistentDataPath, "pc"));
        OpenLocal("Movie_Home_Title_Fly");
        RunUntil(() => Titles().Count == 2);
        Assert.Equal("Flyscreen_Scan_Success", ToastText());
        Assert.Single(Device.calls.FindAll(c => c == "startFlyScreenSocket()"));

        Device.flyScreenUrl = "";
        FlyScreenPc.Stop();
        Device.Send("ScanSocket_break", "");
        RunUntil(() => Device.calls.FindAll(c => c == "startFlyScreenSocket()").Count == 2);
        Assert.Empty(Titles());
        RunUntil(() => ToastText() == "Flyscreen_Scan_Fail");
        Assert.False(Posters.mLoading.activeSelf);
        Assert.False(Engine.log.Exists(l => l.StartsWith("Exception")));
    }

    static bool Toasted(string text) { return Engine.log.Contains("Velbebex_Wing   WingToastManager Show: " + text); }

    // The detail page of a featured medium.
    static Details OpenDetails(string mid)
    {
        foreach (Medium m in SingletonForInstance<MovieData>.Instance.Page._Category.MediaList)
            if (m.Mid == mid) SingletonForInstance<MovieData>.Instance._Medium = m;
        SceneManager.instance.CreatScene(SceneManager.SceneTypePrefabs.detail);
        Details details = Object.FindObjectOfType<Details>();
        Engine.Frame();
        return details;
    }

    static void OpenLobby()
    {
        Scenes.Start("0");
        RunUntil(() => Lobby != null && Titles().Count > 0);
    }

    // On Wi-Fi the download button starts the download, whose progress the device reports as
    // it fetches the file; it pauses it (the transfer stops), and on mobile data resumes it once the
    // user confirms, until the whole file is there.
    [Fact]
    public void DetailPageDownloadsAMedium()
    {
        Device.netSpeed = 1 << 20;
        OpenLobby();
        Details details = OpenDetails("1");
        Assert.Equal("Detail_notDownload", details.downloadLabel.text);
        Assert.False(details.downloadbar.activeSelf);

        Click(details.btn_download);
        Assert.Contains("insertDownload(1, , Deep Ocean 3D, " + ContentServer.BaseUrl + "videos/1/download.mp4)", Device.calls);
        Assert.Equal("Detail_downloading", details.downloadLabel.text);
        Assert.True(details.downloadbar.activeSelf);
        RunUntil(() => details.downloadProgress.fillAmount > 0f && details.downloadProgress.fillAmount < 1f);

        Click(details.btn_download);
        Assert.Contains("pauseDownload(1, )", Device.calls);
        Assert.Equal("Detail_donwload_pause", details.downloadLabel.text);
        string file = Device.transfers["1/"].file;
        long paused = new FileInfo(file).Length;
        RunFor(300);
        Assert.Equal(paused, new FileInfo(file).Length);
        Assert.True(paused < 1 << 20);

        Engine.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        Click(details.btn_download);
        Assert.DoesNotContain("resumeDownload(1, )", Device.calls);
        ConfirmScreen confirm = GameObject.Find("UI Root/ConfirmScreen").GetComponent<ConfirmScreen>();
        Assert.Equal("Toast_Download_WLAN_Notice", confirm.TextLabel1.text);
        Engine.Frame();
        Click(confirm.ConfirmBtn);
        Assert.Contains("resumeDownload(1, )", Device.calls);
        Assert.Equal("Detail_downloading", details.downloadLabel.text);
        RunUntil(() => details.downloadLabel.text == "Detail_downloaded");
        Assert.Equal(1f, details.downloadProgress.fillAmount);
        Assert.Equal(1 << 20, new FileInfo(file).Length);
        Assert.False(Engine.log.Exists(l => l.StartsWith("Exception")));
    }

    // What the button refuses: a series (its button is off), a VIP medium for a user who is
    // not VIP, mobile data the user has not allowed, no network; and a full disk, which the device tells.
    [Theory]
    [InlineData("5", "series", null)]
    [InlineData("1", "vip", "Profile_VIP_Toast")]
    [InlineData("1", "mobile", "Toast_Open_Mobile_Network")]
    [InlineData("1", "offline", "Movie_Toast_No_Network")]
    [InlineData("1", "disk", "Toast_DISIK_NOT_AVA")]
    public void DownloadButtonRefuses(string mid, string setting, string toast)
    {
        Device.wlanAllow = setting != "mobile";
        Device.diskFull = setting == "disk";
        OpenLobby();
        Details details = OpenDetails(mid);
        if (setting == "vip") SingletonForInstance<MovieData>.Instance._Medium.LogoType = LogoType.PVR_LOGO_VIP;
        if (setting == "mobile") Engine.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        if (setting == "offline") Engine.internetReachability = NetworkReachability.NotReachable;

        if (setting == "series")
            Assert.False(details.btn_download.GetComponent<UIButton>().isEnabled);
        else
            Click(details.btn_download);
        RunUntil(() => toast == null || Toasted(toast));
        Assert.Empty(Device.downloads);
        Assert.Null(GameObject.Find("UI Root/ConfirmScreen"));
    }

    // A download of the service's video, fetched by the device at the given speed.
    static void AddDownload(string mid, string title, int speed)
    {
        Device.netSpeed = speed;
        Device.insertDownload(mid, null, title, ContentServer.BaseUrl + "videos/" + mid + ".mp4", ContentServer.BaseUrl + "videos/" + mid + "/download.mp4",
            "", 0, 0, 0, 0, 0, 0, 0, 0, null, null, null, null, null, null, null, null, null, null);
    }

    static List<DownloadPoster> Downloads()
    {
        List<DownloadPoster> shown = new List<DownloadPoster>();
        if (Lobby != null)
            foreach (DownloadPoster p in Posters.mDownloadPosterItems)
                if (p.gameObject.activeInHierarchy) shown.Add(p);
        return shown;
    }

    static string Label(DownloadPoster poster, string path) { return poster.transform.Find(path).GetComponent<UILabel>().text; }

    // Cache lists the device's downloads with their progress, which follows the device's
    // transfer; the running one pauses and goes on from its button; a click plays a finished one and
    // adds it to the signed-in user's history; delete one, then all, and their files go.
    [Fact]
    public void CacheListsTheDownloads()
    {
        Device.userName = "alice";
        Device.token = "token-alice";
        AddDownload("10", "Ocean Life", 64 << 20);
        RunUntil(() => Device.downloadState("10", null) == 4);
        // Cache is opened before a download runs: the lobby reads the list it loads on each download message.
        OpenLocal("Movie_Home_Title_Cache");
        RunUntil(() => Downloads().Count == 1);
        AddDownload("1", "Deep Ocean 3D", 128 << 10);
        OpenSub("Movie_Home_Title_Phone");
        OpenSub("Movie_Home_Title_Cache");
        RunUntil(() => Downloads().Count == 2);
        DownloadPoster running = Downloads()[1];
        Assert.Equal(new[] { "Ocean Life", "Deep Ocean 3D" }, new[] { Label(Downloads()[0], "TextBg/TextContents"), Label(running, "TextBg/TextContents") });
        Assert.Equal("3M", Label(Downloads()[0], "TextBg/Size"));
        Assert.False(Downloads()[0].transform.Find("DMProgress").gameObject.activeSelf);
        UISprite bar = running.transform.Find("DMProgress").GetComponent<UISprite>();
        RunUntil(() => bar.fillAmount > 0f && bar.fillAmount < 1f && Label(running, "DMBtn/StartBtn/Label").EndsWith("K/s"));
        Assert.EndsWith("K/1M", Label(running, "TextBg/Size"));

        Click(running.transform.Find("DMBtn/StartBtn").gameObject);
        RunUntil(() => running.transform.Find("DMBtn/PauseBtn").gameObject.activeSelf);
        string file = Device.transfers["1/"].file;
        long paused = new FileInfo(file).Length;
        RunFor(300);
        Assert.Equal(paused, new FileInfo(file).Length);
        Device.netSpeed = 64 << 20;
        Click(running.transform.Find("DMBtn/PauseBtn").gameObject);
        RunUntil(() => Label(running, "TextBg/Size") == "1M");
        Assert.Equal(1 << 20, new FileInfo(file).Length);

        Click(Downloads()[0].gameObject);
        Assert.Contains("playDownload(10, )", Device.calls);
        RunUntil(() => ContentServer.RequestsTo("addMediumHistory").Count == 1);
        Assert.Equal("10", ContentServer.RequestsTo("addMediumHistory")[0].Field("mediumid"));

        EditModeManager edit = Posters.editButtons.GetComponent<EditModeManager>();
        Click(edit.editBtn);
        Click(running.transform.Find("Delete").gameObject);
        Assert.Contains("deleteDownload(1, )", Device.calls);
        Assert.Single(Downloads());
        Assert.False(File.Exists(file));
        Click(edit.ClearBtn);
        Engine.Frame();
        Click(GameObject.Find("UI Root/ConfirmScreen").GetComponent<ConfirmScreen>().ConfirmBtn);
        Assert.Contains("deleteAllDownload()", Device.calls);
        Assert.Empty(Downloads());
        Assert.Empty(Device.downloads);
        Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(file)));
        Assert.False(Engine.log.Exists(l => l.StartsWith("Exception")));
    }
}
