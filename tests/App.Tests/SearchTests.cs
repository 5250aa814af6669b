/*
 * Runs the app's search screen end to end against the content service. Each test boots to the
 * lobby, opens search through its entrance, gives the recognizer a phrase, then checks the posters
 * shown, the requests the service recorded and the calls made to the device. OpenSearch has to run
 * before Speak, because Speak clicks the voice button of the screen that OpenSearch returns.
 * Requests are read back by method name from ContentServer, which the base class resets before
 * each test.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using ContentService;
using UnityEngine;
using Xunit;

public class SearchTests : ServiceTest
{
    static void Click(GameObject go)
    {
        // Sends OnClick straight to the object through the UI camera, so buttons are pressed
        // without any pointer input.
        UICamera.Notify(go, "OnClick", null);
    }

    // Boots to the lobby, clicks its search entrance (built as the lobby holds it) and waits for the
    // search screen.
    static SearchScreen OpenSearch()
    {
        Scenes.Start("0");
        // The lobby is the movie scene type, and the wait also requires the device to route input
        // to the lobby's receiver.
        RunUntil(() => SceneManager.instance.currentScene == SceneManager.SceneTypePrefabs.movie
            && Device.inputManagerObject == "VelbebexMsgReciver");
        GameObject entrance = Scenes.Child(SceneManager.instance.CurrentGameObject, "SearchEntrance");
        // The entrance is a bare child object, so its component is added here; one frame runs
        // before the click.
        entrance.AddComponent<SearchEntrance>();
        Engine.Frame();
        Click(entrance);
        Assert.Equal(SceneManager.SceneTypePrefabs.search, SceneManager.instance.currentScene);
        SearchScreen screen = Object.FindObjectOfType<SearchScreen>();
        Engine.Frame();
        return screen;
    }

    // The voice button starts dictation; the recognizer answers with the text.
    static void Speak(SearchScreen screen, string text)
    {
        Click(screen.mVoiceSearchBtn.gameObject);
        // Dictation must have been requested by the click before the heard text is delivered.
        Assert.Contains("startDictate()", Device.calls);
        Device.Hear(text);
    }

    // Time for a request, had one been sent, to reach the service.
    static void Idle()
    {
        // Thirty frames with a 5 ms sleep each give roughly 150 ms of wall time.
        for (int i = 0; i < 30; i++)
        {
            Engine.Frame();
            System.Threading.Thread.Sleep(5);
        }
    }

    static List<SearchPosterItem> Posters(SearchScreen screen)
    {
        return new List<SearchPosterItem>(screen.GetComponentsInChildren<SearchPosterItem>());
    }

    static List<string> Titles(SearchScreen screen)
    {
        List<string> titles = new List<string>();
        foreach (SearchPosterItem item in Posters(screen))
            titles.Add(item.mTextContents.text.Replace("\n", ""));
        return titles;
    }

    static string ResultCountEvent(string keyword, int count)
    {
        // Builds the analytics call as Device.calls records it. For ("ocean", 2) this gives
        // OnClickEvent(searchClick, ocean, {"list":[{"id":"resultNumber","value":"2"}]}).
        return "OnClickEvent(searchClick, " + keyword + ", {\"list\":[{\"id\":\"resultNumber\",\"value\":\"" + count + "\"}]})";
    }

    [Fact]
    public void VoiceSearchShowsTheMatchingPostersAndOpensTheDetail()
    {
        SearchScreen screen = OpenSearch();
        Speak(screen, "ocean");
        RunUntil(() => Posters(screen).Count == 2);

        // Assert.Single fails unless exactly one voice search was sent.
        ServerRequest request = Assert.Single(ContentServer.RequestsTo("voiceSearchMedia"));
        Assert.Equal("ocean", request.Field("keyword"));
        Assert.Equal("1", request.Field("page"));
        Assert.Equal(new[] { "Deep Ocean 3D", "Ocean Life" }, Titles(screen));
        Assert.True(screen.mSearchResult.activeSelf);
        Assert.False(screen.mVoiceSearchNotice.activeSelf);
        // The count goes into the localized clause (the stand-in has no texts) and to the analytics.
        Assert.Contains(ResultCountEvent("ocean", 2), Device.calls);

        // The second poster is expected to open the medium with id 10.
        SearchPosterItem poster = Posters(screen)[1];
        Engine.Frame();
        Click(poster.gameObject);
        Assert.Equal(SceneManager.SceneTypePrefabs.detail, SceneManager.instance.currentScene);
        Assert.Equal("10", SingletonForInstance<MovieData>.Instance._Medium.Mid);
    }

    // 30 titles with "Ocean": a page of 24, then 6 more when the list is scrolled to its end; a new
    // search then asks for its own first page, which replaces the list.
    [Fact]
    public void ScrollingToTheEndAppendsTheNextPage()
    {
        // Comments in the data file are skipped. The default data has two "Ocean" titles, and 28
        // copies are added, giving 30 matches.
        JsonObject data = JsonNode.Parse(File.ReadAllText(ContentServer.DefaultDataFile), null,
            new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject();
        JsonArray media = data["media"].AsArray();
        for (int i = 1; i <= 28; i++)
        {
            JsonNode copy = media[0].DeepClone();
            // The copies get mids 101 to 128, so each one is distinct.
            copy["mid"] = (100 + i).ToString();
            copy["title"] = "Ocean Extra " + i;
            media.Add(copy);
        }
        string file = Path.Combine(Engine.persistentDataPath, "data.json");
        Directory.CreateDirectory(Engine.persistentDataPath);
        File.WriteAllText(file, data.ToJsonString());
        // Restarting on the same port keeps Device.serverUrl valid while serving the enlarged
        // file.
        ContentServer.Start(ContentServer.Port, file);
        try
        {
            SearchScreen screen = OpenSearch();
            Speak(screen, "Ocean");
            // The wait is for 8 poster items, yet the count event must still report all 30
            // matches.
            RunUntil(() => Posters(screen).Count == 8);
            Assert.Contains(ResultCountEvent("Ocean", 30), Device.calls);
            UIScrollBar bar = screen.GetComponentInChildren<UIScrollBar>();

            // A value of 1 puts the bar at the end of the list, which should request page 2.
            bar.value = 1f;
            RunUntil(() => ContentServer.RequestsTo("voiceSearchMedia").Count == 2);
            ServerRequest next = ContentServer.RequestsTo("voiceSearchMedia")[1];
            Assert.Equal("Ocean", next.Field("keyword"));
            Assert.Equal("2", next.Field("page"));
            // The bar leaves the end once the appended items lengthen the list.
            RunUntil(() => bar.value < 1f);

            bar.value = 1f;
            // Scrolled to the end again, the shown items are the tail of the 24 + 6 results.
            Assert.Equal(new[] { "Ocean Extra 23", "Ocean Extra 24", "Ocean Extra 25", "Ocean Extra 26", "Ocean Extra 27", "Ocean Extra 28" },
                Titles(screen));
            // Past the last page nothing more is asked for.
            Idle();
            // With 30 results and pages of 24, page 2 is the last, so the count stays at two.
            Assert.Equal(2, ContentServer.RequestsTo("voiceSearchMedia").Count);

            Speak(screen, "Mountain");
            RunUntil(() => ContentServer.RequestsTo("voiceSearchMedia").Count == 3);
            // A new keyword starts again from page 1.
            Assert.Equal("1", ContentServer.RequestsTo("voiceSearchMedia")[2].Field("page"));
            RunUntil(() => Titles(screen).Count == 1);
            Assert.Equal(new[] { "Mountain Flight 360" }, Titles(screen));
        }
        finally
        {
            // Runs in finally so later tests get the default data even after a failed assert.
            ContentServer.Start(ContentServer.Port, ContentServer.DefaultDataFile);
        }
    }

    [Fact]
    public void NoResultShowsTheHotSearchTitles()
    {
        SearchScreen screen = OpenSearch();
        Speak(screen, "zebra");
        // The hot list is asked for four items, one page with limit 4.
        RunUntil(() => Posters(screen).Count == 4);

        ServerRequest hot = Assert.Single(ContentServer.RequestsTo("getHotSearchMedia"));
        Assert.Equal("1", hot.Field("page"));
        Assert.Equal("4", hot.Field("limit"));
        Assert.True(screen.mNoResult.activeSelf);
        Assert.Equal(new[] { "City Lights", "Mountain Flight 360", "Deep Ocean 3D", "Safari Adventure" }, Titles(screen));
    }

    // A recognizer error, or nothing heard, shows its toast and asks the service nothing.
    [Theory]
    [InlineData("Error: network (20002)", "Movie_Toast_PoorNet_Text")]
    [InlineData("Error: no permission (20006)", "Toast_Voice_No_Right")]
    [InlineData("Error: no speech (10118)", "Toast_Input_No_Voice")]
    [InlineData(" ", "Toast_Input_No_Voice")]
    public void RecognizerErrorShowsItsToastAndSendsNoRequest(string heard, string toast)
    {
        SearchScreen screen = OpenSearch();
        Speak(screen, heard);
        RunUntil(() => SingleTon<WingToastManager>.Instance.ToastGameobj != null);

        Assert.Equal(toast, SingleTon<WingToastManager>.Instance.ToastGameobj.GetComponent<ToastScreen>().mLabel.text);
        Assert.False(screen.mVoiceSearchNotice.activeSelf);
        Idle();
        // Only voiceSearchMedia is checked, after Idle has allowed time for a request to arrive.
        Assert.Empty(ContentServer.RequestsTo("voiceSearchMedia"));
    }
}
