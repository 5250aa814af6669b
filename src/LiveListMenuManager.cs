/*
 * Builds a horizontal row of tab toggles for the child categories of one top-level category and
 * turns tab clicks into a new video state. initMenuTabBar records the parent, rebuilds the tabs
 * from CategoryManager, then marks one tab as starting active. A click sends the parent id as type
 * and the tab's id as style to the online list controller. Start must run before initMenuTabBar,
 * because it creates the lists and the dictionary that everything else uses.
 */
using System.Collections.Generic;
using UnityEngine;

public class LiveListMenuManager : MonoBehaviour {



    public GameObject Toggle;
    public GameObject ToggleGroup;

    public CategoryManager mManager;

    public UIScrollView scrollView;

    private MovieCategoryModel mCategory;
    private bool mInit = true;
    private List<GameObject> mToggleItems;
    private Dictionary<string, int> subTitleDic;



	// Use this for initialization
	void Start ()
	{
	    mToggleItems = new List<GameObject>();
	    mCategory = new MovieCategoryModel();
	    subTitleDic=new Dictionary<string, int>();

        

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void initMenuTabBar(string  id,string title,string subSelectTitleId)
    {
        mCategory.CategoryId = id;
        mCategory.CategoryString = title;

        scrollView.ResetPosition();

        setListMenu(id,title);

        int selectIndex = 0;
        // subTitleDic maps a child id to the tab index it got when first built. An id that has not
        // been seen selects the first tab.
        if (subTitleDic.ContainsKey(subSelectTitleId))
        {
            selectIndex = subTitleDic[subSelectTitleId];
        }

        // With no children there is no tab to mark, and indexing the empty list would throw.
        if (mToggleItems.Count <= 0)
        {
            Debug.LogWarning("initMenuTabBar: mToggleItems count= " + mToggleItems.Count);
            return;
        }

        GameObject toggle = mToggleItems[selectIndex];
        UIToggle uiToggle = toggle.GetComponent<UIToggle>();
        uiToggle.startsActive = true;

    }

    void setListMenu(string id, string category)
    {
        setVelbebexHolder(mManager.getChildCategorys(id));
    }

    void setVelbebexHolder(List<MovieCategoryModel> list)
    {
        if (list == null)
            return;

        // Old tabs are destroyed before new ones are made, so each call replaces the row rather
        // than adding to it.
        for (int i = 0; i < mToggleItems.Count; i++)
        {
            Destroy(mToggleItems[i]);
        }

        mInit = true;
        mToggleItems.Clear();

        Debug.Log("setVelbebexHolder : "+list.Count);
        float startXPos = 0;
        for (int i = 0; i < list.Count; i++)
        {
            GameObject toggle = (GameObject)Instantiate(Toggle);
            LiveListMenuTabItem itemTab = toggle.GetComponent<LiveListMenuTabItem>();
            itemTab.MovieCategoryModel = list[i];
            int width = 0;
            itemTab.setTabLabel(ref width,itemTab.MovieCategoryModel.CategoryString);
            toggle.transform.parent = ToggleGroup.transform;
            toggle.SetActive(true);
            toggle.transform.localScale = Vector3.one;

            // Tabs are laid side by side with a one-unit gap, using integer halves of each width.
            // With widths 28 and 38, the first tab sits at -14 and the cursor moves to 1. The
            // second sits at 1+19=20, and the cursor ends at 40.
            if (i == 0)
            { 
                startXPos = -(width/2);
            }
            else
            {
                startXPos += width/2;
            }
            toggle.transform.localPosition = new Vector3(startXPos, 0, 0);
            startXPos = startXPos + width / 2 + 1;
            toggle.name = "Toggle" + i;
            UIEventListener.Get(toggle).onClick = onToggleClick;
            mToggleItems.Add(toggle);

            string toggleId = itemTab.MovieCategoryModel.CategoryId;

            // Only the first index seen for an id is kept, and the dictionary is not cleared
            // between rebuilds.
            if (!subTitleDic.ContainsKey(toggleId))
            {
                subTitleDic.Add(toggleId, i);

            }



        }
        mInit = false;
    }



    void onToggleClick(GameObject toggle)
    {
        LiveListMenuTabItem itemTab = toggle.GetComponent<LiveListMenuTabItem>();
        VideoStateModel video = new VideoStateModel();
        video.type = mCategory.CategoryId;
        video.style = itemTab.MovieCategoryModel.CategoryId;
        ObjectInstanceUtil.curSelectMenuItemId = itemTab.MovieCategoryModel.CategoryId;
        Debug.Log("video.type : " + video.type + "  video.style " + video.style);
        ObjectInstanceUtil.mOnlineListShowCtl.SetVideoState(video);
    }
}
