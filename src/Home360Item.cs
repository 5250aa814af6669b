/*
 * Poster row for 360 videos, laid out three to a page. BindData reuses or instantiates one poster
 * per model, fills its caption through BindText, and positions new posters in a strip under
 * scrollView. NextPager and PrePager slide that strip 300 units, fading posters and toggling
 * colliders in groups of pageSize. BindData hides posters from the fourth on, so pageSize needs to
 * be 3 for the visible set and the paging groups to agree. ChangeStatus tweens the row to the
 * given position and alpha, then enables or disables clicks on the current page only.
 */
using UnityEngine;
using System.Collections.Generic;



//实现360 的界面
public class Home360Item : BaseHomeItem
{
    /// <summary>
    /// Cloned for posters beyond PreInitPoster. It must carry a PosterControl, a BoxCollider, a
    /// SideBar child and the MVideoItem and TextContents parts that BindText reads.
    /// </summary>
    public GameObject posterPrefab;
   



    public override void ChangeStatus(HomeItemStatus status, bool isEnable)
    {
        base.ChangeStatus(status, isEnable);
        // The row's move and fade take durationTime seconds to reach the status values.
        TweenPosition.Begin(this.Item, this.durationTime, status.Positon);
        TweenAlpha.Begin(this.Item, this.durationTime, status.Alpha);
        // The visible page follows the row: clickable when the row is enabled, and not when it is
        // disabled.
        this.SetCurrentPageEnable(isEnable);
    }

    /// <summary>
    /// 总共页数
    /// </summary>
    public override int PagerCount()
    {
        // Rounds up. For example, 7 posters at pageSize 3 leave a remainder of 1, so 7 / 3 + 1 = 3
        // pages.
        return this.allPoster.Count % this.pageSize == 0 ? this.allPoster.Count / this.pageSize : this.allPoster.Count / this.pageSize + 1;
    }

    /// <summary>
    /// 下一页
    /// </summary>
    public override bool NextPager()
    {
        //总共页数
        if (this.currentPager + 1 > this.PagerCount())
        {
            // Already on the last page, or the row has no posters; nothing moves.
            return false;
        }
        else
        {
            // The fixed 300 step matches the default page offset used to lay out posters in
            // BindData.
            TweenPosition.Begin(scrollView, .5f, new Vector3(scrollView.transform.localPosition.x - 300, 0, 0));
            currentPager++;
            //当滑到最后一页的时候
            if (currentPager == this.PagerCount())
            {
                HomeManager.Instance.RightArrow.SetActive(false);
            }
            HomeManager.Instance.LeftArrow.SetActive(true);
            //当滑到下一页的时候 需要激活当前和上一页
            for (int i = (this.currentPager - 2) * this.pageSize; i < this.currentPager * this.pageSize; i++)
            {
                if (i < 0||i>=allPoster.Count)
                {
                    continue;
                }
            
                // Example with pageSize 3, moving to page 2: indices 0–5 are scanned. Indices 0–2
                // (the old page) fade out and lose clicks, 3–5 fade in and gain them, and indices
                // past the list end are skipped.
                if (i / pageSize == currentPager - 2)
                {
                    TweenAlpha.Begin(this.allPoster[i], .5f, 0);
                    this.allPoster[i].GetComponent<BoxCollider>().enabled = false;
                   
                }
                else if (i / pageSize == currentPager - 1)
                {
                    TweenAlpha.Begin(this.allPoster[i], .5f, 1);
                    this.allPoster[i].GetComponent<BoxCollider>().enabled = true;
                    
                }
               
            }
           
            return true;
        }
    }

