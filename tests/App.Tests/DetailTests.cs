using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Nodes;
using ContentService;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>
/// The detail page opened from the lobby's posters, playing an online video through the device's
/// player, favourites and history (My -> Collect, My -> History) on the content service
/// replacement's data.json: Alice (token-alice) favours Deep Ocean 3D and Robot Friends and has
/// watched Robot Friends 2 (at 42 s) and City Lights 2; nobody is signed in unless a test says so.
/// </summary>
public class DetailTests : ServiceTest
{
    // Set by a test that starts the service on a data file of its own.
    string dataFile;

    public override void Dispose()
    {
        if (dataFile != null) ContentServer.Start(ContentServer.Port, ContentServer.DefaultDataFile);
        base.Dispose();
    }

    static GameObject Lobby { get { return GameObject.Find("UI Root/MovieScreen(Clone)"); } }
    static PosterManager Posters { get { return Lobby.GetComponentInChildren<PosterManager>(); } }
    static EditModeManager EditBar { get { return Posters.editButtons.GetComponent<EditModeManager>(); } }

    static void Click(GameObject go) { UICamera.Notify(go, "OnClick", null); }

    static void Press(GameObject go)
    {
        UICamera.Notify(go, "OnPress", true);
        UICamera.Notify(go, "OnPress", false);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
            System.Threading.Thread.Sleep(5);
        }
    }

    static void SignIn(string token)
    {
        Device.userName = "Alice";
        Device.token = token;
    }

    static void StartLobby()
    {
        Scenes.Start("0");
        RunUntil(() => Poster("City Lights") != null);
    }

    static void PressCategory(string name)
    {
        foreach (Transform t in Lobby.GetComponentInChildren<LeftCategoryManager>().mCategoryGrid.GetChildList())
            if (t.GetComponent<MovieCategory>().mName.text == name) Press(t.gameObject);
    }

    // My -> Collect (the sub-category My opens on) or My -> History.
    static void OpenMy(string subCategory)
    {
        PressCategory("Movie_Home_Title_My");
        RunUntil(() => SingletonForInstance<MovieData>.Instance.SubVideoType == "Favourite");
        if (subCategory == "Category_Video_History")
        {
            foreach (MovieSubCategory sub in Lobby.GetComponentInChildren<SubCategoryManager>().mSubCategoryList)
                if (sub.gameObject.activeSelf && sub.mName.text == subCategory) Press(sub.gameObject);
            RunUntil(() => SingletonForInstance<MovieData>.Instance.mHistoryModels != null);
        }
        RunUntil(() => !Posters.mLoading.activeSelf);
        Engine.Frame();
    }

    // A poster shown in the lobby's list by its title, null when none shows it.
    static PosterItem Poster(string title)
    {
        if (Lobby == null) return null;
        foreach (GameObject go in Posters.mPosterItems)
            if (go.activeInHierarchy && go.GetComponent<PosterItem>().mTextContents.text == title) return go.GetComponent<PosterItem>();
        return null;
    }

    static List<string> Titles()
    {
        List<string> titles = new List<string>();
        foreach (GameObject go in Posters.mPosterItems)
            if (go.activeInHierarchy && go.GetComponent<PosterItem>().mTextContents.text != "")
                titles.Add(go.GetComponent<PosterItem>().mTextContents.text);
        return titles;
    }

    // Clicks the poster in the 3D category's list and waits for the detail page (and its episodes).
    static Details OpenDetail(string title, bool series)
    {
        if (Poster(title) == null)
        {
            PressCategory("3D");
            RunUntil(() => Poster(title) != null && !Posters.mLoading.activeSelf);
        }
        Click(Poster(title).gameObject);
        Assert.Equal(SceneManager.SceneTypePrefabs.detail, SceneManager.instance.currentScene);
        Details details = Object.FindObjectOfType<Details>();
        RunUntil(() => details.thumbTexture.GetComponent<UITexture>().mainTexture != null
            && (!series || EpisodeButtons().Count > 0));
        return details;
    }

    static List<Transform> EpisodeButtons()
    {
        List<Transform> buttons = new List<Transform>();
        Episodes episodes = Object.FindObjectOfType<Episodes>();
        if (episodes != null)
            foreach (Transform t in episodes.tableE.GetComponentInChildren<UITable>().transform) buttons.Add(t);
        return buttons;
    }

    static string FavoriteLabel(Details details)
    {
        return details.btn_favorate.transform.GetChild(0).GetComponent<UILabel>().text;
    }

    // The toasts asked for so far, oldest first (they show one after another).
    static List<string> Toasts()
    {
        List<string> toasts = new List<string>();
        foreach (string line in Engine.log)
            if (line.Contains("WingToastManager Show: ")) toasts.Add(line.Substring(line.IndexOf("Show: ") + 6));
        return toasts;
    }

    static string LastToast()
    {
        List<string> toasts = Toasts();
        return toasts.Count == 0 ? null : toasts[toasts.Count - 1];
    }

    // What the device's player was asked to play, each as its arguments: mid, item id, title, play
    // URL, image, time, duration, provider, movie type, media type, logo, total, episode, the four
    // stream tables and the reserved fields.
    static List<string[]> Played()
    {
        List<string[]> played = new List<string[]>();
        foreach (string call in Device.calls)
            if (call.StartsWith("startActivityForUnity("))
                played.Add(call.Substring(22, call.Length - 23).Split(", "));
        return played;
    }

    static string Head(string[] args)
    {
        return string.Join("|", args, 0, 13).Replace(ContentService.ContentServer.BaseUrl, "");
    }

    // The mids the service holds in a user's list (getUserFavoriteMedia or getUserHistoryMedia).
    static List<string> Held(string method, string token)
    {
        Dictionary<string, string> form = new Dictionary<string, string> { { "token", token }, { "limit", "100" } };
        using (HttpClient client = new HttpClient())
        {
            string reply = client.PostAsync(ContentServer.BaseUrl + method, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
            List<string> mids = new List<string>();
            foreach (JsonNode m in JsonNode.Parse(reply)["media"]["medium"].AsArray()) mids.Add((string)m["mid"]);
            return mids;
        }
    }

    // The page shows the medium; a series lists its episodes, the watched one marked from the
    // service's is_looked (signed in) or the device's MediaLookIds (signed out), the current one
    // from the device's currMediaLookId; back to the lobby.
    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0)]
    public void DetailPageShowsTheMediumAndItsEpisodes(bool signedIn, int watched)
    {
        if (signedIn) SignIn("token-alice");
        else Device.lookedItems["13"] = new List<string> { "1301" };
        StartLobby();
        Details details = OpenDetail("Robot Friends", true);
        RunUntil(() => EpisodeButtons()[watched].GetComponent<UIButton>().defaultColor != Color.white);

        Assert.Equal("Robot Friends", details.mTitle.GetComponent<UILabel>().text);
        Assert.Equal("年份：2017-02-20\n时长：20:00\n主演：Voice Cast\n剧集：更新至3集\n简介：Two robots explore a new town.",
            details.mIntroduce.textLabel.text);
        List<string> stars = new List<string>();
        foreach (Transform star in details.mScoreStar.transform) stars.Add(star.GetComponent<UISprite>().spriteName);
        Assert.Equal(new[] { "star_yellow", "star_yellow", "star_yellow", "star_yellow_2", "" }, stars);
        Assert.Equal(16, details.thumbTexture.GetComponent<UITexture>().mainTexture.width);
        Assert.Equal(new[] { "1", "2", "3" }, EpisodeButtons().ConvertAll(t => t.GetComponentInChildren<UILabel>().text));
        for (int i = 0; i < 3; i++)
            Assert.Equal(i == watched, EpisodeButtons()[i].GetComponent<UIButton>().defaultColor != Color.white);
        Device.Send("currMediaLookId", "{\"mid\":\"13\",\"current_itemid\":\"1303\"}");
        RunUntil(() => EpisodeButtons()[2].GetComponent<UIButton>().defaultColor != Color.white);
        Assert.Equal("13", Assert.Single(ContentServer.RequestsTo("getMediaItems")).Field("mediumid"));
        Assert.Equal(signedIn ? 1 : 0, ContentServer.RequestsTo("getUserMediaInformation").Count);
        Assert.Equal(signedIn ? "Detail_favorited" : "", FavoriteLabel(details));

        Click(details.BackButton);
        Assert.Equal(SceneManager.SceneTypePrefabs.movie, SceneManager.instance.currentScene);
        RunUntil(() => Poster("Robot Friends") != null);
        Assert.Null(Object.FindObjectOfType<Episodes>());
    }

    // The play button plays the first episode from the start, an episode button the episode,
    // from the history's time when it is the one the service remembers; each goes to the history.
    [Fact]
    public void PlayButtonAndEpisodesHandTheDeviceTheVideo()
    {
        SignIn("token-alice");
        StartLobby();
        Details details = OpenDetail("Robot Friends", true);
        RunUntil(() => ContentServer.RequestsTo("getUserMediaInformation").Count == 1);
        Frames(10);

        Click(details.PlayButton);
        RunUntil(() => ContentServer.RequestsTo("addMediumHistory").Count == 1);
        Click(EpisodeButtons()[1].gameObject);
        RunUntil(() => ContentServer.RequestsTo("addMediumHistory").Count == 2);

        List<string[]> played = Played();
        Assert.Equal(2, played.Count);
        Assert.Equal("13|1301|Robot Friends 1|videos/13/1301.mp4|images/m13_poster.png|0|1200|0|5|5|0|6|3", Head(played[0]));
        Assert.Equal("13|1302|Robot Friends 2|videos/13/1302.mp4|images/m13_poster.png|42000|1180|0|5|5|0|6|3", Head(played[1]));
        Assert.Contains("videos/13/1302/h265/sd.m3u8", played[1][13]);
        List<ServerRequest> added = ContentServer.RequestsTo("addMediumHistory");
        Assert.Equal("13:1301", added[0].Field("mediumid") + ":" + added[0].Field("mediumitemid"));
        Assert.Equal("13:1302", added[1].Field("mediumid") + ":" + added[1].Field("mediumitemid"));
        Assert.Equal(new[] { "13", "5" }, Held("getUserHistoryMedia", "token-alice"));
    }

    // The play button's rules: a VIP-only medium (City Lights) plays nothing for a user who is not
    // VIP; a film plays the medium itself; only a signed-in user's play goes to the service's history,
    // a signed-out one is kept in the device's local history.
    [Theory]
    [InlineData("City Lights", "token-alice", "0", null)]
    [InlineData("City Lights", "token-alice", "2", "5|5001|City Lights 1")]
    [InlineData("Space Station Tour", "token-alice", "0", "3||Space Station Tour")]
    [InlineData("Robot Friends", "", "0", "13|1301|Robot Friends 1")]
    public void PlayButtonChecksVipAndHistoryGoesToTheUsersSide(string title, string token, string vipLevel, string plays)
    {
        if (token != "") SignIn(token);
        Device.vipLevel = vipLevel;
        StartLobby();
        Details details = OpenDetail(title, title != "Space Station Tour");
        Frames(10);

        Click(details.PlayButton);
        Frames(20);

        if (plays == null)
        {
            Assert.Equal("Profile_VIP_Toast", LastToast());
            Assert.Empty(Played());
        }
        else
        {
            Assert.StartsWith(plays + "|", Head(Assert.Single(Played())));
        }
        string mid = title == "City Lights" ? "5" : title == "Robot Friends" ? "13" : "3";
        Assert.Equal(plays != null && token != "", ContentServer.RequestsTo("addMediumHistory").Exists(r => r.Field("mediumid") == mid));
        Assert.Equal(plays != null, Device.localHistory.Exists(row => (string)row["MID"] == mid));
    }

    // The detail page's button removes and adds the favourite; My -> Collect pages through
    // the favourites; in edit mode one is deleted, and "clear", once confirmed, deletes them all.
    [Fact]
    public void FavouritesAreAddedListedAndDeleted()
    {
        // data.json with 25 more films that Alice favours: 27 favourites, two pages.
        JsonDocumentOptions options = new JsonDocumentOptions();
        options.CommentHandling = JsonCommentHandling.Skip;
        JsonObject data = JsonNode.Parse(File.ReadAllText(ContentServer.DefaultDataFile), null, options).AsObject();
        for (int i = 1; i <= 25; i++)
        {
            data["media"].AsArray().Add(JsonNode.Parse("{ \"mid\": \"" + (100 + i) + "\", \"title\": \"Film " + i + "\", \"image\": \"f\" }"));
            data["users"][0]["favorites"].AsArray().Add((100 + i).ToString());
        }
        dataFile = Path.Combine(Engine.persistentDataPath, "data.json");
        Directory.CreateDirectory(Engine.persistentDataPath);
        File.WriteAllText(dataFile, data.ToJsonString());
        ContentServer.Start(ContentServer.Port, dataFile);
        SignIn("token-alice");
        StartLobby();

        Details details = OpenDetail("Robot Friends", true);
        RunUntil(() => FavoriteLabel(details) == "Detail_favorited");
        Click(details.btn_favorate);
        RunUntil(() => FavoriteLabel(details) == "Detail_favorite");
        Assert.DoesNotContain("13", Held("getUserFavoriteMedia", "token-alice"));
        Click(details.btn_favorate);
        RunUntil(() => FavoriteLabel(details) == "Detail_favorited");
        Assert.Equal("13", Held("getUserFavoriteMedia", "token-alice")[0]);
        Assert.Equal(2, Device.calls.FindAll(c => c == "updateFavouriteList()").Count);
        Click(details.BackButton);
        RunUntil(() => Poster("Robot Friends") != null);

        OpenMy("Category_Video_Collect");
        Assert.Equal(new[] { "Robot Friends", "Deep Ocean 3D", "Film 1" }, Titles().GetRange(0, 3));
        UIScrollBar bar = Posters.transform.Find("MainScrollBar").GetComponent<UIScrollBar>();
        bar.value = 1f;
        RunUntil(() => ContentServer.RequestsTo("getUserFavoriteMedia").Count == 4 && !Posters.mLoading.activeSelf);
        bar.value = 1f;
        Frames(10);
        Assert.Equal(27, SingletonForInstance<MovieData>.Instance.ScrollVideoList.Count);
        Assert.Equal("2", ContentServer.RequestsTo("getUserFavoriteMedia")[3].Field("page"));
        Assert.Equal("Film 25", Titles()[Titles().Count - 1]);

        Click(EditBar.editBtn);
        Click(Poster("Film 25").mDeleteIcon.gameObject);
        RunUntil(() => Poster("Film 25") == null && !Posters.mLoading.activeSelf);
        Assert.Equal("125", ContentServer.RequestsTo("deleteMediumFavorite")[1].Field("mediumid"));
        Assert.Equal(26, Held("getUserFavoriteMedia", "token-alice").Count);
        Assert.Equal("Film 24", Titles()[Titles().Count - 1]);

        Click(EditBar.ClearBtn);
        Engine.Frame();
        ConfirmScreen confirm = GameObject.Find("UI Root/ConfirmScreen").GetComponent<ConfirmScreen>();
        Assert.Equal("Movie_Delete_Confirm", confirm.TextLabel.text);
        Click(confirm.ConfirmBtn);
        RunUntil(() => ContentServer.RequestsTo("deleteMediumFavorite").Count == 3);
        Assert.Equal("0", ContentServer.RequestsTo("deleteMediumFavorite")[2].Field("mediumid"));
        Assert.Empty(Held("getUserFavoriteMedia", "token-alice"));
        Assert.False(confirm.gameObject.activeSelf);
        Assert.False(Posters.transform.Find("MainScroll").gameObject.activeSelf);
        Assert.Equal("Movie_Toast_No_CollectVideo", LastToast());
    }

    // My -> History lists the service's history when signed in, the device's local history
    // when not; a poster plays from its recorded time; edit mode deletes one, "clear" all, on the
    // side that holds them.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void HistoryIsListedPlayedAndDeleted(bool signedIn)
    {
        if (signedIn)
        {
            SignIn("token-alice");
        }
        else
        {
            Device.localHistory.Add(JsonMapper.ToObject("{\"MID\":\"13\",\"ITEMID\":\"1302\",\"TITLE\":\"Robot Friends 2\",\"PLAYURL\":\"videos/13/1302.mp4\",\"IMAGELINK\":\"images/m13_poster.png\",\"PLAYTIME\":42000,\"DURATION\":1180,\"PROVIDER\":0,\"MOVIETYPE\":5,\"MEDIATYPE\":5,\"LOGO\":0,\"TOTAL\":6,\"EPISODE\":3}"));
            Device.localHistory.Add(JsonMapper.ToObject("{\"MID\":\"5\",\"ITEMID\":\"5002\",\"TITLE\":\"City Lights 2\",\"PLAYURL\":\"videos/5/5002.mp4\",\"PLAYTIME\":65000,\"DURATION\":1480,\"LOGO\":8,\"MEDIATYPE\":1}"));
        }
        StartLobby();
        OpenMy("Category_Video_History");
        Assert.Equal(new[] { "Robot Friends 2", "City Lights 2" }, Titles());

        Click(Poster("Robot Friends 2").gameObject);
        Assert.Equal("13|1302|Robot Friends 2|videos/13/1302.mp4|images/m13_poster.png|42000|1180|0|5|5|0|6|3", Head(Assert.Single(Played())));

        Click(EditBar.editBtn);
        Click(Poster("City Lights 2").mDeleteIcon.gameObject);
        RunUntil(() => Poster("City Lights 2") == null && !Posters.mLoading.activeSelf);
        Assert.Equal(new[] { "Robot Friends 2" }, Titles());
        if (signedIn)
        {
            Assert.Equal("5", Assert.Single(ContentServer.RequestsTo("deleteMediumHistory")).Field("mediumid"));
            Assert.Equal(new[] { "13" }, Held("getUserHistoryMedia", "token-alice"));
        }
        else
        {
            Assert.Contains("deleteHistory(5)", Device.calls);
            Assert.Equal("13", (string)Assert.Single(Device.localHistory)["MID"]);
        }

        Click(EditBar.ClearBtn);
        Engine.Frame();
        Click(GameObject.Find("UI Root/ConfirmScreen").GetComponent<ConfirmScreen>().ConfirmBtn);
        if (signedIn)
        {
            RunUntil(() => ContentServer.RequestsTo("deleteMediumHistory").Count == 2);
            Assert.Equal("0", ContentServer.RequestsTo("deleteMediumHistory")[1].Field("mediumid"));
            Assert.Empty(Held("getUserHistoryMedia", "token-alice"));
        }
        else
        {
            Assert.Contains("deleteAllHistory()", Device.calls);
            Assert.Empty(Device.localHistory);
        }
        Assert.False(Posters.transform.Find("MainScroll").gameObject.activeSelf);
        Assert.Equal("Movie_Toast_No_HistoryVideo", LastToast());
    }

    // Clearing an empty list (or the favourites of nobody signed in) only says so: no confirm
    // dialog and nothing deleted.
    [Theory]
    [InlineData("token-bob", "Category_Video_Collect", "Movie_Toast_No_CollectVideo")]
    [InlineData("token-bob", "Category_Video_History", "Movie_Toast_No_HistoryVideo")]
    [InlineData("", "Category_Video_Collect", "Movie_Toast_No_Login")]
    public void ClearingAnEmptyListOnlySaysSo(string token, string list, string toast)
    {
        if (token != "") SignIn(token);
        StartLobby();
        OpenMy(list);
        // Opening the empty list says the same.
        Assert.Equal(toast, LastToast());
        int toasts = Toasts().Count;

        Click(EditBar.ClearBtn);
        Frames(10);
        Assert.Equal(toasts + 1, Toasts().Count);
        Assert.Equal(toast, LastToast());
        Assert.Null(GameObject.Find("UI Root/ConfirmScreen"));
        Assert.Empty(ContentServer.RequestsTo("deleteMediumFavorite"));
        Assert.Empty(ContentServer.RequestsTo("deleteMediumHistory"));
        Assert.DoesNotContain("deleteAllHistory()", Device.calls);
    }
}
