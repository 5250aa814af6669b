// The prefab of the player, as SceneManager instantiates it: "player" holds "Main" (PlayerMain), the
// "UI" with its "UI Root" (UIManager, the status bar, home_Panel with NewController and the panels; its home bar
// holds the volume overlay, the small status bar and the volume bar),
// and the screens, backdrops and common controls PlayerMain and NewController instantiate beside them.
// Also the lark2 guide and reset scene prefabs and the Camera common prefab. Only what the code looks up.
using System;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The order of steps matters: the controller exists before the progress bar, home bar and
    /// panels that take it; exit and show exist before the panels get their transforms; and the
    /// lock button exists before lockingManage is given its Button_Lock.
    /// </summary>
    static void BuildPlayer(GameObject go)
    {
        // CameraManager looks the scene up as "player(Clone)".
        go.name = "player";
        // PlayerMain sits on Main and UIManager on UI Root; main.UIRoot takes UI Root's Transform,
        // whereas NewController.UIRoot below takes the GameObject.
        PlayerMain main = Child(go, "Main").AddComponent<PlayerMain>();
        GameObject uiRoot = Child(Child(go, "UI"), "UI Root");
        main.UIRoot = uiRoot.transform;
        // DefaultScreen gets no builder callback, so nothing is added to it here.
        main.DefaultScreenGameObject = Engine.Prefab("DefaultScreen", null);
        // Screen180 carries its renderer and mesh filter on the root, while Screen3D180 carries
        // one pair on each of its left and right children and none on the root.
        main.Screen180Android = Engine.Prefab("Screen180", s => Add(s, typeof(MeshRenderer), typeof(MeshFilter)));
        main.Screen3D180Android = Engine.Prefab("Screen3D180", s =>
        {
            Add(Child(s, "left"), typeof(MeshRenderer), typeof(MeshFilter));
            Add(Child(s, "right"), typeof(MeshRenderer), typeof(MeshFilter));
        });
        // Three Screen entries, one per PlayerType, each from PlayerScreen; Serialize gets the
        // array under the member name _Screens.
        Serialize(main, "_Screens", new PlayerMain.Screen[]
        {
            PlayerScreen(PlayerType.Player3D, "Screen3D"),
            PlayerScreen(PlayerType.Player360, "Screen360"),
            PlayerScreen(PlayerType.Player3603D, "Screen3603D"),
        });
        // Two backdrops: ScenceType.Beach uses the prefab named Beach and ScenceType.Cinimal the
        // one named Cinema.
        Serialize(main, "_Scences", new PlayerMain.Scence[]
        {
            Backdrop(ScenceType.Beach, "Beach"), Backdrop(ScenceType.Cinimal, "Cinema"),
        });
        // The array holds one common prefab, for Player3D only, carrying a Projector.
        PlayerMain.commonPrefabs projector = new PlayerMain.commonPrefabs();
        projector.type = PlayerType.Player3D;
        projector.common = Engine.Prefab("ForProjector", p => p.AddComponent<Projector>());
        projector.localscale = Vector3.one;
        Serialize(main, "_CommonPrefabs", new PlayerMain.commonPrefabs[] { projector });

        UIManager ui = uiRoot.AddComponent<UIManager>();
        ui.BackGameObjects = Child(uiRoot, "back");
        // The three status fields take different kinds of value: time gets the label's GameObject,
        // name the UILabel itself, and battery the GameObject that Add returns.
        PlayerSystemInfoDisplay status = Child(uiRoot, "status").AddComponent<PlayerSystemInfoDisplay>();
        Serialize(status, "SystemTimeTextObj", Label(status.gameObject, "time").gameObject);
        Serialize(status, "mVideoName", Label(status.gameObject, "name"));
        Serialize(status, "BatteryStatusIconObj", Add(Child(status.gameObject, "battery"), typeof(UISprite)));

        GameObject panel = Child(uiRoot, "home_Panel");
        // The progress bar, Home_Manager, the definition and format panels and the More panel's
        // size bar each receive this NewController.
        NewController controller = panel.AddComponent<NewController>();
        controller.UIRoot = uiRoot;
        controller.videoName = Child(panel, "videoName").transform;
        Add(Label(controller.videoName.gameObject, "movieName").gameObject, typeof(TweenPosition));
        // Five commonPlayer entries; Reload and FormatNotRecognition share the ReloadDialog
        // builder and so the same layout, while Loading and TryRecontent get no builder.
        Serialize(controller, "_commonPlayer", new PlayerControllerBase.commonPlayer[]
        {
            Common(PlayerControllerBase.commonPlayerController.Loading, Engine.Prefab("Loading", null)),
            Common(PlayerControllerBase.commonPlayerController.NetworkStatus, Engine.Prefab("NetworkStatus", n =>
                Serialize(n.AddComponent<NetBuffering>(), "mNetSpeed", Label(n, "speed")))),
            Common(PlayerControllerBase.commonPlayerController.reload, Engine.Prefab("Reload", ReloadDialog)),
            Common(PlayerControllerBase.commonPlayerController.format_not_recognition, Engine.Prefab("FormatNotRecognition", ReloadDialog)),
            Common(PlayerControllerBase.commonPlayerController.Try_Recontent, Engine.Prefab("TryRecontent", null)),
        });
        // Their transforms go to the home bar and to each panel below except CountDown.
        GameObject exit = Add(Child(panel, "exit"), typeof(Button_Hide));
        GameObject show = Add(Child(panel, "show"), typeof(Button_Show));

        PlayertProgressBar progress = Child(panel, "playLoading").AddComponent<PlayertProgressBar>();
        progress._NewController = controller;
        progress.totalTime = Label(progress.gameObject, "totalTime");
        progress.currnetTime = Label(progress.gameObject, "currentTime");
        // Add returns the GameObject, so GetComponent fetches the UISprite just attached;
        // huancunBar takes the cacheBar child and curTimeBar the timeBar child.
        progress.huancunBar = Add(Child(progress.gameObject, "cacheBar"), typeof(UISprite)).GetComponent<UISprite>();
        progress.curTimeBar = Add(Child(progress.gameObject, "timeBar"), typeof(UISprite)).GetComponent<UISprite>();
        // The controller and its progress bar reference each other, and Bar_Time below holds the
        // progress bar too.
        controller._PlayertProgressBar = progress;
        Bar_Time bar = Child(progress.gameObject, "bar").AddComponent<Bar_Time>();
        bar._PlayertProgressBar = progress;
        // curTimerbar is the timeBar child of the progress bar, not a child of bar itself.
        bar.curTimerbar = progress.curTimeBar.transform;
        bar.loadingTips = Tips(bar.gameObject);

        // Home is a plain child rather than a Panel, so Home gets no UIWidget; only its top child
        // has one.
        Home_Manager home = Child(panel, "Home").AddComponent<Home_Manager>();
        home._NewController = controller;
        home.exitTran = exit.transform;
        home.showTran = show.transform;
        home.topGo = Add(Child(home.gameObject, "top"), typeof(UIWidget));
        // Each home button holds its script on the button object and its icon component on the
        // icon child; definition uses a UILabel where the others use a UISprite.
        home.typeBtnGo = HomeButton(home.gameObject, "type", typeof(Button_Type), typeof(UISprite));
        home.lockBtnGo = HomeButton(home.gameObject, "lock", typeof(Button_Lock), typeof(UISprite));
        // The same Button_Lock component whose text label is set here is handed to lockingManage
        // further down.
        home.lockBtnGo.GetComponent<Button_Lock>().showText = Label(home.lockBtnGo, "text");
        home.episodeBtnGo = HomeButton(home.gameObject, "episode", typeof(Button_Episode), typeof(UISprite));
        home.moreBtnGo = HomeButton(home.gameObject, "more", typeof(Button_More), typeof(UISprite));
        home.DefinitionBtnGo = HomeButton(home.gameObject, "definition", typeof(Button_Definition), typeof(UILabel));
        home.mbtnPlayAndPause = BarButton(home.gameObject, "playAndPause");
        home.PreEpisode = BarButton(home.gameObject, "preEpisode");
        home.NextEpisode = BarButton(home.gameObject, "nextEpisode");
        // The volume overlay that a volume change shows, hidden until then.
        home.volumeChanged = Child(home.gameObject, "volumeChanged");
        // The overlay's children are added while it is active, and it is deactivated only
        // afterwards.
        BuildVolumeAjust(home.volumeChanged);
        home.volumeChanged.SetActive(false);
        // The small status bar (clock, battery, Wi-Fi) and the volume bar.
        systmStatus system = Child(home.gameObject, "systmStatus").AddComponent<systmStatus>();
        system.Battery = Add(Child(system.gameObject, "battery"), typeof(UISprite)).GetComponent<UISprite>();
        system.Wifi = Add(Child(system.gameObject, "wifi"), typeof(UISprite)).GetComponent<UISprite>();
        system.SystemTime = Label(system.gameObject, "time");
        homeVolume volume = Child(home.gameObject, "homeVolume").AddComponent<homeVolume>();
        volume.currentValue = Add(Child(volume.gameObject, "current"), typeof(UISprite));
        // totalValue is a bare BoxCollider object, while currentValue carries the UISprite.
        volume.totalValue = Add(Child(volume.gameObject, "total"), typeof(BoxCollider));
        volume.loadingTips = Tips(volume.gameObject);

        // The More panel goes under home_Panel beside the others; the returned MoreManage is not
        // kept here.
        BuildMore(panel, exit.transform, show.transform, controller);

        DefinitionManage definition = Panel<DefinitionManage>(panel, "Definition");
        definition._NewController = controller;
        definition.exitTran = exit.transform;
        definition.showTran = show.transform;
        // Six quality options, each child name feeding one field: SD to _480pGameObject, HD to
        // _720pGameObject, FHD to _1KGameObject, then 2K, 4K and Auto.
        definition._480pGameObject = Option(definition.gameObject, "SD");
        definition._720pGameObject = Option(definition.gameObject, "HD");
        definition._1KGameObject = Option(definition.gameObject, "FHD");
        definition._2KGameObject = Option(definition.gameObject, "2K");
        definition._4KGameObject = Option(definition.gameObject, "4K");
        definition._AutoGameObject = Option(definition.gameObject, "Auto");

        FormatManage format = Panel<FormatManage>(panel, "Format");
        format._NewController = controller;
        format.exitTran = exit.transform;
        format.showTran = show.transform;
        // Nine format options, 2D through 180UD, each an Option with its Label, BG and rect.
        format._2DGameObject = Option(format.gameObject, "2D");
        format._360GameObject = Option(format.gameObject, "360");
        format._180GameObject = Option(format.gameObject, "180");
        format._3DlRGameObject = Option(format.gameObject, "3DLR");
        format._3DUDGameObject = Option(format.gameObject, "3DUD");
        format._360LRGameObject = Option(format.gameObject, "360LR");
        format._360UDGameObject = Option(format.gameObject, "360UD");
        format._1800LRGameObject = Option(format.gameObject, "180LR");
        format._180UDGameObject = Option(format.gameObject, "180UD");

        EpisodeManager episodes = Panel<EpisodeManager>(panel, "Episode");
        episodes.exitTran = exit.transform;
        episodes.showTran = show.transform;
        episodes.mTitle = Label(episodes.gameObject, "title");
        // The episode panel has two grids: the seven page tabs from PageGrid and twenty option
        // slots, episode0 to episode19.
        episodes.mTEpisodeGrid = PageGrid(episodes.gameObject);
        episodes.mBEpisodeGrid = Child(episodes.gameObject, "episodes").AddComponent<UIGrid>();
        for (int i = 0; i < 20; i++)
        {
            Option(episodes.mBEpisodeGrid.gameObject, "episode" + i);
        }

        ArtManager art = Panel<ArtManager>(panel, "Art");
        art.exitTran = exit.transform;
        art.showTran = show.transform;
        art.mTitle = Label(art.gameObject, "title");
        art.mTArtGrid = PageGrid(art.gameObject);
        art.mBArtGrid = Child(art.gameObject, "arts").AddComponent<UIGrid>();
        for (int i = 0; i < 4; i++)
        {
            GameObject item = Option(art.mBArtGrid.gameObject, "art" + i);
            // mSelectBox is the BG child Option has just made and deactivated, found by name; if
            // Option stopped making BG, Find would return null and .gameObject would throw.
            item.AddComponent<ArtItem>().mSelectBox = item.transform.Find("BG").gameObject;
        }

        LocalManager local = Panel<LocalManager>(panel, "Local");
        local.exitTran = exit.transform;
        local.showTran = show.transform;
        // The pages grid also gets a UICenterOnChild; up and down take the UIButton fetched back
        // through GetComponent.
        local.mGrid = Add(Child(local.gameObject, "pages"), typeof(UIGrid), typeof(UICenterOnChild)).GetComponent<UIGrid>();
        local.mUpBtn = Add(Child(local.gameObject, "up"), typeof(UIButton)).GetComponent<UIButton>();
        local.mDownBtn = Add(Child(local.gameObject, "down"), typeof(UIButton)).GetComponent<UIButton>();
        // The page template stays inactive and holds a grid of eight LocalPoster tiles, poster0 to
        // poster7, each with icon, name, size, select and rect children.
        local.mTemplate = Child(local.gameObject, "page");
        local.mTemplate.SetActive(false);
        GameObject posters = Add(Child(local.mTemplate, "posters"), typeof(UIGrid));
        for (int i = 0; i < 8; i++)
        {
            GameObject item = Add(Child(posters, "poster" + i), typeof(BoxCollider));
            LocalPoster poster = item.AddComponent<LocalPoster>();
            poster.mIcon = Add(Child(item, "icon"), typeof(UITexture)).GetComponent<UITexture>();
            poster.mName = Label(item, "name");
            poster.mSize = Label(item, "size");
            poster.mSelectBox = Child(item, "select");
            poster.mRect = Child(item, "rect");
        }

        lockingManage locking = Panel<lockingManage>(panel, "Locking");
        locking.exitTran = exit.transform;
        locking.showTran = show.transform;
        // lockingManage and the home bar's lock button share this one Button_Lock component.
        locking._Button_Lock = home.lockBtnGo.GetComponent<Button_Lock>();

        // CountDown is a Panel but gets no exit or show transform; only its text label is set.
        CountDown countDown = Panel<CountDown>(panel, "CountDown");
        countDown.text = Label(countDown.gameObject, "text");

    }

    // The lark2 controller tutorial: four pages, the third left with a HOME long-press.
    static void BuildLark2Guide(GameObject go)
    {
        // Lark2Instruction gets each page's GameObject; the first and second pages also carry
        // managers wired to their controller, labels and buttons.
        Lark2Instruction guide = go.AddComponent<Lark2Instruction>();
        FirstPageManager first = Child(go, "first").AddComponent<FirstPageManager>();
        first.controller = Child(first.gameObject, "controller");
        // FirstPageManager's Label fields take the labels' GameObjects, not the UILabel
        // components.
        first.Label1 = Label(first.gameObject, "app").gameObject;
        first.Label2 = Label(first.gameObject, "touchpad").gameObject;
        first.Label3 = Label(first.gameObject, "home").gameObject;
        first.appbutton = Add(Child(first.gameObject, "appButton"), typeof(UIButton));
        first.touchpadButton = Add(Child(first.gameObject, "touchpadButton"), typeof(UIButton));
        first.homeButton = Add(Child(first.gameObject, "homeButton"), typeof(UIButton));
        SecondPageManager second = Child(go, "second").AddComponent<SecondPageManager>();
        second.controller = Child(second.gameObject, "controller");
        second.Label1 = Label(second.gameObject, "volumeUp").gameObject;
        second.Label2 = Label(second.gameObject, "volumeDown").gameObject;
        second.VolumeUp = Add(Child(second.gameObject, "volumeUpButton"), typeof(UIButton));
        second.VolumeDown = Add(Child(second.gameObject, "volumeDownButton"), typeof(UIButton));
        guide.first = first.gameObject;
        guide.second = second.gameObject;
        guide.third = Child(go, "third");
        // The third page's circle carries lark2recent_circle, the same component the reset scene
        // uses.
        Child(guide.third, "circle").AddComponent<lark2recent_circle>();
        guide.fourth = Child(go, "fourth");
        guide.pageDots = Child(go, "pageDots");
        guide.instruction = Label(go, "instruction");
    }

    // The screen shown first on a lark2 headset after the tutorial: a HOME long-press leaves it.
    static void BuildLark2Reset(GameObject go)
    {
        // Only the circle child gets a component; the scene root gets none.
        Child(go, "circle").AddComponent<lark2recent_circle>();
    }

    // The camera see-through: the rear camera's preview (a renderer) and its hint.
    static void BuildCamera(GameObject go)
    {
        // CameraManager gets two platform prefabs, each holding only a MeshRenderer.
        CameraManager camera = go.AddComponent<CameraManager>();
        camera.GoAndroid = Engine.Prefab("CameraAndroid", p => p.AddComponent<MeshRenderer>());
        camera.GoIOS = Engine.Prefab("CameraIOS", p => p.AddComponent<MeshRenderer>());
        camera.toast = Child(go, "toast");
        camera.toast.SetActive(false);
    }

    static PlayerMain.Screen PlayerScreen(PlayerType type, string name)
    {
        PlayerMain.Screen screen = new PlayerMain.Screen();
        screen.type = type;
        // Only screen_android is set, with a MeshRenderer and MeshFilter on the prefab root, at
        // unit scale.
        screen.screen_android = Engine.Prefab(name, s => Add(s, typeof(MeshRenderer), typeof(MeshFilter)));
        screen.localscale = Vector3.one;
        return screen;
    }

    static PlayerMain.Scence Backdrop(ScenceType type, string name)
    {
        PlayerMain.Scence scene = new PlayerMain.Scence();
        scene.type = type;
        // Each backdrop prefab carries a MeshRenderer and a sceneChange component on its root.
        scene.scence = Engine.Prefab(name, s => Add(s, typeof(MeshRenderer), typeof(sceneChange)));
        scene.localscale = Vector3.one;
        return scene;
    }

    static PlayerControllerBase.commonPlayer Common(PlayerControllerBase.commonPlayerController type, GameObject prefab)
    {
        // Pairs a commonPlayerController type with its prefab at unit scale; the prefab may be one
        // made with no builder callback.
        PlayerControllerBase.commonPlayer common = new PlayerControllerBase.commonPlayer();
        common.type = type;
        common._commonPlayerController = prefab;
        common.localscale = Vector3.one;
        return common;
    }

    // The end, error and reload dialog: a reload and a back button, each with its hover frame.
    static void ReloadDialog(GameObject go)
    {
        reLoadPlayer dialog = go.AddComponent<reLoadPlayer>();
        // The reload and back buttons are Options, so each has a collider, a Label, and BG and
        // rect children that start inactive.
        dialog.reload_click = Option(go, "reload");
        dialog.back_click = Option(go, "back");
        dialog.reload_Label = Label(go, "reloadLabel");
        dialog.back_Label = Label(go, "backLabel");
        dialog.text_Label = Label(go, "text");
    }

    // The More panel (decoder, backdrop, screen size, screenshot, calibration, hand); the lobby holds one too.
    public static MoreManage BuildMore(GameObject parent, Transform exit, Transform show, NewController controller)
    {
        MoreManage more = Panel<MoreManage>(parent, "More");
        more.exitTran = exit;
        more.showTran = show;
        // The backdrop choices: cinema fills MovieGameObject, normal LightGameObject and beach
        // FamilyGameObject.
        more.MovieGameObject = Option(more.gameObject, "cinema");
        more.LightGameObject = Option(more.gameObject, "normal");
        more.FamilyGameObject = Option(more.gameObject, "beach");
        more.SceneTitleLabel = Label(more.gameObject, "sceneTitle");
        // The decoder choices: hard, soft and smart.
        more.HardGameObject = Option(more.gameObject, "hard");
        more.SoftGameObject = Option(more.gameObject, "soft");
        more.SmartHardObject = Option(more.gameObject, "smart");
        more.CodeTitleLabel = Label(more.gameObject, "codeTitle");
        more.BackGameObject = Option(more.gameObject, "back");
        more.ScreenshotObject = Option(more.gameObject, "screenshot");
        more.CalibrationObject = Option(more.gameObject, "calibration");
        more.HandObject = Option(more.gameObject, "hand");
        Add(Child(more.HandObject, "icon"), typeof(UITexture));
        // A 2 by 2 Texture2D is created up front, so CameraTexture holds a texture from the start.
        more.CameraTexture = new Texture2D(2, 2);
        // The whole-screen size control: wholeScreen with foward and bg sprites, bg also a
        // collider, and a _ProgressBar on bar linked to the controller.
        more.WholeScreen = Add(Child(more.gameObject, "wholeScreen"), typeof(UISprite));
        Add(Child(more.WholeScreen, "foward"), typeof(UISprite));
        Add(Child(more.WholeScreen, "bg"), typeof(UISprite), typeof(BoxCollider));
        _ProgressBar size = Child(more.WholeScreen, "bar").AddComponent<_ProgressBar>();
        size._NewController = controller;
        size.currentValue = Add(Child(size.gameObject, "value"), typeof(UISprite));
        size.loadingTips = Tips(size.gameObject);
        more.CalibrationScreen = Engine.Prefab("CalibrationScreen", null);
        return more;
    }

    static T Panel<T>(GameObject parent, string name) where T : Component
    {
        // Adds a UIWidget and then T on the same named child and returns T; callers reach the
        // object through T.gameObject.
        GameObject go = Child(parent, name);
        go.AddComponent<UIWidget>();
        return go.AddComponent<T>();
    }

    // A panel's choice: a label with a collider, its "Label", selection background "BG" and hover frame "rect".
    static GameObject Option(GameObject parent, string name)
    {
        // The option itself carries a UILabel and a BoxCollider; its inner Label is not returned,
        // and BG and rect start inactive.
        GameObject go = Add(Child(parent, name), typeof(UILabel), typeof(BoxCollider));
        Label(go, "Label");
        Child(go, "BG").SetActive(false);
        Child(go, "rect").SetActive(false);
        return go;
    }

    // The home bar's panel buttons: the button script, its "icon" and hover "circle".
    static GameObject HomeButton(GameObject parent, string name, Type button, Type icon)
    {
        // The button script type goes on the named child and the icon type on its icon child; the
        // hover circle starts inactive.
        GameObject go = Add(Child(parent, name), button);
        Add(Child(go, "icon"), icon);
        Child(go, "circle").SetActive(false);
        return go;
    }

    // The home bar's play and episode buttons, with their "sprite".
    static GameObject BarButton(GameObject parent, string name)
    {
        // A collider on the button and a UISprite on its sprite child; no script is added.
        GameObject go = Add(Child(parent, name), typeof(BoxCollider));
        Add(Child(go, "sprite"), typeof(UISprite));
        return go;
    }

    // Page tabs of the episode pickers: a back marker, five ranges and a forward marker.
    static UIGrid PageGrid(GameObject parent)
    {
        UIGrid grid = Child(parent, "pages").AddComponent<UIGrid>();
        // Seven tabs, page0 to page6, each an EpisodeItem with its Label, select and rect children
        // wired in.
        for (int i = 0; i < 7; i++)
        {
            GameObject go = Add(Child(grid.gameObject, "page" + i), typeof(BoxCollider));
            EpisodeItem item = go.AddComponent<EpisodeItem>();
            item.mText = Label(go, "Label");
            item.mSelectBox = Child(go, "select");
            item.mRect = Child(go, "rect");
        }
        return grid;
    }

    static Transform Tips(GameObject parent)
    {
        // Returns the Transform of a tips object with a UIWidget and a Label child; callers store
        // it as loadingTips.
        GameObject tips = Add(Child(parent, "tips"), typeof(UIWidget));
        Label(tips, "Label");
        return tips.transform;
    }

    static UILabel Label(GameObject parent, string name)
    {
        // Adds a UILabel on a new named child and returns the label rather than the GameObject.
        return Child(parent, name).AddComponent<UILabel>();
    }

    static GameObject Add(GameObject go, params Type[] components)
    {
        // Adds each type in the order given, none when the list is empty; returning go lets calls
        // chain, as in Add(Child(...), ...).GetComponent.
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }
}