    /// <summary>
    /// 上一页
    /// </summary>
    public override bool PrePager()
    {
        if (this.currentPager <= 1)
        {
            // Page 1 is the floor, so currentPager is not decremented below it.
            return false;
        }
        else
        {
            TweenPosition.Begin(scrollView, .5f, new Vector3(scrollView.transform.localPosition.x + 300, 0, 0));
            currentPager--;
            if (currentPager == 1)
            {
                HomeManager.Instance.LeftArrow.SetActive(false);
            }
            HomeManager.Instance.RightArrow.SetActive(true);
            //当滑到上一页的时候 需要激活当前和下一页
            for (int i = (this.currentPager - 1) * this.pageSize; i < (this.currentPager + 1) * this.pageSize; i++)
            {
                if (i < 0 || i >= allPoster.Count)
                {
                    continue;
                }
                // Example with pageSize 3, going back to page 1: indices 0–5 are scanned. Indices
                // 0–2 return and become clickable, while 3–5 fade out and stop taking clicks.
                if (i / pageSize == currentPager - 1)
                {
                    TweenAlpha.Begin(this.allPoster[i], .5f, 1);
                 
                    this.allPoster[i].GetComponent<BoxCollider>().enabled = true;
                   
                }
                else if (i / pageSize == currentPager)
                {
                    TweenAlpha.Begin(this.allPoster[i], .5f, 0);
                    this.allPoster[i].GetComponent<BoxCollider>().enabled = false;
                    
                }
               
            }
            return true;

        }
    }

    public override void SetState()
    {
        base.SetState();
    }

    /// <summary>
    /// 设置当前页 是否可以点击
    /// </summary>
    /// <param name="isEnable"></param>
    public override void SetCurrentPageEnable(bool isEnable)
    {
        base.SetCurrentPageEnable(isEnable);
        // Changes only the indices of the current page, clipped to the end of the list.
        for (int i = (this.currentPager - 1) * this.pageSize; i < this.currentPager * this.pageSize; i++)
        {
            if (i < 0 || i > this.allPoster.Count - 1)
            {
                continue;
            }
            this.allPoster[i].GetComponent<BoxCollider>().enabled = isEnable;
        }
    }

    public override void ChangePositon(Vector3 positon)
    {
        if (this.Item != null)
        {
            // Zero duration snaps the row straight to the position.
            TweenPosition.Begin(this.Item, 0, positon);
        }
    }

    public override void BindData(HomeItemModel model)
    {
        base.BindData(model);

        GameObject item = this.gameObject;
        List<MVideoModel> list = model.PosterList;
        if (list == null)
        {
            return;
        }

        int count = 0;
        foreach (MVideoModel m in list)
        {

            GameObject go;
           

            // Posters from PreInitPoster are reused first and keep their scene positions.
            // SideBar's layer is set only on newly instantiated posters.
            if (count < PreInitPoster.Count)
            {
                go = PreInitPoster[count];
            }
            else
            {
                //生成海报
                go = Instantiate(posterPrefab, new Vector3(0, 0, 0), scrollView.transform.localRotation) as GameObject;
                go.transform.parent = scrollView.transform;
                go.transform.FindChild("SideBar").gameObject.layer = 15;

                // Places three slots 94 apart on each 300-wide page. Example: count 4 is page 1,
                // slot 1, so x = 300 + 94 - 94 = 300; count 0 sits at -94 and count 2 at 94.
                go.transform.localPosition = new Vector3(count / 3 * this.offset + count % 3 * 94- 94, 0, 0);
                go.transform.localScale = new Vector3(1, 1, 1);
              
            }
            go.name = System.Guid.NewGuid().ToString();
            go.layer = 15;
            PosterControl Poster = go.GetComponent<PosterControl>();
            Poster.selfIndx = (Constant.ListIndexType)count + 1; // NOTE：Key 从 1 开始
            Poster.VideoModel = m;
            allPoster.Add(go);
            allModels.Add(m);
            // Unlike the 2D and 3D rows, this row fills the caption here. That needs an MVideoItem
            // and a TextContents child with a LabelWrap.
            BindText(go,m);
            // Posters after the third start fully transparent, so only the first page shows.
            if (count > 2)
            {
                TweenAlpha.Begin(go, 0, 0);
               
            }

            // Colliders stay off until SetCurrentPageEnable or paging enables the visible page.
            go.GetComponent<BoxCollider>().enabled = false;
            count++;
            
        }


    }
}
