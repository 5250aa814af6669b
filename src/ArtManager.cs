/*
 * Drives an episode picker for album-mode media, with a top grid of page tabs and a bottom grid of
 * up to four episode buttons. Start wires the click and hover handlers and hides the panel.
 * InitArt fills the tabs for the current 20-episode page and shows that page's first four
 * episodes. OnPageClick either turns the page, which re-runs InitArt, or lists the clicked tab's
 * range below, and OnArtClick plays the chosen episode. Episode data comes from MovieData's
 * Episodes list when it is set, otherwise from a '|'-separated title string from DeviceAPI. Show
 * and Hide tween scale and alpha and swap which toggle button is enabled.
 */
using DG.Tweening;
using static SDKNative;
using System.Collections.Generic;
using UnityEngine;

public class ArtManager : MonoBehaviour
{
    /// <summary>
    /// Episodes per page; a full page is split into five tabs of four episodes.
    /// </summary>
    private const int TPageCount = 20;
    /// <summary>
    /// Episodes per tab, and so the number of episode buttons in the bottom grid.
    /// </summary>
    private const int BPageCount = 4;

    /// <summary>
    /// Assigned in Start, so it stays null until this panel's Start has run.
    /// </summary>
    public static ArtManager Instance;

    public UIGrid mTArtGrid;
    public UIGrid mBArtGrid;

    public UILabel mTitle;

    public Transform exitTran;
    public Transform showTran;
    private Button_Hide hideBtn;
    private Button_Show showBtn;

    /// <summary>
    /// Top children in order: slot 0 holds the previous-page item, the next slots are range tabs,
    /// and the slot after the last used tab holds the next-page item, so a full page needs at least
    /// seven children.
    /// </summary>
    private List<Transform> mTArts = new List<Transform>();
    private List<Transform> mBArts = new List<Transform>();

    /// <summary>
    /// One-based current page; set to 1 in Start and changed only by OnPageClick.
    /// </summary>
    private int mPage;
    /// <summary>
    /// Total episode count; InitArt works it out while it is still 0 and then keeps it.
    /// </summary>
    private int count;

    private string _EpisodesTitles;

    // Use this for initialization
    void Start()
    {
        Instance = this;

        mTArts.AddRange(mTArtGrid.GetChildList());
        mBArts.AddRange(mBArtGrid.GetChildList());

        hideBtn = exitTran.GetComponent<Button_Hide>();
        showBtn = showTran.GetComponent<Button_Show>();

        // The panel starts collapsed and fully transparent until Show tweens it in.
        transform.localScale = Vector3.zero;
        GetComponent<UIWidget>().alpha = 0;

        foreach (Transform t in mTArts)
        {
            UIEventListener.Get(t.gameObject).onClick = OnPageClick;
        }

        foreach (Transform t in mBArts)
        {
            UIEventListener.Get(t.gameObject).onClick = OnArtClick;
            UIEventListener.Get(t.gameObject).onHover = OnHoverCallBack;
        }

        mPage = 1;
    }

