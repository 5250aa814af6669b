using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using com.unity3d.player;
using ContentService;
using Device;
using UnityEngine;
using Xunit;

/// <summary>
/// The lobby (MovieScreen) on the content service replacement's data.json: the category menu, the
/// featured posters, theme and category lists with their paging, and the back button.
/// </summary>
public class LobbyTests : ServiceTest
{
    // Set by a test that starts the service on a data file of its own.
    string dataFile;

    public override void Dispose()
    {
        if (dataFile != null) ContentServer.Start(ContentServer.Port, ContentServer.DefaultDataFile);
        base.Dispose();
    }

    static GameObject Lobby { get { return GameObject.Find("UI Root/MovieScreen(Clone)"); } }

    static List<string> Menu()
    {
        List<string> names = new List<string>();
        if (Lobby != null)
            foreach (Transform t in Lobby.GetComponentInChildren<LeftCategoryManager>().mCategoryGrid.GetChildList())
                names.Add(t.GetComponent<MovieCategory>().mName.text);
        return names;
    }

    static List<string> SubMenu()
    {
        List<string> names = new List<string>();
        foreach (MovieSubCategory sub in Lobby.GetComponentInChildren<SubCategoryManager>().mSubCategoryList)
            if (sub.gameObject.activeSelf) names.Add(sub.mName.text);
        return names;
    }

    static void Press(GameObject go)
    {
        UICamera.Notify(go, "OnPress", true);
        UICamera.Notify(go, "OnPress", false);
    }

    static void PressCategory(string name)
    {
        foreach (Transform t in Lobby.GetComponentInChildren<LeftCategoryManager>().mCategoryGrid.GetChildList())
            if (t.GetComponent<MovieCategory>().mName.text == name) Press(t.gameObject);
    }

    static void PressSubCategory(string name)
    {
        foreach (MovieSubCategory sub in Lobby.GetComponentInChildren<SubCategoryManager>().mSubCategoryList)
            if (sub.gameObject.activeSelf && sub.mName.text == name) Press(sub.gameObject);
    }

    static PosterManager Posters { get { return Lobby.GetComponentInChildren<PosterManager>(); } }

    // The titles of the posters shown, in order (before any data comes the posters are blank).
    static List<string> Titles()
    {
        List<string> titles = new List<string>();
        if (Lobby != null)
            foreach (GameObject go in Posters.mPosterItems)
                if (go.activeSelf && go.GetComponent<PosterItem>().mTextContents.text != "")
                    titles.Add(go.GetComponent<PosterItem>().mTextContents.text);
        return titles;
    }

    static string ToastText()
    {
        GameObject toast = GameObject.Find("ToastScreen");
        return toast == null ? null : toast.GetComponent<ToastScreen>().mLabel.text;
    }

    static readonly string[] FullMenu = { "Movie_Home_Featured", "Movie_Home_Title_Theme", "3D", "360", "2D", "Movie_Home_Title_Local", "Movie_Home_Title_My" };

    // The menu from getViewHomePageVr; each kind of entry opens its own sub-menu.
    [Theory]
    [InlineData("360", "Movie_Home_Title_All|360 Travel|360 Events")]
    [InlineData("Movie_Home_Title_Theme", "Under the Sea|Into the Sky|Family Night")]
    [InlineData("Movie_Home_Title_My", "Category_Video_Collect|Category_Video_History")]
    [InlineData("Movie_Home_Title_Local", "Movie_Home_Title_Phone|Movie_Home_Title_Cache|Movie_Home_Title_Fly")]
    public void CategoryMenuComesFromTheHomePage(string category, string subCategories)
    {
        Scenes.Start("0");
        RunUntil(() => Menu().Count > 0);

        Assert.Equal(FullMenu, Menu());
        Assert.Single(ContentServer.RequestsTo("getViewHomePageVr"));
        PressCategory(category);
        Assert.Equal(subCategories.Split('|'), SubMenu());
    }

    // Service down: the menu saved from an earlier launch, else the local entry alone.
    [Theory]
    [InlineData(false, "Movie_Home_Title_Local")]
    [InlineData(true, "Movie_Home_Featured|Movie_Home_Title_Theme|3D|360|2D|Movie_Home_Title_Local|Movie_Home_Title_My")]
    public void MenuFallsBackWhenTheServiceIsDown(bool launchedOnlineBefore, string menu)
    {
        if (launchedOnlineBefore)
        {
            Scenes.Start("0");
            RunUntil(() => Menu().Count > 0);
            Engine.Reset();
            ForgetSingletons();
            UnityPlayer.currentActivity = new VideoActivity();
        }
        Device.serverUrl = "http://127.0.0.1:1/";
        Scenes.Start("0");
        RunUntil(() => Menu().Count > 0);

        Assert.Equal(menu.Split('|'), Menu());
        Assert.Equal("Movie_Toast_No_Network", ToastText());
    }

    // The featured media of the home page as posters, with their pictures from image_link2.
    [Fact]
    public void FeaturedPostersShowTheHomePagesFeaturedMedia()
    {
        Scenes.Start("0");
        RunUntil(() => Titles().Count > 0 && Posters.mPosterItems[4].GetComponent<PosterItem>().mIconFrame.mainTexture != null);

        Assert.Equal(new[] { "City Lights", "Deep Ocean 3D", "Mountain Flight 360", "Concert Live 180", "Space Station Tour" }, Titles());
        PosterItem first = Posters.mPosterItems[0].GetComponent<PosterItem>();
        // Score 8.9: four full stars and a half one; VIP logo; 2D.
        List<string> stars = new List<string>();
        foreach (Transform star in first.mScoreStar.transform) stars.Add(star.GetComponent<UISprite>().spriteName);
        Assert.Equal(new[] { "star_yellow", "star_yellow", "star_yellow", "star_yellow", "star_yellow_2" }, stars);
        Assert.Equal("bg_label_members", first.mLeftLabel.spriteName);
        Assert.Equal("bg_label_2d", first.mRightLabel1.spriteName);
        // Space Station Tour has no logo; 360.
        PosterItem fifth = Posters.mPosterItems[4].GetComponent<PosterItem>();
        Assert.False(fifth.mLeftLabel.gameObject.activeSelf);
        Assert.Equal("bg_label_360", fifth.mRightLabel1.spriteName);
        Assert.Equal(16, first.mIconFrame.mainTexture.width);
        Assert.Single(ContentServer.RequestsTo("images/m5_poster.png"));
        Assert.False(Engine.log.Exists(l => l.StartsWith("Exception")));
    }

