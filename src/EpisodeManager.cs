/*
 * Builds a two-level episode picker for TV and cartoon media. A top strip of tabs splits each page
 * of 100 episodes into ranges of 20, and a bottom grid holds numbered buttons for the chosen
 * range. InitEpisode fills both from the episode count and the current page. OnPageClick either
 * turns the page and rebuilds, or refills the bottom grid for one range. The episode now playing
 * is the number parsed from the title, and its button shows its BG child.
 */
using DG.Tweening;
using DG.Tweening.Core;
using System.Collections.Generic;
using UnityEngine;

public class EpisodeManager : MonoBehaviour
{
    /// <summary>
    /// Episodes per page; a page holds TPageCount / BPageCount = 5 range tabs.
    /// </summary>
    private const int TPageCount = 100;
    private const int BPageCount = 20;
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static EpisodeManager Instance;
    public UIGrid mTEpisodeGrid;
    public UIGrid mBEpisodeGrid;
    public UILabel mTitle;
    public Transform exitTran;
    public Transform showTran;

    private Button_Hide hideBtn;
    private Button_Show showBtn;

    /// <summary>
    /// Current page, 1-based; page p covers episodes (p-1)*100+1 to p*100.
    /// </summary>
    private int mPage;
    private int count;

    private List<Transform> mTEpisodes = new List<Transform>();
    private List<Transform> mBEpisodes = new List<Transform>();

    void Start()
    {
        Instance = this;
        mTEpisodes.AddRange(mTEpisodeGrid.GetChildList());
        mBEpisodes.AddRange(mBEpisodeGrid.GetChildList());
        hideBtn = exitTran.GetComponent<Button_Hide>();
        showBtn = showTran.GetComponent<Button_Show>();

        // The panel starts collapsed and transparent until Show tweens it open.
        this.transform.localScale = Vector3.zero;

        this.GetComponent<UIWidget>().alpha = 0.0f;

        foreach (Transform trans in mTEpisodes)
        {
            UIEventListener.Get(trans.gameObject).onClick = OnPageClick;
        }

        foreach (Transform trans in mBEpisodes)
        {
            UIEventListener.Get(trans.gameObject).onClick = OnEpisodeClick;

            UIEventListener.Get(trans.gameObject).onHover = OnHoverCallBack;
        }

        mPage = 1;
    }


    protected void OnHoverCallBack(GameObject go, bool isHover)
    {
        GameObject rectGo = go.transform.Find("rect").gameObject;
        if (isHover)
        {
            if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
            {
                SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = false;
                SDKNative.instance.point.SetActive(true);
            }

            // Pulls the hovered number button 50 units forward in local Z, and moves it back on
            // exit.
            AnimationManager.DOLocalMoveZ(go, -50, 0.3f);
            rectGo.SetActive(true);

        }
        else
        {
            if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
            {
                SDKNative.instance.dot.GetComponent<SpriteRenderer>().enabled = true;
                SDKNative.instance.point.SetActive(false);
            }

            AnimationManager.DOLocalMoveZ(go, 0, 0.3f);
            rectGo.SetActive(false);
        }
    }

    public void InitEpisode()
    {
        if (SingletonForInstance<MovieData>.Instance.PlayModel.Mediatype != MediaType.PVR_MEDIA_TV && SingletonForInstance<MovieData>.Instance.PlayModel.Mediatype != MediaType.PVR_MEDIA_CARTOON)
        {
            return;
        }

        // The total is only looked up while it is still 0, so an empty result is retried on the
        // next call.
        if (count == 0)
        {

            if (SingletonForInstance<MovieData>.Instance.Episodes != null)
            {
                count = SingletonForInstance<MovieData>.Instance.Episodes.Count;
            }
            else
            {
                string episodes = SDKNative.DeviceAPI.getEpisodesTitles();
                if (episodes != null && episodes != string.Empty)
                {
                    // Titles from the device come as one string separated by '|'; the count is the
                    // number of parts.
                    count = episodes.Split('|').Length;
                }
            }

        }

        foreach (Transform trans in mTEpisodes)
        {
            trans.gameObject.SetActive(false);
        }

        // Slot 0 holds the back ellipsis tab, labelled with the last episode of the previous page;
        // range tabs start at slot 1.
        if (mPage != 1)
        {
            EpisodeItem ei = mTEpisodes[0].GetComponent<EpisodeItem>();
            ei.SetOmit((mPage - 1) * TPageCount, true);
            ei.SetSelect(false);
            mTEpisodes[0].gameObject.SetActive(true);
        }
        else
        {
            mTEpisodes[0].gameObject.SetActive(false);
        }

        // Number of range tabs on this page: 5 when the page is full, else one per started block
        // of 20 in the remainder. With count 230 on page 3, 230 < 300, so ceil(30 / 20.0) = 2
        // tabs: 201-220 and 221-230.
        var Eiount = count >= mPage * TPageCount ? 5 : Mathf.CeilToInt((count % TPageCount) * 1.0f / BPageCount);
        for (int i = 0; i < Eiount; i++)
        {
            EpisodeItem ei = mTEpisodes[i + 1].GetComponent<EpisodeItem>();

            ei.SetIndex(
            (mPage - 1) * TPageCount + i * BPageCount + 1,
            (mPage - 1) * TPageCount + (i + 1) * BPageCount > count ? count : (mPage - 1) * TPageCount + (i + 1) * BPageCount
            );
            ei.gameObject.SetActive(true);
            ei.SetSelect(i == 0);
        }
        // A forward ellipsis tab follows the last range tab when episodes remain past this page.
        // Its label is the end of the next page, capped at count: with count 230 on page 1 it sits
        // in slot 6 and reads 200.
        if (count > mPage * TPageCount)
        {
            EpisodeItem ei = mTEpisodes[Eiount + 1].GetComponent<EpisodeItem>();
            ei.SetOmit((mPage + 1) * TPageCount > count ? count : (mPage + 1) * TPageCount, false);
            ei.gameObject.SetActive(true);
            ei.SetSelect(false);
        }

        mTEpisodeGrid.Reposition();

        string title = SingletonForInstance<MovieData>.Instance.PlayModel.Title;
        int index = 0;

        // The playing episode is the number between the last '第' and the last '集'. If it does not
        // parse, TryParse leaves index at 0, which matches no button because numbers start at 1.
        int start = title.LastIndexOf('第');
        int end = title.LastIndexOf('集');

        if (start != -1 && end != -1)
        {
            int.TryParse(title.Substring(start + 1, end - start - 1), out index);
        }

        // Buttons for the page's first range: 20 when at least 20 episodes reach into it, else
        // count % 20. With count 215 on page 3, 215 < 220, so 15 buttons, 201 to 215.
        int playCount = count >= (mPage - 1) * TPageCount + BPageCount ? BPageCount : count % BPageCount;
        for (int i = 0; i < mBEpisodes.Count; i++)
        {
            mBEpisodes[i].gameObject.SetActive(i < playCount);

            if (i < playCount)
            {
                mBEpisodes[i].FindChild("BG").gameObject.SetActive((mPage - 1) * TPageCount + 1 + i == index);
                mBEpisodes[i].GetComponentInChildren<UILabel>().text = ((mPage - 1) * TPageCount + 1 + i).ToString();
            }
        }

        mBEpisodeGrid.Reposition();
    }