    /// <summary>
    /// Rebuilds both grids for page mPage; it returns at once unless the playing media type is art.
    /// </summary>
    public void InitArt()
    {
        //专辑模式才初始化
        if (SingletonForInstance<MovieData>.Instance.PlayModel.Mediatype != MediaType.PVR_MEDIA_ART)
            return;

        // If no episode list or titles are available, count stays 0 and is worked out again on the
        // next call.
        if (count == 0)
        {
            if (SingletonForInstance<MovieData>.Instance.Episodes != null)
            {
                count = SingletonForInstance<MovieData>.Instance.Episodes.Count;
            }
            else
            {
                _EpisodesTitles = DeviceAPI.getEpisodesTitles();
                if (_EpisodesTitles != null && _EpisodesTitles != string.Empty)
                {
                    count = _EpisodesTitles.Split('|').Length;
                }
            }
        }

        foreach (Transform t in mTArts)
        {
            t.gameObject.SetActive(false);
        }

        // After the first page, slot 0 becomes the previous-page item, labelled with the last
        // episode of the previous page (for example 20 on page 2).
        if (mPage != 1)
        {
            EpisodeItem extraItem = mTArts[0].GetComponent<EpisodeItem>();
            extraItem.SetOmit((mPage - 1) * TPageCount, true);
            extraItem.SetSelect(false);
            mTArts[0].gameObject.SetActive(true);
        }
        else
        {
            mTArts[0].gameObject.SetActive(false);
        }

        // A full page gets five tabs; otherwise the episodes left on this page are rounded up to
        // tabs of four. For example, count 27 on page 2 gives 27 % 20 = 7, and ceil(7 / 4) = 2
        // tabs.
        int pageIdx = (count >= mPage * TPageCount) ? 5 : Mathf.CeilToInt((count % TPageCount) * 1.0f / BPageCount);

        for (int i = 0; i < pageIdx; i++)
        {
            EpisodeItem item = mTArts[i + 1].GetComponent<EpisodeItem>();
            // Each tab gets a one-based inclusive range clamped to count; with count 27 on page 2,
            // tab 0 covers 21 to 24 and tab 1 covers 25 to 27.
            item.SetIndex((mPage - 1) * TPageCount + i * 4 + 1, ((mPage - 1) * TPageCount + (i + 1) * 4 > count) ? count : ((mPage - 1) * TPageCount + (i + 1) * 4));
            mTArts[i + 1].gameObject.SetActive(true);
            item.SetSelect(i == 0);
        }

        // The next-page item sits right after the last tab and is labelled with the end of the
        // next page, clamped to count; for example, count 45 on page 1 gives 40.
        if (count > mPage * TPageCount)
        {
            EpisodeItem extraItem = mTArts[pageIdx + 1].GetComponent<EpisodeItem>();
            extraItem.SetOmit((mPage + 1) * TPageCount > count ? count : (mPage + 1) * TPageCount, false);
            mTArts[pageIdx + 1].gameObject.SetActive(true);
            extraItem.SetSelect(false);
        }

        mTArtGrid.Reposition();
        string tmpTitle = SingletonForInstance<MovieData>.Instance.PlayModel.Title;

        //如果总集数小于本页集数，则不用显示页签
        int bCount = (count >= (mPage - 1) * TPageCount + 4) ? 4 : (count % 4);

        if (SingletonForInstance<MovieData>.Instance.Episodes != null)
        {
            for (int i = 0; i < mBArts.Count; i++)
            {
                mBArts[i].gameObject.SetActive(i < bCount);

                if (i < bCount)
                {
                    ArtItem item = mBArts[i].GetComponent<ArtItem>();
                    item.Index = (mPage - 1) * TPageCount + i + 1;
                    // The list is zero-based while Index is one-based, hence no +1 here.
                    Episode Episode = SingletonForInstance<MovieData>.Instance.Episodes[(mPage - 1) * TPageCount + i];
                    item.Title = Episode.Title;
                    // Only the button whose title matches the one now playing is highlighted.
                    item.SetSelect(Episode.Title == tmpTitle);
                }
            }
        }
        else
        {
            string[] episodesTitles = null;
            // When there is neither an episode list nor a title string, the bottom grid keeps
            // whatever it showed before.
            if (_EpisodesTitles != null && _EpisodesTitles != string.Empty)
            {
                episodesTitles = _EpisodesTitles.Split('|');
                for (int i = 0; i < mBArts.Count; i++)
                {
                    mBArts[i].gameObject.SetActive(i < bCount);

                    if (i < bCount)
                    {
                        ArtItem item = mBArts[i].GetComponent<ArtItem>();
                        item.Index = (mPage - 1) * TPageCount + i + 1;
                        string title = episodesTitles[(mPage - 1) * TPageCount + i];
                        item.Title = title;
                        item.SetSelect(title == tmpTitle);
                    }
                }
            }
            
        }

        mBArtGrid.Reposition();
    }

    /// <summary>
    /// 悬浮
    /// </summary>
    /// <param name="go"></param>
    /// <param name="isHover"></param>
    protected void OnHoverCallBack(GameObject go, bool isHover)
    {
        GameObject rect = go.transform.Find("rect").gameObject;
        if (isHover)
        {
            if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
            {
                SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = false;
                SDKNative.instance.point.SetActive(true);
            }
            AnimationManager.DOLocalMoveZ(go, -50, 0.3f);
            rect.SetActive(true);
        }
        else
        {
            if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
            {
                SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = true;
                SDKNative.instance.point.SetActive(false);
            }
            AnimationManager.DOLocalMoveZ(go, 0, 0.3f);
            rect.SetActive(false);
        }
    }