    // A theme shows its media from getThemeMedia, the first theme when the entry is pressed.
    [Fact]
    public void ThemeShowsItsMedia()
    {
        Scenes.Start("0");
        RunUntil(() => Titles().Count > 0);
        PressCategory("Movie_Home_Title_Theme");
        RunUntil(() => Titles().Count == 2);
        Assert.Equal(new[] { "Deep Ocean 3D", "Ocean Life" }, Titles());

        PressSubCategory("Into the Sky");
        RunUntil(() => Titles().Count == 3);
        Assert.Equal(new[] { "Mountain Flight 360", "Space Station Tour", "Racing Day" }, Titles());
        List<ServerRequest> requests = ContentServer.RequestsTo("getThemeMedia");
        Assert.Equal(new[] { "1", "2" }, new[] { requests[0].Field("tid"), requests[1].Field("tid") });
        Assert.Equal("24", requests[1].Field("limit"));
    }

    // Page 1 of a category, then of a sub-category; the end of the list asks for the next
    // page and appends it; past the last page nothing more is asked.
    [Fact]
    public void CategoryListPagesToItsEnd()
    {
        // data.json with 30 more films (sub-category 112 of "2D"), so that it takes two pages.
        JsonDocumentOptions options = new JsonDocumentOptions();
        options.CommentHandling = JsonCommentHandling.Skip;
        JsonObject data = JsonNode.Parse(File.ReadAllText(ContentServer.DefaultDataFile), null, options).AsObject();
        for (int i = 1; i <= 30; i++)
            data["media"].AsArray().Add(JsonNode.Parse("{ \"mid\": \"" + (100 + i) + "\", \"title\": \"Film " + i + "\", \"cids\": [ \"112\" ] }"));
        dataFile = Path.Combine(Engine.persistentDataPath, "data.json");
        Directory.CreateDirectory(Engine.persistentDataPath);
        File.WriteAllText(dataFile, data.ToJsonString());
        ContentServer.Start(ContentServer.Port, dataFile);

        Scenes.Start("0");
        RunUntil(() => Titles().Count > 0);
        PressCategory("2D");
        RunUntil(() => ContentServer.RequestsTo("getCategoryMedia").Count == 1 && !Posters.mLoading.activeSelf);
        Assert.Equal(new[] { "City Lights", "The Quiet House", "Ocean Life", "Film 1" }, Titles().GetRange(0, 4));

        PressSubCategory("Films");
        RunUntil(() => ContentServer.RequestsTo("getCategoryMedia").Count == 2 && !Posters.mLoading.activeSelf);
        Assert.Equal("The Quiet House", Titles()[0]);
        UIScrollBar bar = Posters.transform.Find("MainScrollBar").GetComponent<UIScrollBar>();
        bar.value = 1f;
        RunUntil(() => ContentServer.RequestsTo("getCategoryMedia").Count == 3 && !Posters.mLoading.activeSelf);
        Assert.Equal(32, SingletonForInstance<MovieData>.Instance.ScrollVideoList.Count);
        bar.value = 1f;
        for (int i = 0; i < 10; i++) { Engine.Frame(); System.Threading.Thread.Sleep(5); }
        Assert.Equal(new[] { "Film 27", "Film 28", "Film 29", "Film 30" }, Titles().GetRange(Titles().Count - 4, 4));

        List<string> asked = new List<string>();
        foreach (ServerRequest r in ContentServer.RequestsTo("getCategoryMedia"))
            asked.Add(r.Field("categoryid") + ":" + r.Field("page"));
        Assert.Equal(new[] { "11:1", "112:1", "112:2" }, asked);
    }

    // The back button shows the exit toast, and quits when it ends; with a lark2
    // controller the lobby stays.
    [Theory]
    [InlineData(0, true)]
    [InlineData(2, false)]
    public void BackButtonQuits(int larkType, bool quits)
    {
        Scenes.Start("0");
        RunUntil(() => Titles().Count > 0);
        Device.larkType = larkType;
        UICamera.Notify(Posters.mBackBtn.gameObject, "OnClick", null);
        if (quits)
        {
            Assert.Equal("Launcher_Exit_message", ToastText());
            RunUntil(() => Engine.quitRequested);
            Assert.Null(Device.inputManagerObject);
        }
        else
        {
            for (int i = 0; i < 90; i++) Engine.Frame();
            Assert.Null(ToastText());
            Assert.False(Engine.quitRequested);
        }
    }

    // An unknown token: the service answers errorCode 401, and the lobby says the login is lost.
    [Fact]
    public void UnknownTokenShowsTheLostLoginToast()
    {
        Device.userName = "eve";
        Device.token = "token-eve";
        Scenes.Start("0");
        RunUntil(() => ToastText() != null);

        Assert.Equal("Token_Lose_Efficacy", ToastText());
        Assert.Equal("token-eve", ContentServer.RequestsTo("getViewHomePageVr")[0].Field("token"));
    }
}
