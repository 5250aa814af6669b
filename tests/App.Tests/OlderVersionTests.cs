using System.Collections.Generic;
using System.IO;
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
        string folder = Path.Combine(Engine.persistentDataPath, "Movies");
        Directory.CreateDirectory(folder);
        string video = Path.Combine(folder, "Holiday.mp4");
        File.WriteAllBytes(video, new byte[16]);
        File.WriteAllBytes(Path.Combine(folder, "Holiday.png"), new Texture2D(4, 4).EncodeToPNG());
        File.WriteAllBytes(Path.Combine(folder, "notes.txt"), new byte[1]);
        Device.localVideoFolder = folder;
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
            if (Icon(grid, i) != null && Icon(grid, i).width == 4) n++;
        return n;
    }
}