    private void OnPageClick(GameObject obj)
    {
        var ei = obj.GetComponent<EpisodeItem>();
        // Ellipsis tabs turn the page and rebuild everything; range tabs keep the page and only
        // refill the bottom grid.
        if (ei.ChangePage != 0)
        {
            if (ei.ChangePage < 0)
            {
                mPage--;
            }
            else
            {
                mPage++;
            }
            InitEpisode();
        }
        else
        {
            foreach (Transform trans in mTEpisodes)
            {
                if (trans.gameObject.activeSelf)
                {
                    var step = trans.GetComponent<EpisodeItem>();
                    step.SetSelect(trans.gameObject == obj);
                }

            }

            string title = SingletonForInstance<MovieData>.Instance.PlayModel.Title;
            int index = 0;

            int start = title.LastIndexOf('第');
            int end = title.LastIndexOf('集');

            if (start != -1 && end != -1)
            {
                int.TryParse(title.Substring(start + 1, end - start - 1), out index);
            }
            for (int i = 0; i < mBEpisodes.Count; i++)
            {
                // Shows one button per number from StartIdx to EndIdx, so a 221-230 tab shows ten.
                mBEpisodes[i].gameObject.SetActive(ei.StartIdx + i <= ei.EndIdx);
                if (mBEpisodes[i].gameObject.activeSelf)
                {
                    mBEpisodes[i].FindChild("BG").gameObject.SetActive(index == ei.StartIdx + i);
                    mBEpisodes[i].GetComponentInChildren<UILabel>().text = (ei.StartIdx + i).ToString();
                }
            }
        }
    }

    private void OnEpisodeClick(GameObject obj)
    {
        UILabel label = obj.GetComponentInChildren<UILabel>();

        int index = 1;
        int.TryParse(label.text, out index);

        SDKNative.DeviceAPI.playOnlineEpisode(index);

        // Closes whichever panel UIManager records as open, which Show set to Episode.
        UIManager.Instance.HidePanel(UIManager.Instance.panelType);
    }

    public void Show()
    {
        UIManager.Instance.panelType = UIManager.PanelType.Episode;
        this.transform.DOScale(Vector3.one, 0.3f);

        DOTween.To(() => this.transform.GetComponent<UIWidget>().alpha,
           x => this.transform.GetComponent<UIWidget>().alpha = x,
           1.0f, 0.3f);

        hideBtn.Enabled(true);
        showBtn.Enabled(false);

        string title = SingletonForInstance<MovieData>.Instance.PlayModel.Title;
        int index = 0;

        int start = title.LastIndexOf('第');
        int end = title.LastIndexOf('集');

        if (start != -1 && end != -1)
        {
            int.TryParse(title.Substring(start + 1, end - start - 1), out index);
        }
        // Re-marks the playing episode by reading back the numbers on the active buttons rather
        // than rebuilding the grid.
        for (int i = 0; i < mBEpisodes.Count; i++)
        {
            if (mBEpisodes[i].gameObject.activeSelf)
            {
                VelbebexDebug.Log("EpisodeMananger:" + index + "  " + mBEpisodes[i].GetComponentInChildren<UILabel>().text);
                int episode = 0;
                int.TryParse(mBEpisodes[i].GetComponentInChildren<UILabel>().text, out episode);
                mBEpisodes[i].FindChild("BG").gameObject.SetActive((index == episode));
            }

        }
    }

    public void Hide()
    {
        UIManager.Instance.panelType = UIManager.PanelType.None;
        this.transform.DOScale(Vector3.zero, 0.3f);

        DOTween.To(() => this.transform.GetComponent<UIWidget>().alpha,
           x => this.transform.GetComponent<UIWidget>().alpha = x,
           0.0f, 0.3f);

        hideBtn.Enabled(false);
        showBtn.Enabled(true);
    }
}
