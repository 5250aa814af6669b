// The prefab of the search screen, as SceneManager instantiates it.
using UnityEngine;

public static partial class Scenes
{
    // Rows of the search list and posters in a row (the hot-search fallback asks for one row's worth).
    const int SearchRows = 2;
    /// <summary>
    /// With SearchRows at 2 and four posters per row, the search scroll gets 2 × 4 = 8 poster
    /// objects in all, and every one of them is filled by SearchPoster.
    /// </summary>
    const int SearchRowItems = 4;

    /// <summary>
    /// Builds the search prefab that the search screen is instantiated from. It puts a SearchScreen
    /// on the root and sets its fields to new child objects made by Child, each given the UI
    /// component that the field's type asks for. It then builds the scroll list, with its rows and
    /// posters, under "SearchScroll".
    /// </summary>
    static void BuildSearch(GameObject go)
    {
        SearchScreen screen = go.AddComponent<SearchScreen>();
        screen.mLoading = Child(go, "Loading");
        screen.mUpBtn = Child(go, "UpBtn").AddComponent<UIButton>();
        screen.mDownBtn = Child(go, "DownBtn").AddComponent<UIButton>();
        screen.mBackBtn = Child(go, "BackBtn").AddComponent<UIButton>();
        screen.mSearchResult = Child(go, "SearchResult");
        // The result label and the no-result object are both made inactive here, so a freshly made
        // search screen shows neither of them.
        screen.mSearchResult.AddComponent<UILabel>();
        screen.mSearchResult.SetActive(false);
        screen.mNoResult = Child(go, "NoResult");
        screen.mNoResult.SetActive(false);
        screen.voicePanel = Child(go, "VoicePanel");
        // The voice button, notice and label are made under voicePanel and not under the root, so
        // they sit one level deeper in the hierarchy than the other controls.
        screen.mVoiceSearchBtn = Child(screen.voicePanel, "VoiceSearchBtn").AddComponent<UIButton>();
        screen.mVoiceSearchNotice = Child(screen.voicePanel, "VoiceSearchNotice");
        screen.mVoiceSearchNotice.AddComponent<UISprite>();
        screen.mVoiceSearchNotice.SetActive(false);
        screen.mVoiceSearchLabel = Child(screen.voicePanel, "VoiceSearchLabel").AddComponent<UILabel>();
        // Only the label's GameObject is turned off; its UILabel component stays enabled.
        screen.mVoiceSearchLabel.gameObject.SetActive(false);

        GameObject scroll = Child(go, "SearchScroll");
        ScrollController controller = scroll.AddComponent<ScrollController>();
        controller.mScrollBar = Child(scroll, "ScrollBar").AddComponent<UIScrollBar>();
        // Each row is a child of the scroll object and carries a ScrollRowView. Its private "type"
        // field is set to 2 through Serialize, which writes the value by reflection as the
        // deserializer would.
        for (int r = 0; r < SearchRows; r++)
        {
            GameObject row = Child(scroll, "Row" + r);
            Serialize(row.AddComponent<ScrollRowView>(), "type", 2);
            // Each row has items Item0 through Item3, and each item is filled in by SearchPoster.
            for (int i = 0; i < SearchRowItems; i++)
                SearchPoster(Child(row, "Item" + i));
        }
        // Template is a sibling of the rows under SearchScroll; it has no components of its own.
        screen.template = Child(scroll, "Template");
        // searchScroll is set through Serialize rather than by plain assignment, because it is a
        // non-public serialized field of SearchScreen.
        Serialize(screen, "searchScroll", controller);
    }

    /// <summary>
    /// Builds one poster in place: the SearchPosterItem on go, plus its icon, title, score and
    /// label children.
    /// </summary>
    static void SearchPoster(GameObject go)
    {
        SearchPosterItem item = go.AddComponent<SearchPosterItem>();
        item.mSelectBox = Child(go, "SelectBox");
        item.mIconFrame = Child(go, "IconFrame").AddComponent<UITexture>();
        // objDefaultIcon is written by reflection, like searchScroll above; the DefaultIcon child
        // gets no component.
        Serialize(item, "objDefaultIcon", Child(go, "DefaultIcon"));
        item.mTextContents = Child(go, "TextContents").AddComponent<UILabel>();
        item.labelNameBg = Child(go, "LabelNameBg").AddComponent<UISprite>();
        item.mScoreStar = Child(go, "ScoreStar");
        // Five children, Star0 through Star4, are made under ScoreStar, each with a UISprite. The
        // item keeps a reference only to the ScoreStar parent, not to the individual stars.
        for (int i = 0; i < 5; i++)
            Child(item.mScoreStar, "Star" + i).AddComponent<UISprite>();
        item.mLeftLabel = Child(go, "LeftLabel").AddComponent<UISprite>();
        item.mLabelGrid = Child(go, "LabelGrid").AddComponent<UIGrid>();
        // Both right labels are made under the LabelGrid's GameObject, not under the poster root,
        // so they are children of the UIGrid.
        item.mRightLabel1 = Child(item.mLabelGrid.gameObject, "RightLabel1").AddComponent<UISprite>();
        item.mRightLabel2 = Child(item.mLabelGrid.gameObject, "RightLabel2").AddComponent<UISprite>();
    }
}
