// The prefab of the detail page, as SceneManager instantiates it: the Details panel under the prefab's
// root (Details puts the Episodes panel it spawns beside itself, under its parent), and the Episodes
// panel's own prefab with its episode buttons. Also the confirm dialog's prefab, which
// WingConfirmManager loads from Resources as "UI/ConfirmScreen".
using UnityEngine;

public static partial class Scenes
{
    static void BuildDetail(GameObject go)
    {
        GameObject panel = Child(go, "Details");
        Details details = panel.AddComponent<Details>();
        details.PlayButton = Button(panel, "PlayBtn");
        details.BackButton = Button(panel, "BackBtn");
        details.thumbTexture = Child(panel, "Thumb");
        details.thumbTexture.AddComponent<UITexture>();
        details.mScoreStar = Child(panel, "Score");
        for (int i = 0; i < 5; i++)
            Child(details.mScoreStar, "Star" + i).AddComponent<UISprite>();
        UILabel title = Child(panel, "Title").AddComponent<UILabel>();
        title.fontSize = 40;
        title.width = 600;
        title.height = 50;
        details.mTitle = title.gameObject;
        GameObject introduce = Child(panel, "Introduce");
        details.mIntroduce = introduce.AddComponent<UITextList>();
        details.mIntroduce.textLabel = introduce.AddComponent<UILabel>();
        details.mIntroduce.textLabel.fontSize = 24;
        details.mIntroduce.textLabel.spacingY = 6;
        details.mIntroduce.textLabel.width = 700;
        details.mIntroduce.textLabel.height = 300;

        // The favourite button: its label (child 0) and icon (child 1).
        details.btn_favorate = Button(panel, "FavoriteBtn");
        details.btn_favorate.AddComponent<UIButton>();
        Child(details.btn_favorate, "Label").AddComponent<UILabel>();
        Child(details.btn_favorate, "Icon").AddComponent<UISprite>();

        // The download button: its label (child 0), icon (child 1) and progress bar.
        details.btn_download = Button(panel, "DownloadBtn");
        details.btn_download.AddComponent<UIButton>();
        details.downloadLabel = Child(details.btn_download, "Label").AddComponent<UILabel>();
        details.downloadIcon = Child(details.btn_download, "Icon");
        details.downloadIcon.AddComponent<UISprite>();
        details.downloadbar = Child(details.btn_download, "DownloadBar");
        details.downloadbar.SetActive(false);
        details.downloadProgress = Child(details.downloadbar, "Progress").AddComponent<UISprite>();

        details.episodesPrefab = Engine.Prefab("Episodes", BuildEpisodes);
    }

    // The episode list: numbered buttons in tableE (TV, cartoon), titled ones in tableS (variety
    // shows), with up and down buttons and a scroll bar for long lists.
    static void BuildEpisodes(GameObject go)
    {
        Episodes episodes = go.AddComponent<Episodes>();
        episodes.rightBar = Child(go, "RightBar");
        episodes.rightBar.SetActive(false);
        episodes.scrollBar = Child(episodes.rightBar, "ScrollBar").AddComponent<UIScrollBar>();
        episodes.mUpButton = Button(go, "UpBtn");
        episodes.mUpButton.AddComponent<UIButton>();
        episodes.mDownButton = Button(go, "DownBtn");
        episodes.mDownButton.AddComponent<UIButton>();
        episodes.tableE = Child(go, "TableE");
        Child(episodes.tableE, "Table").AddComponent<UITable>();
        episodes.tableS = Child(go, "TableS");
        Child(episodes.tableS, "Table").AddComponent<UITable>();
        episodes.prefabForE = Engine.Prefab("EpisodeE", EpisodeButton);
        episodes.prefabForS = Engine.Prefab("EpisodeS", EpisodeButton);
    }

    static void EpisodeButton(GameObject go)
    {
        go.AddComponent<BoxCollider>();
        go.AddComponent<UIButton>();
        go.AddComponent<DetailsPlayItem>();
        Child(go, "Label").AddComponent<UILabel>();
    }

    // The confirm dialog: its text labels and the confirm and cancel buttons, each with the "Label"
    // and "rect" children ConfirmScreen looks up.
    public static void RegisterConfirmScreen()
    {
        Engine.resources["UI/ConfirmScreen"] = Engine.Prefab("ConfirmScreen", go =>
        {
            ConfirmScreen screen = go.AddComponent<ConfirmScreen>();
            screen.TextLabel = Child(go, "TextLabel").AddComponent<UILabel>();
            screen.TextLabel1 = Child(go, "TextLabel1").AddComponent<UILabel>();
            screen.ConfirmBtn = ConfirmButton(go, "ConfirmBtn");
            screen.CancelBtn = ConfirmButton(go, "CancelBtn");
        });
    }

    static GameObject ConfirmButton(GameObject parent, string name)
    {
        GameObject go = Button(parent, name);
        Child(go, "Label").AddComponent<UILabel>();
        Child(go, "rect").SetActive(false);
        return go;
    }
}
