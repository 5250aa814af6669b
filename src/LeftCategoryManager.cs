/*
 * Builds the left-hand category column as clones of Template inside mCategoryGrid and keeps the
 * selected entry in step with MovieData._CatorygData.Left_index. Start clears the grid and starts
 * a coroutine that does one of three things. When online with no cached categories, it requests
 * home page data, and the list then arrives through the OnGetCategory event. When cached
 * CategoryData exists, it rebuilds from that. While offline with no cache, it shows a Local-only
 * list. A full list holds Featured, Theme, each network category, Local and My, in that order.
 * Home page errors with certain codes fall back to cached data, then to JSON saved in PlayerPrefs,
 * then to the Local-only list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;



    public class LeftCategoryManager : MonoBehaviour
    {
        public GameObject mCategoryUP;
        public GameObject mCategoryDown;

        public UIGrid mCategoryGrid;

        private UIScrollBar scrollBar;

        private UIScrollView scrollView;

        public GameObject mMenumBg;

        public GameObject Template;

        /// <summary>
        /// The grid's local position at Start; used as the top of the list and as the base for the
        /// bottom offset.
        /// </summary>
        private Vector3 GridPos;

        void Start()
        {
            //tweener pos
            GridPos = mCategoryGrid.transform.localPosition;
            // The scroll view and its vertical scroll bar both come from the grid's parent, so the
            // grid must sit directly under a UIScrollView that has a UIScrollBar assigned.
            scrollView =  mCategoryGrid.transform.parent.GetComponent<UIScrollView>();
            scrollBar = mCategoryGrid.transform.parent.GetComponent<UIScrollView>().verticalScrollBar as UIScrollBar;
           
            scrollBar.onChange.Add(new EventDelegate(OnValueChange));

            mCategoryGrid.Clear();
            StartCoroutine(RequestCategoryAndMovie());
            WingVideoDataManager.OnGetCategory += OnGetCategory;
            UIEventListener.Get(mCategoryUP).onClick += onCategoryPageChange;
            UIEventListener.Get(mCategoryDown).onClick += onCategoryPageChange;
            WingVideoDataManager.OnMsgError += OnMsgError;
        }
        private void OnValueChange()
        {
        }
        /// <summary>
        /// Undoes every subscription made in Start, including those on the static
        /// WingVideoDataManager events, which would otherwise keep calling this component after it
        /// is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            WingVideoDataManager.OnGetCategory -= OnGetCategory;
            UIEventListener.Get(mCategoryUP).onClick -= onCategoryPageChange;
            UIEventListener.Get(mCategoryDown).onClick -= onCategoryPageChange;
            WingVideoDataManager.OnMsgError -= OnMsgError;
            scrollBar.onChange.Clear();
        }

        /// <summary>
        /// viewItemCount is how many rows the panel shows, rounded up: a 500-high view with 80-high
        /// cells gives 6.25, so 7. Up tweens back to GridPos. Down moves the grid by the rows that
        /// don't fit: 10 children at 80 with 7 visible gives an offset of 240. With fewer children
        /// than visible rows, the offset is negative. Only the other arrow stays visible, and
        /// ScrollValue stores 0 for top or 1 for bottom so a rebuilt list can return there.
        /// </summary>
        void onCategoryPageChange(GameObject go)
        {
            int viewItemCount = Mathf.CeilToInt(scrollView.panel.GetViewSize().y / mCategoryGrid.cellHeight);
            if (go == mCategoryUP)
            {
                if (GridPos != mCategoryGrid.gameObject.transform.localPosition)
                {
                    TweenPosition.Begin(mCategoryGrid.gameObject, 0.2f, GridPos);
                }
                SingletonForInstance<MovieData>.Instance.ScrollValue = 0f;
                mCategoryDown.SetActive(true);
                mCategoryUP.SetActive(false);
            }
            else if (go == mCategoryDown)
            {

                Vector3 TargetVector = GridPos + new Vector3(0,mCategoryGrid.cellHeight *(mCategoryGrid.GetChildList().Count - viewItemCount),0);
                if (TargetVector != mCategoryGrid.gameObject.transform.localPosition)
                {
                    TweenPosition.Begin(mCategoryGrid.gameObject, 0.2f, TargetVector);
                }
                SingletonForInstance<MovieData>.Instance.ScrollValue = 1f;
                mCategoryDown.SetActive(false);
                mCategoryUP.SetActive(true);
            }
        }


        /// <summary>
        /// Both arrows stay hidden until a list is built. The loop ends after one request or one
        /// rebuild. While offline with no cached data, it keeps polling every second but builds the
        /// Local-only list only when the grid is empty, so that list is not rebuilt on every pass.
        /// </summary>
        IEnumerator RequestCategoryAndMovie()
        {
            mCategoryDown.SetActive(false);
            mCategoryUP.SetActive(false);
            while(true)
            {
                bool connect = VelbebexTool.InternetReachability(false);
                if (connect && SingletonForInstance<MovieData>.Instance.CategoryData == null)
                {
                    SingleTon<VideoRequestManager>.Instance.GetHomePageData();
                    yield break;
                }
                else if (SingletonForInstance<MovieData>.Instance.CategoryData != null)
                {
                    OnGetCategory(SingletonForInstance<MovieData>.Instance._CatorygData.key, SingletonForInstance<MovieData>.Instance.CategoryData);

                    yield return new WaitForSeconds(0.1f);
                    // After a short wait following the rebuild, the stored ScrollValue picks which
                    // end to restore, since OnGetCategory has just reset the arrows to the top
                    // state.
                    onCategoryPageChange(SingletonForInstance<MovieData>.Instance.ScrollValue == 0f ? mCategoryUP : mCategoryDown);
                    yield break;
                }
                else
                {
                    if (mCategoryGrid.GetChildList().Count == 0)
                    {
                        InitDiconnectCategory();
                    }
                }
                yield return new WaitForSeconds(1);
            }              
        }

        /// <summary>
        /// A Left_index of 0 is treated as no selection and becomes Local. If local videos were
        /// never loaded, the static onMovieCategoryChange is raised to load them; otherwise
        /// MovieData.CallBackPosterData reuses what is held.
        /// </summary>
        void InitDiconnectCategory()
        {
            mCategoryGrid.Clear();
            if (SingletonForInstance<MovieData>.Instance._CatorygData.Left_index == 0)
            {
                SingletonForInstance<MovieData>.Instance._CatorygData.Left_index = MainCategory.LOCAL;
            }
            //LOCAL,Local,localVideo,null
            setCategoriesTemplate(Template, string.Empty, Localization.Get("Movie_Home_Title_Local"), "localVideo", MainCategory.LOCAL);
            

            mCategoryGrid.Reposition();

            // GetCategoryByIndex matches on Index; when Left_index names no entry in this list,
            // the Local entry is used.
            SingletonForInstance<MovieData>.Instance.Mcategory = GetCategoryByIndex(SingletonForInstance<MovieData>.Instance._CatorygData.Left_index) ?? GetCategoryByIndex(MainCategory.LOCAL);
            SingletonForInstance<MovieData>.Instance.Mcategory.SetSelect(true);
            if (SingletonForInstance<MovieData>.Instance.LocalVideoModels == null)
            {
                MovieCategory.onMovieCategoryChange(SingletonForInstance<MovieData>.Instance.Mcategory);
            }
            else
            {
                SingletonForInstance<MovieData>.Instance.CallBackPosterData();
            }
        }

        void OnMovieCategoryChange(MovieCategory category)
        {

        }

        /// <summary>
        /// Fixed entries take their Index from MainCategory constants, while network entries take
        /// their grid position, so Left_index is matched differently for each kind. After layout,
        /// the stored selection is reselected, MovieCategoryBack is raised for it, the poster data
        /// is called back, and the arrows are reset to the top state.
        /// </summary>
        void OnGetCategory(string key, List<Category> category)
        {
            mCategoryGrid.Clear();
            setCategoriesTemplate(Template, "-1", Localization.Get("Movie_Home_Featured"), "Recommand", MainCategory.SELECTED);
            setCategoriesTemplate(Template, "-2", Localization.Get("Movie_Home_Title_Theme"), "Theme", MainCategory.SPECIAL);
            for (int i = 0; i < category.Count; i++) {
                setNetCategoriesTemplate(Template, category[i]);
            }
            setCategoriesTemplate(Template, string.Empty, Localization.Get("Movie_Home_Title_Local"), "localVideo", MainCategory.LOCAL);
            setCategoriesTemplate(Template, string.Empty, Localization.Get("Movie_Home_Title_My"), "My", MainCategory.USER_CENTER);
           

            mCategoryGrid.Reposition();

            // Restores the previous selection by Index. If no entry carries the stored Left_index,
            // the Featured entry is selected.
            SingletonForInstance<MovieData>.Instance.Mcategory = GetCategoryByIndex(SingletonForInstance<MovieData>.Instance._CatorygData.Left_index) ?? GetCategoryByIndex(MainCategory.SELECTED);
            SingletonForInstance<MovieData>.Instance.Mcategory.SetSelect(true);
            SingletonForInstance<MovieData>.Instance.Mcategory.MovieCategoryBack();
            SingletonForInstance<MovieData>.Instance.CallBackPosterData();

            mCategoryDown.SetActive(true);
            mCategoryUP.SetActive(false);
        }

        /// <summary>
        /// Adds the clone to the grid before it is counted, which the callers rely on when they
        /// take GetChildList().Count - 1 as the new item's position.
        /// </summary>
        GameObject AddCategory(GameObject template)
        {
            GameObject childGo = GameObject.Instantiate(template);
            mCategoryGrid.AddChild(childGo.transform);
            childGo.SetActive(true);
            childGo.transform.Reset();

           return childGo;
        }

        void setCategoriesTemplate(GameObject template, string cid, string name, string videotype, int index, JsonData subcid = null)
        {
            GameObject childGo = AddCategory(template);

            MovieCategory item = childGo.GetComponent<MovieCategory>();
            item.Cid = cid;
            item.Index = index;
            //Ref is Index of list
            item.Ref = mCategoryGrid.GetChildList().Count - 1;
            item.SetName(name);
            item.VideoType = videotype;
            if (subcid != null)
            {
                item.SubCids = subcid;
            }
        }

        void setNetCategoriesTemplate(GameObject template, Category category)
        {
            GameObject childGo = AddCategory(template);

            MovieCategory item = childGo.GetComponent<MovieCategory>();
            item._Category = category;
            item.Cid = category.Cid;
            item.Index = mCategoryGrid.GetChildList().Count - 1;
            item.Ref = mCategoryGrid.GetChildList().Count - 1;
            item.SetName(category.Name);
            item.VideoType = "netCategories";
        }


        /// <summary>
        /// Linear search that returns the first child whose Index matches, or null; callers fall
        /// back with ??.
        /// </summary>
        MovieCategory GetCategoryByIndex(int index)
        {
            foreach (Transform item in mCategoryGrid.GetChildList())
            {
                MovieCategory mc = item.GetComponent<MovieCategory>();
                if (mc.Index == index)
                {
                    return mc;
                }
            }
            return null;
        }

        /// <summary>
        /// Acts only on GetHomePage errors with codes -102, -118 or -119; other keys or codes leave
        /// the list unchanged. Cached CategoryData is preferred, then the list saved under the
        /// PlayerPrefs key category, then the Local-only list.
        /// </summary>
        private void OnMsgError(string key, int msg)
        {
            if (key == "GetHomePage")
            {
                if (msg == -102 || msg == -118 || msg == -119)
                {
                    if(SingletonForInstance<MovieData>.Instance.CategoryData != null)
                    {
                        OnGetCategory(SingletonForInstance<MovieData>.Instance._CatorygData.key, SingletonForInstance<MovieData>.Instance.CategoryData);
                    }
                    else if (!string.IsNullOrEmpty(PlayerPrefs.GetString("category")))
                    {
                        List<Category> category = JsonDataUtil.GetPOJOArray<Category>(LitJson.JsonMapper.ToObject(PlayerPrefs.GetString("category")), typeof(Category),"categories","category");
                        OnGetCategory(key, category);
                    }
                    else
                    {
                        InitDiconnectCategory();
                    }
                }
            }

        }
    }