    /// <summary>
    /// A nonzero ChangePage marks the previous or next item. Re-running InitArt then selects the
    /// first tab of the new page.
    /// </summary>
    void OnPageClick(GameObject obj)
    {
        EpisodeItem extraItem = obj.GetComponent<EpisodeItem>();

        if (extraItem.ChangePage != 0)
        {
            if (extraItem.ChangePage < 0)
            {
                mPage--;
            }
            else
            {
                mPage++;
            }

            InitArt();
        }
        else
        {
            // Only active tabs are touched: the clicked tab is selected and the others are
            // cleared.
            foreach (Transform t in mTArts)
            {
                if (t.gameObject.activeSelf)
                {
                    EpisodeItem item = t.GetComponent<EpisodeItem>();
                    item.SetSelect(t.gameObject == obj);
                }
            }

            string tmpTitle = SingletonForInstance<MovieData>.Instance.PlayModel.Title;

            if (SingletonForInstance<MovieData>.Instance.Episodes != null)
            {
                for (int i = 0; i < mBArts.Count; i++)
                {
                    // Buttons are shown only while StartIdx + i stays within EndIdx; for a range
                    // of 25 to 27, the fourth button is hidden.
                    mBArts[i].gameObject.SetActive(extraItem.StartIdx + i <= extraItem.EndIdx);

                    if (mBArts[i].gameObject.activeSelf)
                    {
                        ArtItem item = mBArts[i].GetComponent<ArtItem>();
                        item.Index = extraItem.StartIdx + i;
                        Episode Episode = SingletonForInstance<MovieData>.Instance.Episodes[extraItem.StartIdx - 1 + i];
                        item.Title = Episode.Title;
                        item.SetSelect(Episode.Title == tmpTitle);
                    }
                }
            }
            else
            {
                // This branch reads the title string from the device again instead of using the
                // copy kept by InitArt.
                string[] episodesTitles = DeviceAPI.getEpisodesTitles().Split('|');
                for (int i = 0; i < mBArts.Count; i++)
                {
                    mBArts[i].gameObject.SetActive(extraItem.StartIdx + i <= extraItem.EndIdx);

                    if (mBArts[i].gameObject.activeSelf)
                    {
                        ArtItem item = mBArts[i].GetComponent<ArtItem>();
                        item.Index = extraItem.StartIdx + i;
                        string title = episodesTitles[extraItem.StartIdx - 1 + i];
                        item.Title = title;
                        item.SetSelect(title == tmpTitle);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the episode by its one-based Index, then hides whichever panel UIManager records as
    /// open.
    /// </summary>
    void OnArtClick(GameObject obj)
    {
        UILabel label = obj.GetComponentInChildren<UILabel>();
        int index = obj.GetComponent<ArtItem>().Index;
        DeviceAPI.playOnlineEpisode(index);
		UIManager.Instance.HidePanel(UIManager.Instance.panelType);
    }

    /// <summary>
    /// Marks Art as the open panel, fades and scales the panel in over 0.3 s, then re-marks the
    /// visible button whose title matches the one playing now.
    /// </summary>
    public void Show()
    {
        UIManager.Instance.panelType = UIManager.PanelType.Art;
        transform.DOScale(Vector3.one, 0.3f);
        DOTween.To(() => { return transform.GetComponent<UIWidget>().alpha; }, x => { transform.GetComponent<UIWidget>().alpha = x; }, 1, 0.3f);
        hideBtn.Enabled(true);
        showBtn.Enabled(false);
        string tmpTitle = SingletonForInstance<MovieData>.Instance.PlayModel.Title;

        if (SingletonForInstance<MovieData>.Instance.Episodes != null)
        {
            for (int i = 0; i < mBArts.Count; i++)
            {
                if (mBArts[i].gameObject.activeSelf)
                {
                    ArtItem item = mBArts[i].GetComponent<ArtItem>();
                    item.SetSelect(item.Title == tmpTitle);
                }
            }
        }
        else
        {
            string[] episodesTitles = DeviceAPI.getEpisodesTitles().Split('|');
            for (int i = 0; i < mBArts.Count; i++)
            {
                if (mBArts[i].gameObject.activeSelf)
                {
                    ArtItem item = mBArts[i].GetComponent<ArtItem>();
                    item.SetSelect(tmpTitle == item.Title);
                }
            }
        }
    }

    /// <summary>
    /// Reverses Show: it clears the panel type, tweens scale and alpha to zero, and re-enables the
    /// show button in place of the hide button.
    /// </summary>
    public void Hide()
    {
        UIManager.Instance.panelType = UIManager.PanelType.None;
        transform.DOScale(Vector3.zero, 0.3f);
        DOTween.To(() => { return transform.GetComponent<UIWidget>().alpha; }, x => { transform.GetComponent<UIWidget>().alpha = x; }, 0, 0.3f);
        hideBtn.Enabled(false);
        showBtn.Enabled(true);
    }
}
