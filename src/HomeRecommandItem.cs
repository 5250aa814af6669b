/*
 * Recommended home row, paged by width units in which a 360 poster counts two and any other poster
 * one. BindData builds the posters, reusing PreInitPoster objects first, keeps allPoster and
 * allModels in step, and hides every page after the first. NextPager and PrePager slide the scroll
 * view 300 per page, fade the new page in and the old one out, swap which colliders are enabled
 * and update HomeManager's arrows. GetObjByPager maps a page number back to its posters by walking
 * allModels again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BestHTTP;

public class HomeRecommandItem:BaseHomeItem
{
    public GameObject posterPrefabV;
    public GameObject posterPrefabH;

    public override void ChangeStatus(HomeItemStatus status,bool isEnable)
    {
        base.ChangeStatus(status,isEnable);
        // Item tweens to the slot's position and alpha over durationTime, then
        // SetCurrentPageEnable sets the colliders of the current page's posters to isEnable.
        TweenPosition.Begin(Item, durationTime, status.Positon);
        TweenAlpha.Begin(Item,durationTime,status.Alpha);
	    SetCurrentPageEnable(isEnable);
    }

	

    public override void ChangePositon(Vector3 positon)
    {
        if (Item != null)
        {
            // Duration 0 snaps straight to the position; HomeManager calls this on the row that
            // wraps round before tweening it.
            TweenPosition.Begin(Item, 0, positon);
        }
    }

    /// <summary>
    /// 计算页数
    /// </summary>
    /// <returns></returns>
    public override int PagerCount()
    {
        // Example: posters V,V,360,V,V,V total 7 units; 7 % 5 is 2, so there are 7 / 5 + 1 = 2
        // pages when pageSize is 5.
        int count = 0;
        foreach (MVideoModel model in allModels)
        {
            if (model.Is360Video)
            {
                count += 2;
            }
            else
            {
                count += 1;
            }
        }
        return count%pageSize == 0 ? count/pageSize : count/pageSize + 1;
    }

    public override bool NextPager()
    {
        // currentPager is 1-based; on the last page this returns false without moving anything.
        if ((currentPager + 1)>PagerCount())
        {
            return false;
        }
        // The scroll view moves left by the same 300 that separates pages in the layout, over 0.5
        // seconds.
        TweenPosition.Begin(scrollView,0.5f,new Vector3(scrollView.transform.localPosition.x - 300f,0,0));
        currentPager++;
        if (currentPager == PagerCount())
        {
            HomeManager.Instance.RightArrow.SetActive(false);
        }
        HomeManager.Instance.LeftArrow.SetActive(true);
        foreach (GameObject go in GetObjByPager(currentPager))
        {
            TweenAlpha.Begin(go,0.5f,1f);
	        go.GetComponent<BoxCollider>().enabled = true;
        }
        foreach (GameObject go in GetObjByPager(currentPager - 1))
        {
            TweenAlpha.Begin(go, 0.5f, 0f);
	        go.GetComponent<BoxCollider>().enabled = false;
        }
        return true;
    }

    public override bool PrePager()
    {
		Debug.Log("我执行了，"+currentPager+","+allPoster.Count);
        // Page 1 is the lowest; there this returns false without moving anything.
        if (currentPager <= 1)
        {
            return false;
        }
        TweenPosition.Begin(scrollView, 0.5f, new Vector3(scrollView.transform.localPosition.x +300f, 0, 0));
        currentPager--;
        if (currentPager == 1)
        {
            HomeManager.Instance.LeftArrow.SetActive(false);
        }
        HomeManager.Instance.RightArrow.SetActive(true);
        foreach (GameObject go in GetObjByPager(currentPager))
        {
            TweenAlpha.Begin(go, 0.5f, 1f);
	        go.GetComponent<BoxCollider>().enabled = true;
        }
        foreach (GameObject go in GetObjByPager(currentPager + 1))
        {
            TweenAlpha.Begin(go, 0.5f, 0f);
	        go.GetComponent<BoxCollider>().enabled = false;
        }
        return true;
    }

    public override void SetState()
    {
        base.SetState();
    }

    public override void SetCurrentPageEnable(bool isEnable)
    {
        base.SetCurrentPageEnable(isEnable);
        List<GameObject> allObj = GetObjByPager(currentPager);
        foreach (GameObject go in allObj)
        {
            go.GetComponent<BoxCollider>().enabled = isEnable;
        }
    }

    public List<GameObject> GetObjByPager(int currentPage)
    {
        List<GameObject> objList = new List<GameObject>();
        // A poster belongs to page n when the running unit total after it lies in ((n-1)*pageSize,
        // n*pageSize]. Example with V,V,V,V,360,V: totals are 1,2,3,4,6,7, so page 1 holds the
        // first four posters and page 2 holds the 360 and the last V.
        int down = (currentPage - 1)*pageSize;
        int up = currentPage*pageSize;
        int counter = 0;
        int tempCount = 0;
        foreach (MVideoModel model in allModels)
        {

            tempCount += model.Is360Video ? 2 : 1;
            if (tempCount > down && tempCount <= up)
            {
                // counter indexes allPoster in step with allModels, which holds only while both
                // lists are appended together, as BindData does.
                objList.Add(allPoster[counter]);
            }
            // The loop stops once the total passes the page's upper bound, since no later poster
            // can belong to that page.
            if(tempCount>up)break; 
            counter++;
        }
        return objList;

    }
    
    #region 初始化数据
    public override void BindData(HomeItemModel model)
    {
        base.BindData(model);
        GameObject item = this.gameObject;
        List<MVideoModel> posterList = model.PosterList;
        List<MVideoModel> posterModel = new List<MVideoModel>();
        
        // This local 5 shadows the inherited pageSize; PagerCount and GetObjByPager use the
        // inherited value, so their pages match this layout only when that value is also 5.
        int pageSize = 5;

        float multuple = 5f;

        int i = 0;
        int count = 0;
        foreach (MVideoModel poster in posterList)
        {
            count += poster.Is360Video ? 2 : 1;
            posterModel.Add(poster);
            // Same page-closing rule and position arithmetic as the recommended row in
            // HomeListShowCtl.
            if (count%pageSize == 0 || (count%pageSize != 0 && i == posterList.Count - 1) ||
                (i < posterList.Count - 1 && (count + (posterList[i + 1].Is360Video ? 2 : 1) - 1)/pageSize > count/pageSize))
            {
                float posX = 0f;
                MVideoModel cModel = null;
                foreach (MVideoModel m in posterModel)
                {
                    GameObject o;
                    // Objects from PreInitPoster are taken in order while allPoster holds fewer
                    // entries; they keep their existing parent, position and scale, and only newly
                    // instantiated posters are placed with the posX stepping.
                    if (allPoster.Count < PreInitPoster.Count)
                    {
                        o = PreInitPoster[allPoster.Count] as GameObject;
                    }
                    else
                    {
                        o = Instantiate(m.Is360Video ? posterPrefabH : posterPrefabV, new Vector3(0, 0, 0),
                        scrollView.transform.localRotation) as GameObject;

                        
                        float cWidth = m.Is360Video ? 107f : 51f;
                        if (cModel == null)
                        {
                            posX = (((count%pageSize == 0) ? (count/pageSize - 1) : (count/pageSize))*offset);
                        }
                        else
                        {
                            float lastWidth = (cModel.Is360Video ? 107f : 51f) + multuple;
                            posX += lastWidth;
                
                        }
                        o.transform.parent = scrollView.transform;
                        o.transform.localPosition = new Vector3(posX - (137.5f - cWidth/2f), 0, 0);
                        o.transform.localScale = new Vector3(1f, 1f, 1f);
                    }
                    o.name = Guid.NewGuid().ToString();
                    o.layer = 15;
                    o.transform.FindChild("SideBar").gameObject.layer = 15;
                    PosterControl posterCtl = o.GetComponent<PosterControl>();
                    posterCtl.VideoModel = m;
                    posterCtl.ShowRightTypeIcon(true);
                    allPoster.Add(o);
                    allModels.Add(m);
                    cModel = m;
                    // Posters laid out once the total reaches 6 units or more start hidden and
                    // unclickable, which is every page after the first.
                    if (count/(pageSize + 1) >= 1)
                    {
                        TweenAlpha.Begin(o, 0f, 0f);
                        o.GetComponent<BoxCollider>().enabled = false;
                    }
                }
                cModel = null;
                posterModel.Clear();
            }
            i++;
        }
        // SetState runs once, after every poster has been bound.
        SetState();
    }
    #endregion



}
