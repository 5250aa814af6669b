/*
 * Base behaviour for one home-screen row of video posters. It holds the paging state and poster
 * lists that subclasses fill. BindData copies a HomeItemModel's category, order and title onto the
 * row, and subclasses then build posters and implement PagerCount, NextPager and PrePager. When a
 * row is enabled, ChangeStatus sets the More button and the left/right arrows shared through
 * HomeManager.Instance, and hands the row's ID, order and title to the MoreVideo component on
 * More, so the last row enabled decides what More opens. currentPager is one-based and must stay
 * between 1 and PagerCount for SetState to show the right arrows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class BaseHomeItem : MonoBehaviour
{
    public string Name;
    public GameObject Item;
    public GameObject scrollView;

    /// <summary>
    /// Subclasses reuse these scene objects in order before instantiating new posters. It must be
    /// assigned, even if empty, because subclass BindData reads its Count.
    /// </summary>
    public List<GameObject> PreInitPoster ;//预加载的海报
    public List<MVideoModel> allModels = new List<MVideoModel>();//缓存中的海报数据
    public List<GameObject> allPoster = new List<GameObject>();//存储的海报
    public UILabel TitleName;
    /// <summary>
    /// ChangeStatus compares this against "JX": that value hides the More button, and any other
    /// value shows it.
    /// </summary>
    public string Type = "JX"; //是否是精选
    public string ID = string.Empty;
    public string OrderType = "1";

    /// <summary>
    /// Seconds used by subclasses for the row's move and fade tweens in ChangeStatus.
    /// </summary>
    protected float durationTime = 0.50f;

    /// <summary>
    /// Horizontal distance between pages in subclass poster layouts; the paging methods scroll by a
    /// fixed 300, which matches this default.
    /// </summary>
    protected float offset = 300;
    /// <summary>
    /// One-based index of the visible page.
    /// </summary>
    public int currentPager = 1;
    public int pageSize = 5;
    //创建UI
    public virtual void Init()
    {
        //initialized view
        Item = gameObject;
    }
  

    /// <summary>
    /// 改变自己 的状态
    /// </summary>
    public virtual void ChangeStatus(HomeItemStatus status, bool isEnable)
    {
        // When disabled, the base does nothing; subclasses still tween the row and toggle its
        // posters.
        if (isEnable)
        {
            if (Type == "JX")
            {
                // A fade to 0 alone would leave the button clickable, so its collider is turned
                // off too.
                TweenAlpha.Begin(HomeManager.Instance.More, .3f, 0);
                BoxCollider boxcollider = HomeManager.Instance.More.GetComponent<BoxCollider>();
                boxcollider.enabled = false;
            }
            else
            {
                TweenAlpha.Begin(HomeManager.Instance.More, .3f, 1);
                BoxCollider boxcollider = HomeManager.Instance.More.GetComponent<BoxCollider>();
                boxcollider.enabled = true;
            }

           

            // The arrows are shared by every row, so they are recomputed from this row's page
            // count.
            SetState();

            //MoreVideo
            MoreVideo m = HomeManager.Instance.More.GetComponent<MoreVideo>();
            // More is shared, so it keeps the values of whichever row was enabled last.
            m.ID = ID;
            m.OrderType = this.OrderType;
            m.TitleName = Name;
        }
        
        
    }

    public virtual void ChangePositon(Vector3 positon)
    {
    }


    /// <summary>
    /// 总共页数
    /// </summary>
    public virtual int PagerCount()
    {
        // With 0 pages, SetState hides both arrows. Subclasses replace this with a rounded-up
        // division of the poster count.
        return 0;
    }

    /// <summary>
    /// 下一页
    /// </summary>
    public virtual bool NextPager()
    {
        return false;
    }

    /// <summary>
    /// 上一页
    /// </summary>
    public virtual bool PrePager()
    {
        return false;
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    public virtual void BindData(HomeItemModel model)
    {
        this.ID = model.CategoryID;
        this.OrderType = model.Order;
        this.Name = model.TileName;
        // TitleName must be assigned in the scene, or this throws after the fields above are
        // already set.
        this.TitleName.text = model.TileName;
    }

    /// <summary>
    /// 设置当前页 按钮状态
    /// </summary>
    public virtual void SetState()
    {
        //当只有一页时候 隐藏按钮
        if (this.PagerCount() == 1 || this.PagerCount() == 0)
        {
            HomeManager.Instance.LeftArrow.SetActive(false);
            HomeManager.Instance.RightArrow.SetActive(false);
        }
        else
        {
            //在第一页
            if (currentPager == 1)
            {
                // Example with 3 pages: page 1 shows only the right arrow, page 2 shows both, and
                // page 3 shows only the left.
                HomeManager.Instance.LeftArrow.SetActive(false);
                HomeManager.Instance.RightArrow.SetActive(true);
            }
            else if (currentPager == this.PagerCount())
            {
                HomeManager.Instance.LeftArrow.SetActive(true);
                HomeManager.Instance.RightArrow.SetActive(false);
            }
            else
            {
                HomeManager.Instance.LeftArrow.SetActive(true);
                HomeManager.Instance.RightArrow.SetActive(true);
            }
        }
       
    }

    public virtual void SetCurrentPageEnable(bool isEnable)
    {

    }

   /// <summary>
   /// Fills a poster cell's caption. It puts the title into the cell's MVideoItem, trims it through
   /// the LabelWrap on child TextContents, and stores the model on the item, so the cell needs
   /// those components and that child.
   /// </summary>
   public void BindText(GameObject cell, MVideoModel videoModel)
    {

        MVideoItem mViewItem = cell.GetComponent<MVideoItem>();
        MVideoModel model = videoModel;
        mViewItem.text = model.VideoModelTitle;
        LabelWrap labelWrap = cell.transform.FindChild("TextContents").GetComponent<LabelWrap>();
        labelWrap.RestrictTextContent();
        mViewItem.mVideoModel = model;
        if (model != null && model.VideoModelThumbPath != null && model.VideoModelThumbPath.Length > 0)
        {

        }
    }
    

}

/// <summary>
/// 主页Item 状态
/// </summary>
public class HomeItemStatus
{
    
    /// <summary>
    /// Alpha and Positon are the target opacity and local position that subclass ChangeStatus
    /// tweens the row toward.
    /// </summary>
    private float alpha;

    public float Alpha
    {
        get { return alpha; }
        set { alpha = value; }
    }
    private Vector3 positon;

    public Vector3 Positon
    {
        get { return positon; }
        set { positon = value; }
    }
    private float moreAlpha;

    public float MoreAlpha
    {
        get { return moreAlpha; }
        set { moreAlpha = value; }
    }

}
