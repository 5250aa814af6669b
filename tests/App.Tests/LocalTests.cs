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
        if (sub != "Movie_Home_Title_Phone")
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

    // Job 1: Phone scans the device's folder and shows its videos; a video the device cannot play by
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

    // Job 1: deleting one video and then all of them takes them off the device's list, which a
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

    // Job 2: Fly connects to the PC the device is connected to, lists its videos with their posters,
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

    // Job 2 without an address: the device's search finds the PC and brings its list; when the
    // connection breaks the app searches again, and a failed search is told.
    [Fact]
    public void FlySearchesForThePc()
    {
        Device.flyScreenPc = StartPc(Path.Combine(Engine.persistentDataPath, "pc"));
        OpenLocal("Movie_Home_Title_Fly");
        RunUntil(() => Titles().Count == 2);
        Assert.Equal("Flyscreen_Scan_Success", ToastText());
        Assert.Single(Device.calls.FindAll(c => c == "startFlyScreenSocket()"));

        Device.flyScreenUrl = Device.flyScreenPc = "";
        Device.Send("ScanSocket_break", "");
        RunUntil(() => Device.calls.FindAll(c => c == "startFlyScreenSocket()").Count == 2);
        Assert.Empty(Titles());
        Assert.True(Posters.mLoading.activeSelf);

        Device.Send("ScanSocket_failed", "");
        RunUntil(() => ToastText() == "Flyscreen_Scan_Fail");
        Assert.False(Posters.mLoading.activeSelf);
        Assert.False(Engine.log.Exists(l => l.StartsWith("Exception")));
    }
}
