/*
 * Builds the subcategory column of the movie menu and animates it. When a category is chosen or
 * restored, ParseSubCategoryID fills a pooled list of MovieSubCategory items, one for each theme,
 * fixed entry or child category. It also restores the stored selection and sets whether the page
 * buttons show. Static category and menu events, hooked in OnEnable and unhooked in OnDisable,
 * drive the rebuild, the show/close tweens and the paging of the grid by one view height.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;

/// <summary>
/// 子分类Manager.
/// </summary>
public class SubCategoryManager : MonoBehaviour
{
	/// <summary>
	/// Pool of subcategory items reused across categories; entry 0 is also the template cloned when
	/// more are needed, so the list must hold at least one item.
	/// </summary>
	public List<MovieSubCategory> mSubCategoryList; //子分类表

	public UIGrid mSubCategoryGrid; //子分类grid
	public GameObject mMenu; //菜单
	public UIScrollBar mScrollBar;//子分类滚动条

	public UIScrollView mScrollView;

	/// <summary>
	/// 子分类数
	/// </summary>
	public int mSubCategoryCount;

	/// <summary>
	/// Grid's starting local position, taken in Start; it is the top limit for paging and the
	/// position a new category resets to.
	/// </summary>
	Vector3 GridPos;

	public GameObject mCategoryUP;

	public GameObject mCategoryDown;

	public GameObject mMyBtn;

	static UIEventListener.VoidDelegate gs;

	private static SubCategoryManager _instance = null;
	/// <summary>
	/// Finds the scene instance on first access and caches it in _instance.
	/// </summary>
	public static SubCategoryManager instance{
		get{
			if(_instance == null)
			{
				_instance = FindObjectOfType<SubCategoryManager>();
			}
			return _instance;
		}
	}

	void Start()
	{
		GridPos = mSubCategoryGrid.transform.localPosition;

        UIEventListener.Get(mMyBtn).onHover = (GameObject go, bool state) =>
        {
            // While hovered, the button moves to z -20 and returns to z 0 when the pointer leaves.
            mMyBtn.transform.localPosition = state?new Vector3(0, 30, -20):new Vector3(0, 30, 0);
        };
		UIEventListener.Get(mMyBtn).onClick = (GameObject go) =>
		{
			MoreManage.Instance.Show();
		};
	}

	void OnEnable()
	{
		// The events are static, so each += here is paired with a -= in OnDisable; a disabled
		// manager then gets no calls.
		MovieCategory.onMovieCategoryChange += onMovieCategoryChange;
		MovieCategory.onMovieCategoryBack += onMovieCategoryBack;
		MovieSubCategory.onMovieSubCategoryChange += onMovieSubCategoryChange;
		MenuColliderCheckView.onMenuShowOrClose += onMenuShowOrClose;

        UIEventListener.Get(mCategoryUP).onClick += onCategoryPageChange;
        UIEventListener.Get(mCategoryDown).onClick += onCategoryPageChange;
	}

	void OnDisable()
	{
		MovieCategory.onMovieCategoryChange -= onMovieCategoryChange;
		MovieCategory.onMovieCategoryBack -= onMovieCategoryBack;
		MovieSubCategory.onMovieSubCategoryChange -= onMovieSubCategoryChange;

		MenuColliderCheckView.onMenuShowOrClose -= onMenuShowOrClose;

        UIEventListener.Get(mCategoryUP).onClick -= onCategoryPageChange;
        UIEventListener.Get(mCategoryDown).onClick -= onCategoryPageChange;
	}

    /// <summary>
    /// Pages the grid by one panel height between GridPos and the lowest offset that still fills
    /// the view. For example, view 300 and cellHeight 60 give lineMost 5; with 8 items the limit is
    /// GridPos.y + 180. Down from the top targets +300, is clamped to +180 and hides Down; Up from
    /// there targets -120, is clamped to GridPos and hides Up.
    /// </summary>
    void onCategoryPageChange(GameObject go)
    {
        float bankHeight = mSubCategoryGrid.cellHeight;//每行的高度

        // Number of rows the panel can show, rounded up so a partly visible row counts.
        int lineMost = Mathf.CeilToInt(mScrollView.panel.GetViewSize().y / bankHeight);

        float deplayDivide = 1.0f / (mSubCategoryGrid.GetChildList().Count - lineMost);

        if (go == mCategoryUP)
        {
            Vector3 posTo = mSubCategoryGrid.gameObject.transform.localPosition - new Vector3(0, mScrollView.panel.GetViewSize().y,
                0);

            posTo = posTo.y < GridPos.y ? GridPos : posTo;

            // Tweens only when the grid is not already at the top.
            if (GridPos != mSubCategoryGrid.gameObject.transform.localPosition)
            {
                TweenPosition.Begin(mSubCategoryGrid.gameObject, 0.2f, posTo);
            }

            mCategoryDown.SetActive(true);

            // Up stays visible only while the target is more than one unit below the top; the
            // tolerance covers float drift.
            mCategoryUP.SetActive(Math.Abs(posTo.y - GridPos.y) > 1);
        }
        else if (go == mCategoryDown)
        {
            // Offset at which the last row sits at the bottom of the view.
            Vector3 bigMax = GridPos + new Vector3(0, mSubCategoryGrid.cellHeight * (mSubCategoryGrid.GetChildList().Count
                - lineMost), 0);

            Vector3 posTo = mSubCategoryGrid.gameObject.transform.localPosition + new Vector3(0, mScrollView.panel.GetViewSize().y, 0);

            posTo = posTo.y > bigMax.y ? bigMax : posTo;

            // Tweens only when the grid is not already at the bottom limit.
            if (bigMax != mSubCategoryGrid.gameObject.transform.localPosition)
            {
                TweenPosition.Begin(mSubCategoryGrid.gameObject, 0.2f, posTo);
            }

            mCategoryDown.SetActive(false);

            mCategoryDown.SetActive(Math.Abs(posTo.y - bigMax.y) > 1);

            mCategoryUP.SetActive(true);
        }
    }

	/// <summary>
	/// Rebuilds the items, then starts the collapse animation and logs the click. The second-level
	/// name is added only when the category has subcategories, because the rebuild has just
	/// selected one.
	/// </summary>
	void onMovieCategoryChange(MovieCategory category)
	{
		string language = Constant.getLanguage ();
				
		ParseSubCategoryID(category, language);

		StartCoroutine(ShowCategory(category));

		if(mSubCategoryCount > 0)
		{
			SingleTon<BigDataManager>.Instance.NestAgent("clickMenulist", "first", new string[]{"firstLevel", category.mName.text, "secondLevel", MovieData.Instance.MSubCategory.mName.text});
		}
		else
		{
			SingleTon<BigDataManager>.Instance.NestAgent("clickMenulist", "first", new string[]{"firstLevel", category.mName.text});
		}
	}

	/// <summary>
	/// Waits 0.1 s and snaps the grid back to its top. If the menu is not already collapsed, it
	/// stops its tweens, shrinks it to 0.001 and parks the manager at x -350. After another 0.1 s,
	/// it reopens the menu when there are subcategories and the pointer rests on an object whose
	/// name contains "Menu".
	/// </summary>
	IEnumerator ShowCategory(MovieCategory category)
	{
		yield return new WaitForSeconds(.1f);

		mSubCategoryGrid.transform.localPosition = GridPos;

		mMenu.transform.DOPause();

		if(mMenu.transform.localScale != new Vector3(0.001f,0.001f,0.001f) )
		{
			mMenu.transform.localScale = new Vector3(0.001f,0.001f,0.001f);

			transform.localPosition = new Vector3(-350, 0, 0 );
		}
       
		yield return new WaitForSeconds(.1f);
		
		if(SubCategoryManager.instance.mSubCategoryCount != 0)
		{
			if(UICamera.hoveredObject != null)
			{
				if(UICamera.hoveredObject.name.Contains("Menu"))
				{
					MenuColliderCheckView.onMenuShowOrClose(true);
				}
			}
		}
	}

	void onMovieSubCategoryChange( MovieSubCategory category)
	{
		MovieData.Instance.MSubCategory = category;
	}

	/// <summary>
	/// Rebuilds for the category being returned to and selects the stored Sub_index when it lies
	/// inside the pool.
	/// </summary>
	void onMovieCategoryBack(MovieCategory category)
	{
		string language = Constant.getLanguage ();

		ParseSubCategoryID(category, language);

		if( (0 < MovieData.Instance._CatorygData.Sub_index ) &&
			(MovieData.Instance._CatorygData.Sub_index < mSubCategoryList.Count ) )
		{
			MovieData.Instance.MSubCategory = mSubCategoryList[ MovieData.Instance._CatorygData.Sub_index ];
		}
	}

	/// <summary>
	/// Does nothing when the menu already has the target scale. Otherwise opening tweens scale to
	/// one over 0.3 s and closing to 0.001 over 0.2 s. Position uses the same timing: between
	/// (-338, targetY, 0) and (-244, 0, -117).
	/// </summary>
	void onMenuShowOrClose(bool isShow)
	{
		if(
			(isShow && mMenu.transform.localScale == Vector3.one  ) ||
			(!isShow && mMenu.transform.localScale == new Vector3(0.001f,0.001f,0.001f) ) ) 
		{

		}else
		{
			mMenu.transform.DOScale( isShow ? Vector3.one : new Vector3( 0.001f,0.001f,0.001f), isShow? 0.3f : 0.2f).SetEase(Ease.InCubic);

			float targetY = 0;
			if(MovieData.Instance.Mcategory != null)
			{
				// Places the closed position level with the selected category row by adding its
				// local y to its parent's local y.
				targetY = MovieData.Instance.Mcategory.transform.localPosition.y + MovieData.Instance.Mcategory.transform.parent.localPosition.y;
			}

			// On open the manager jumps to the row first, so the tween starts from the selected
			// category.
			if(isShow) transform.localPosition = new Vector3( -338, targetY, 0 );

			transform.DOLocalMove( 
				isShow ? new Vector3( -244, 0, -117 ) : new Vector3( -338, targetY, 0 ), isShow? 0.3f : 0.2f ).SetEase(Ease.InCubic);			

			if(isShow)
			{
				if(MovieData.Instance.MSubCategory != null)//让子分类的背景闪烁
				{
					MovieData.Instance.MSubCategory.SetSelect( true);
				}
				// After 0.1 s, passes the current selection through onMovieSubCategoryChange
				// again.
				StartCoroutine(ResetPosition());
			}
			else
			{

			}
		}
	}

	/// <summary>
	/// Hides every pooled item and resets the count, then fills items from index 0 by VideoType.
	/// "Theme" uses one item per page theme. "My" uses two fixed items and "localVideo" three, all
	/// with SubCid "0". Any other type gets an "All" item with SubCid "-1" followed by its child
	/// categories.
	/// </summary>
	void ParseSubCategoryID(MovieCategory category,string language)
	{
		VelbebexDebug.Log( "category is--" + category.Index );

		// The selection is cleared first; it is set again at the end from the rebuilt list.
		MovieData.Instance.MSubCategory = null;

		mSubCategoryList[0].mToggle.value = true;

		for(int index = 0; index < mSubCategoryList.Count; index++)
		{
			mSubCategoryList[index].gameObject.SetActive(false);
		}

		GameObject parentSchemeSource = mSubCategoryList[0].gameObject;

		mSubCategoryCount = 0;

		// The extra button appears only for the "My" category.
		mMyBtn.SetActive(category.VideoType == "My");

		if(category.VideoType == "Theme")
		{
			if(MovieData.Instance.Page != null && MovieData.Instance.Page.ThemeList != null)
			{
				mSubCategoryCount = MovieData.Instance.Page.ThemeList.Count;


				for(int index = 0; index < mSubCategoryCount; index++)
				{
					if( mSubCategoryList.Count <= (index ) )
					{
						// Pool is short: a clone of the template goes under the grid and is
						// appended, so later rebuilds reuse it.
						Transform schemeTransform = (GameObject.Instantiate( parentSchemeSource) as GameObject).transform;
						schemeTransform.parent = mSubCategoryGrid.transform;
						schemeTransform.Reset();

						mSubCategoryList.Add( schemeTransform.GetComponent<MovieSubCategory>());

					}
					MovieSubCategory schemeControl = mSubCategoryList[index];

					GameObject schemeGameobj = schemeControl.gameObject;

					schemeGameobj.SetActive(true);

					schemeControl.Index = index;

					Theme theme = MovieData.Instance.Page.ThemeList[index];

					schemeControl.Cid = category.Cid;

					schemeControl.SubCid = theme.Tid;

					schemeControl.SetName( theme.Title);
				}
			}
		}
		else if(category.VideoType == "My" || category.VideoType == "localVideo")
		{
			List<Category> cateList = new List<Category>();

			if(category.VideoType == "My")
			{
				mSubCategoryCount = 2;

				for(int i = 0; i < mSubCategoryCount;i++)
				{
					cateList.Add(new Category());
				}
				cateList[0].Name = Localization.Get("Category_Video_Collect");
				cateList[1].Name = Localization.Get("Category_Video_History");

				for(int index = 0; index < mSubCategoryCount; index++)
				{
					if( mSubCategoryList.Count <= (index ) )
					{
						Transform schemeTransform = (GameObject.Instantiate( parentSchemeSource) as GameObject).transform;
						schemeTransform.parent = mSubCategoryGrid.transform;
						schemeTransform.Reset();

						mSubCategoryList.Add( schemeTransform.GetComponent<MovieSubCategory>());

					}
					MovieSubCategory schemeControl = mSubCategoryList[index];

					Transform schemeTrans = schemeControl.transform;
					schemeTrans.gameObject.SetActive(true);

					schemeControl.Index = index;

					Category subCategory = cateList[ index];

					schemeControl.SetName( subCategory.Name);

					schemeControl.SubCid = "0";
            }
			}
			else if(category.VideoType == "localVideo")
			{
				mSubCategoryCount = 3;

				for(int i = 0; i < mSubCategoryCount;i++)
				{
					cateList.Add(new Category());
				}
				cateList[0].Name = Localization.Get("Movie_Home_Title_Phone");
				cateList[1].Name = Localization.Get("Movie_Home_Title_Cache");
				cateList[2].Name = Localization.Get("Movie_Home_Title_Fly");


				for(int index = 0; index < mSubCategoryCount; index++)
				{
					if( mSubCategoryList.Count <= (index ) )
					{
						Transform schemeTransform = (GameObject.Instantiate( parentSchemeSource) as GameObject).transform;
						schemeTransform.parent = mSubCategoryGrid.transform;
						schemeTransform.Reset();

						mSubCategoryList.Add( schemeTransform.GetComponent<MovieSubCategory>());

					}
					MovieSubCategory schemeControl = mSubCategoryList[index];

					Transform schemeTrans = schemeControl.transform;
					schemeTrans.gameObject.SetActive(true);

					schemeControl.Index = index;

					Category subCategory = cateList[ index];

							schemeControl.SetName( subCategory.Name);

						schemeControl.SubCid = "0";

				}
			}
		}
		else
		{
			if(category._Category == null)
            {
                // Leaving here skips the layout, the selection and the page-button update; all
                // items stay hidden and the count is 0.
                return;
            }

            List<Category> subList = category._Category.SubList;

			if(subList == null)
            {
				return;
			}

			// One more than the child count to make room for the "All" item; 4 children give 5
			// items, and item 3 shows subList[2].
			mSubCategoryCount = subList.Count + 1;

			for(int index = 0; index < mSubCategoryCount; index ++)
			{
				if( mSubCategoryList.Count <= index )
                {
					Transform schemeTransform = (GameObject.Instantiate( parentSchemeSource) as GameObject).transform;
					schemeTransform.parent = mSubCategoryGrid.transform;
					schemeTransform.Reset();

					mSubCategoryList.Add( schemeTransform.GetComponent<MovieSubCategory>());

				}

				MovieSubCategory schemeControl = mSubCategoryList[index];

				Transform schemeTrans = schemeControl.transform;
				schemeTrans.gameObject.SetActive(true);

				schemeControl.Index = index;

				if(index == 0)
				{
					schemeControl.Cid = category.Cid;

					schemeControl.SubCid = "-1" ;

					schemeControl.SetName(  Localization.Get("Movie_Home_Title_All"));
				}
				else
				{
					 Category schemeCategory =   subList[ index - 1];

					schemeControl.Cid = category.Cid;

					schemeControl.SubCid = schemeCategory.Cid;


					schemeControl.SetName( schemeCategory.Name);
				}
			}
		}

		// Lays the active items out again after their number changed.
		mSubCategoryGrid.Reposition();

		// The selection is restored from the stored Sub_index, or item 0 when that index is past
		// the current subcategory count.
		int subIndex = MovieData.Instance._CatorygData.Sub_index < mSubCategoryCount ? MovieData.Instance._CatorygData.Sub_index : 0;
		MovieData.Instance.MSubCategory = mSubCategoryList[subIndex];

		MovieData.Instance.MSubCategory.SetSelect(true);

		// A fresh category starts at the top, so Up is hidden.
		mCategoryUP.SetActive(false);

		// Down appears only when there are more items than visible rows.
		mCategoryDown.SetActive(mSubCategoryGrid.GetChildList().Count > Mathf.CeilToInt(mScrollView.panel.GetViewSize().y / mSubCategoryGrid.cellHeight));
	}

	IEnumerator ResetPosition()
	{
		yield return new WaitForSeconds(.1f);
		onMovieSubCategoryChange( MovieData.Instance.MSubCategory);
	}
}
