// The prefab of the lobby (MovieScreen), as SceneManager instantiates it. MovieScreen instantiates its
// three parts, each a prefab of its own: the title bar, the category menu (Left_Bg) and the posters
// (Home_Poster, the path MovieData.EditStatus looks up), with the player picker for local videos.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// With PostersPerRow this fixes the size of both lists in BuildPosters: 3 rows of 4 give 12
    /// PosterItems in the main scroll and 12 DownloadPosters in the download scroll.
    /// </summary>
    const int PosterRows = 3;
    const int PostersPerRow = 4;

    static void BuildLobby(GameObject go)
    {
        MovieScreen screen = go.AddComponent<MovieScreen>();
        screen.mTitleBar = Engine.Prefab("TitleBar", BuildTitleBar);
        screen.mLeft_Bg = Engine.Prefab("Left_Bg", BuildCategoryMenu);
        screen.mHome_Poster = Engine.Prefab("Home_Poster", BuildPosters);
    }

    // The title bar: the search entrance, the user's badge and the user panel with the device's
    // settings and status.
    static void BuildTitleBar(GameObject go)
    {
        // The search entrance is a collider object carrying SearchEntrance; unlike several buttons
        // in this file it gets no UIButton.
        Button(go, "SearchBtn").AddComponent<SearchEntrance>();
        GameObject badge = Child(go, "userLogin");
        userLogin login = badge.AddComponent<userLogin>();
        login.UserName = Child(badge, "UserName").AddComponent<UILabel>();
        // UnloginPic and Vip are bare objects with no component, so userLogin only gets their
        // GameObjects, while UserName and ProfilePicture carry a UILabel and a UITexture.
        login.UnloginPic = Child(badge, "UnloginPic");
        login.ProfilePicture = Child(badge, "ProfilePicture");
        login.ProfilePicture.AddComponent<UITexture>();
        login.Vip = Child(badge, "Vip");
        // The user panel is built in place as a child of the title bar, not as a prefab of its own
        // like the three lobby parts.
        BuildUserInfo(Child(go, "UserInfoScreen"));
    }

    /// <summary>
    /// Every control from Myopia to SliderProgressBar comes from Button, so each has a BoxCollider;
    /// only the two side icons also get a UISprite here.
    /// </summary>
    static void BuildUserInfo(GameObject go)
    {
        UserInfoScreen screen = go.AddComponent<UserInfoScreen>();
        screen.Bluetooth = Child(go, "Bluetooth").AddComponent<UISprite>();
        screen.Wifi = Child(go, "Wifi").AddComponent<UISprite>();
        screen.SystemTime = Child(go, "SystemTime").AddComponent<UILabel>();
        screen.Battery = Child(go, "Battery").AddComponent<UISprite>();
        screen.BatteryProgress = Child(go, "BatteryProgress").AddComponent<UISprite>();
        screen.ProfilePicture = Child(go, "ProfilePicture");
        screen.ProfilePicture.AddComponent<UITexture>();
        screen.UnloginPic = Child(go, "UnloginPic");
        screen.UserName = Child(go, "UserName").AddComponent<UILabel>();
        screen.UserScore = Child(go, "UserScore").AddComponent<UILabel>();
        screen.ProgressText = Child(go, "ProgressText").AddComponent<UILabel>();
        screen.Vip = Child(go, "Vip");
        screen.Myopia = Button(go, "Myopia");
        screen.Brightness = Button(go, "Brightness");
        screen.Volume = Button(go, "Volume");
        screen.Camera = Button(go, "Camera");
        screen.Calibration = Button(go, "Calibration");
        screen.BackBtn = Button(go, "BackBtn");
        screen.LeftIcon = Button(go, "LeftIcon");
        screen.LeftIcon.AddComponent<UISprite>();
        screen.RightIcon = Button(go, "RightIcon");
        screen.RightIcon.AddComponent<UISprite>();
        screen.SliderProgressBar = Button(go, "SliderProgressBar");
        // The UISlider sits on a Slider child and goes into no UserInfoScreen field; it is
        // reachable only through SliderProgressBar's children.
        Child(screen.SliderProgressBar, "Slider").AddComponent<UISlider>();
        // MyopiaScreen and CalibrationScreen get no builder callback, so nothing is added to them
        // here.
        screen.MyopiaScreen = Engine.Prefab("MyopiaScreen", null);
        screen.CalibrationScreen = Engine.Prefab("CalibrationScreen", null);
    }

    // The category list on the left, and the sub-category menu that opens beside it.
    static void BuildCategoryMenu(GameObject go)
    {
        LeftCategoryManager left = go.AddComponent<LeftCategoryManager>();
        left.mCategoryUP = Button(go, "CategoryUp");
        left.mCategoryDown = Button(go, "CategoryDown");
        left.mMenumBg = Child(go, "MenuBg");
        // Scroll returns the Grid child inside the clipped panel, so the UIGrid sits under the
        // UIScrollView; a 600-high clip over 100-high cells fits about six category entries at
        // once.
        left.mCategoryGrid = Scroll(go, "CategoryScroll", 600f).AddComponent<UIGrid>();
        left.mCategoryGrid.arrangement = UIGrid.Arrangement.Vertical;
        left.mCategoryGrid.cellHeight = 100f;

        // The template of a category entry; LeftCategoryManager clones it into the grid.
        left.Template = Child(go, "CategoryItem");
        // The template stays inactive so the built prefab shows no entry of its own; all its
        // components are added below at build time.
        left.Template.SetActive(false);
        left.Template.AddComponent<BoxCollider>();
        MovieCategory category = left.Template.AddComponent<MovieCategory>();
        category.mToggle = left.Template.AddComponent<UIToggle>();
        // Category toggles share group 1 and sub-category toggles group 2; NGUI keeps one toggle
        // on per group, so choosing a sub-category does not switch off the chosen category.
        category.mToggle.group = 1;
        category.mName = Child(left.Template, "Name").AddComponent<UILabel>();
        category.hoverSprite = Child(left.Template, "Hover");
        // The hover sprite's name is set here; MovieCategory gets only the Hover GameObject.
        category.hoverSprite.AddComponent<UISprite>().spriteName = "bg_list1";

        // The gaze on the menu's collider opens the sub-category menu.
        GameObject collider = Child(go, "MenuCollider");
        // The collider object gets its own BoxCollider so MenuColliderCheckView has something for
        // the gaze to hit, apart from the grid and the sub-menu.
        collider.AddComponent<BoxCollider>();
        collider.AddComponent<MenuColliderCheckView>();

        GameObject sub = Child(go, "SubCategory");
        SubCategoryManager subManager = sub.AddComponent<SubCategoryManager>();
        subManager.mMenu = Child(sub, "Menu");
        // The sub-menu starts at a thousandth of its size, so it is all but invisible until its
        // scale is changed.
        subManager.mMenu.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
        // A 450-high clip over 90-high cells fits five sub-category entries at once.
        subManager.mSubCategoryGrid = Scroll(subManager.mMenu, "SubCategoryScroll", 450f).AddComponent<UIGrid>();
        subManager.mSubCategoryGrid.arrangement = UIGrid.Arrangement.Vertical;
        subManager.mSubCategoryGrid.cellHeight = 90f;
        // Relies on Scroll's layout: the Grid's parent is the object holding the UIScrollView,
        // whose verticalScrollBar Scroll set to a UIScrollBar, which makes the cast on the next
        // line hold.
        subManager.mScrollView = subManager.mSubCategoryGrid.transform.parent.GetComponent<UIScrollView>();
        subManager.mScrollBar = (UIScrollBar)subManager.mScrollView.verticalScrollBar;
        subManager.mCategoryUP = Button(subManager.mMenu, "SubCategoryUp");
        subManager.mCategoryDown = Button(subManager.mMenu, "SubCategoryDown");
        subManager.mMyBtn = Button(subManager.mMenu, "MyBtn");

        // The first sub-category entry, which SubCategoryManager clones for the others.
        GameObject item = Child(subManager.mSubCategoryGrid.gameObject, "SubCategoryItem");
        // The single entry is made as a child of the UIGrid object itself, not of the menu.
        item.AddComponent<BoxCollider>();
        MovieSubCategory subCategory = item.AddComponent<MovieSubCategory>();
        subCategory.mToggle = item.AddComponent<UIToggle>();
        subCategory.mToggle.group = 2;
        subCategory.mName = Child(item, "Name").AddComponent<UILabel>();
        // SubCategoryManager receives this entry as the only element of its list, at index 0.
        subManager.mSubCategoryList = new List<MovieSubCategory> { subCategory };
    }

    // The poster list (rows of PosterItems in the main ScrollController), its buttons and the edit bar.
    static void BuildPosters(GameObject go)
    {
        PosterManager manager = go.AddComponent<PosterManager>();
        manager.mLoading = Child(go, "Loading");
        manager.mLoading.SetActive(false);
        // These fields take the UIButton component rather than the GameObject, since AddComponent
        // returns the component it adds.
        manager.mBackBtn = Button(go, "BackBtn").AddComponent<UIButton>();
        manager.mUpBtn = Button(go, "UpBtn").AddComponent<UIButton>();
        manager.mDownBtn = Button(go, "DownBtn").AddComponent<UIButton>();
        manager.mRefreshBtn = Button(go, "RefreshBtn").AddComponent<UIButton>();
        manager.categoryObj = Child(go, "Category");
        manager.categoryName = Child(manager.categoryObj, "Name").AddComponent<UILabel>();

        // The edit bar starts inactive, and EditModeManager lives on the bar itself, so it gets no
        // Update calls while the bar stays hidden.
        manager.editButtons = Child(go, "EditBtns");
        manager.editButtons.SetActive(false);
        EditModeManager edit = manager.editButtons.AddComponent<EditModeManager>();
        edit.editBtn = Button(manager.editButtons, "EditBtn");
        edit.editBtn.AddComponent<UISprite>().spriteName = "null";
        edit.editBtn.AddComponent<UIButton>();
        edit.ClearBtn = Button(manager.editButtons, "ClearBtn");

        // MainScroll and MainScrollBar are siblings under go; the bar reaches the controller only
        // through the mScrollBar field.
        ScrollController main = Child(go, "MainScroll").AddComponent<ScrollController>();
        main.mScrollBar = Child(go, "MainScrollBar").AddComponent<UIScrollBar>();
        manager.mPosterItems = new List<GameObject>();
        // Posters are made row by row, so mPosterItems is in row-major order: poster i of row r
        // sits at index r * 4 + i, for example row 1, poster 2 at index 6.
        for (int r = 0; r < PosterRows; r++)
        {
            GameObject row = Child(main.gameObject, "Row" + r);
            BaseScrollItem[] items = new BaseScrollItem[PostersPerRow];
            for (int i = 0; i < PostersPerRow; i++)
            {
                PosterItem poster = Poster(row, "Poster" + i, manager);
                items[i] = poster;
                manager.mPosterItems.Add(poster.gameObject);
            }
            ScrollRowView rowView = row.AddComponent<ScrollRowView>();
            // Serialize gets the row component, the member name mScrollItems and that row's four
            // items; each row holds only its own posters.
            Serialize(rowView, "mScrollItems", items);
        }
        // The downloads' list: rows of DownloadPosters in their own ScrollController.
        ScrollController downloads = Child(go, "DownloadScroll").AddComponent<ScrollController>();
        manager.mDownloadPosterItems = new List<DownloadPoster>();
        // The download rows repeat the 3 by 4 layout, and mDownloadPosterItems is in the same
        // row-major order as mPosterItems.
        for (int r = 0; r < PosterRows; r++)
        {
            GameObject row = Child(downloads.gameObject, "Row" + r);
            BaseScrollItem[] items = new BaseScrollItem[PostersPerRow];
            for (int i = 0; i < PostersPerRow; i++)
            {
                DownloadPoster poster = DownloadPoster(row, "DownloadPoster" + i);
                items[i] = poster;
                manager.mDownloadPosterItems.Add(poster);
            }
            ScrollRowView rowView = row.AddComponent<ScrollRowView>();
            Serialize(rowView, "mScrollItems", items);
            // Only the download rows set type to 1; the main rows leave it at its default.
            Serialize(rowView, "type", 1);
        }
        // Both ScrollControllers are handed to the manager only after every row under them is
        // built.
        Serialize(manager, "mainScroll", main);
        Serialize(manager, "downLoadScroll", downloads);
        manager.SelectVideoPlayer = Engine.Prefab("SelectVideoPlayer", BuildSelectVideoPlayer);
    }

    // A download's tile, with the children DownloadPoster looks up (the picture is the first UITexture).
    static DownloadPoster DownloadPoster(GameObject row, string name)
    {
        // The tile's children are all made first and DownloadPoster is added last; the caller
        // stores the returned component in the row and in the manager's list.
        GameObject go = Child(row, name);
        go.AddComponent<BoxCollider>();
        // Icon is the tile's only UITexture, so it is the picture the lookup finds.
        Child(go, "Icon").AddComponent<UITexture>();
        GameObject textBg = Child(go, "TextBg");
        textBg.AddComponent<UISprite>();
        Child(textBg, "TextContents").AddComponent<UILabel>();
        Child(textBg, "Size").AddComponent<UILabel>();
        Child(go, "LeftLabel").AddComponent<UISprite>();
        GameObject grid = Child(go, "Grid");
        grid.AddComponent<UIGrid>();
        Child(grid, "RightLabel1").AddComponent<UISprite>();
        Child(grid, "RightLabel2").AddComponent<UISprite>();
        // SelectBox and DefaultIcon are bare objects with no component.
        Child(go, "SelectBox");
        Button(go, "Delete").AddComponent<UIButton>();
        GameObject buttons = Child(go, "DMBtn");
        // Of the three state buttons only StartBtn gets a Label child; PauseBtn and WaitBtn are
        // bare colliders.
        Child(Button(buttons, "StartBtn"), "Label").AddComponent<UILabel>();
        Button(buttons, "PauseBtn");
        Button(buttons, "WaitBtn");
        Child(go, "DMProgress").AddComponent<UISprite>();
        Child(go, "DefaultIcon");
        return go.AddComponent<DownloadPoster>();
    }

    // The player picker a local video opens when the device does not know how to play it.
    static void BuildSelectVideoPlayer(GameObject go)
    {
        SelectVideoPlayer picker = go.AddComponent<SelectVideoPlayer>();
        picker.btn_3dPlayer = Button(go, "Btn3D");
        picker.btn_360Player = Button(go, "Btn360");
        picker.btn_3d360Player = Button(go, "Btn3D360");
        picker.btn_Close = Button(go, "BtnClose");
    }

    static PosterItem Poster(GameObject row, string name, PosterManager manager)
    {
        GameObject go = Child(row, name);
        go.AddComponent<BoxCollider>();
        PosterItem poster = go.AddComponent<PosterItem>();
        poster.mIconFrame = Child(go, "Icon").AddComponent<UITexture>();
        Serialize(poster, "objDefaultIcon", Child(go, "DefaultIcon"));
        // Each poster gets a reference back to the PosterManager that is building the list.
        Serialize(poster, "posterManager", manager);
        poster.labelNameBg = Child(go, "NameBg").AddComponent<UISprite>();
        poster.mTextContents = Child(go, "Name").AddComponent<UILabel>();
        poster.mTextContents.fontSize = 24;
        poster.mTextContents.width = 300;
        poster.mTextContents.height = 30;
        poster.mScoreStar = Child(go, "Score");
        // Five stars, Star0 to Star4, go under Score; none is stored, and only the Score object
        // goes to mScoreStar.
        for (int i = 0; i < 5; i++)
            Child(poster.mScoreStar, "Star" + i).AddComponent<UISprite>();
        poster.mLabelGrid = Child(go, "Labels").AddComponent<UIGrid>();
        poster.mLeftLabel = Child(go, "LeftLabel").AddComponent<UISprite>();
        // The type and resolution labels sit under the Labels grid so the UIGrid lays them out;
        // the left label is outside it.
        poster.mRightLabel1 = Child(poster.mLabelGrid.gameObject, "TypeLabel").AddComponent<UISprite>();
        poster.mRightLabel2 = Child(poster.mLabelGrid.gameObject, "ResolutionLabel").AddComponent<UISprite>();
        poster.mSelectBox = Child(go, "SelectBox");
        poster.mDeleteIcon = Button(go, "DeleteBtn").AddComponent<UIButton>();
        return poster;
    }

    // A clipped panel with its scroll view and vertical scroll bar; the content goes under the returned object.
    static GameObject Scroll(GameObject parent, string name, float height)
    {
        GameObject go = Child(parent, name);
        // NGUI reads the Vector4 as centre x, centre y, width and height, so the clip is 400 wide,
        // height high and centred on the panel.
        go.AddComponent<UIPanel>().baseClipRegion = new Vector4(0f, 0f, 400f, height);
        UIScrollView view = go.AddComponent<UIScrollView>();
        // The scroll bar is made under parent as a sibling named name + "Bar", for example
        // CategoryScrollBar, outside the clipped panel.
        view.verticalScrollBar = Child(parent, name + "Bar").AddComponent<UIScrollBar>();
        // Returning the Grid child rather than go is why callers reach the scroll view through
        // transform.parent.
        return Child(go, "Grid");
    }

    /// <summary>
    /// Gives a named child a BoxCollider only; callers add UIButton, UISprite or scripts as each
    /// control needs.
    /// </summary>
    static GameObject Button(GameObject parent, string name)
    {
        GameObject go = Child(parent, name);
        go.AddComponent<BoxCollider>();
        return go;
    }
}
