/*
 * Builds and fills one page of posters inside a container. On Awake it destroys the container's
 * existing children, instantiates 9 or 15 posters from a prefab depending on listPosterType, and
 * lays them out in a grid of columnCount columns. NotifyDataSetChange maps a 1-based page onto the
 * shared adapter: it passes item indexes to getView for posters that have data and deactivates the
 * rest. ClearPosters and ResetPoster hand every poster to the adapter's ClearView and hide it, so
 * SetAdapter must be called before any of these three.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 * 子list管理类，x轴为水平排列
 */
public class ChildListManager : MonoBehaviour
{
	public enum PosterType {
		Horizonal = 1,
		Vertical = 2,
		LocalPoster = 3,
	};

	public Transform PostersContainer;
	public GameObject posterPrefab;
	public ChildListManager.PosterType listPosterType;
	public static bool hasPosterHover = false;
	private GameObject[] posters;

	/// <summary>
	/// Posters per page, set by the Create*Posters method (9 or 15); it bounds the clear and layout
	/// loops.
	/// </summary>
	private int PosterCount;
	private MBaseAdapter mBaseAdpter;
	private bool isVertical;

	/// <summary>
	/// Also used as the layer of every created poster and its SideBar child, through an int cast.
	/// </summary>
	public ScreenType curScreenID;

	private Constant.ListIndexType lastIndex = Constant.ListIndexType.index_default;
	private Constant.ListIndexType curIndex = Constant.ListIndexType.index_default;

	public float posterWidth = 1.0f;
	public float posterHeight = 1.0f;
	public int columnCount = 3;
	public float posterSpacingH = 1.0f;
	public float posterSpacingV = 1.0f;

	void Awake ()
	{
		UIEventListener.Get (gameObject).onClick += this.onClick;
		UIEventListener.Get (gameObject).onHover += this.onHover;

		// CreatePosters must run before SetPostersPos, which positions the container's children by
		// index.
		CreatePosters ();
		SetPostersPos ();

	}

	void Start ()
	{

	}

	void Update ()
	{

	}

	void onHover (GameObject obj, bool isHover)
	{
	}

	void onClick (GameObject obj)
	{
	}

	// self interface
	public void SetAdapter (MBaseAdapter adapter)
	{
		mBaseAdpter = adapter;
	}

	public  GameObject GetItem (int index)
	{
		// Returns null instead of throwing for an index outside 0 to posters.Length - 1.
		if (index >= posters.Length || index < 0) {
			return null;
		}
		return posters [index];
	}

	public void NotifyDataSetChange (int page)
	{
		// Pages are 1-based; a page of 0 or less is logged and ignored.
		if (page <= 0) {
			Debug.Log ("NotifyDataSetChange: return ! Page: " + page);
			return;
		}

		// 刷新海报数据信息 
		RefreshPosters (page);
	}

	/**
	 * 刷新海报数据信息
	 */
	private void RefreshPosters (int page)
	{
		if (mBaseAdpter == null || mBaseAdpter.Size () <= 0 || page <= 0) {
			Debug.Log ("RefreshPosters: return ! adapterSize: " + (mBaseAdpter == null ? 0 : mBaseAdpter.Size ()) + " page: " + page);
			return;
		}

		GameObject poster;
		int maxIndex = 0;
		int minIndex = 0;

		// Rejects pages that start past the adapter's item count; a page starting exactly at Size
		// passes with minIndex = Size and maxIndex = Size - 1, so every poster is hidden.
		if ((page - 1) * PosterCount > mBaseAdpter.Size ()) {
			Debug.Log ("RefreshPosters: Unknown Error ! adapterSize: " + mBaseAdpter.Size () + " page: " + page);
			return;
		}
		// Example: with Size 20, PosterCount 9 and page 3, 18 is not above 20, so the page is
		// accepted; 27 > 20 clamps maxIndex to 19 and minIndex is 18, so posters 0 and 1 show
		// items 18 and 19 and posters 2 to 8 are hidden.
		if (page * PosterCount > mBaseAdpter.Size ()) {
			maxIndex = mBaseAdpter.Size () - 1;
		} else {
			maxIndex = page * PosterCount - 1;
		}

		minIndex = (page - 1) * PosterCount;
		Debug.Log ("RefreshPosters: strat " + minIndex + " end " + maxIndex);

		// handle logic
		for (int i = 0; i < posters.Length; i++) {
			poster = posters [i];
			// Poster i shows adapter item minIndex + i; posters beyond the page's last item are
			// deactivated rather than destroyed, so later refreshes reuse them.
			if (	(i + minIndex) <= maxIndex) {
				// set data
				poster.SetActive (true);
				mBaseAdpter.getView (i + minIndex, poster);
			} else {
				poster.SetActive (false);
			}
		}
	}

	/**
     * Clear State
     */
	public void ResetPoster ()
	{
		// Unlike ClearPosters, each poster is switched on for the ClearView call and off again, so
		// it ends inactive whatever state it started in.
		for (int i = 0; i < PosterCount; i++) {
			posters [i].SetActive (true);
			mBaseAdpter.ClearView (i, posters [i]);
			posters [i].SetActive (false);
		}
	}

	/**
     * Clear Poster
     */
	public void ClearPosters ()
	{
		for (int i = 0; i < PosterCount; i++) {
			// View indexes here are poster slots 0 to PosterCount - 1, not the page-offset item
			// indexes that RefreshPosters passes to getView.
			mBaseAdpter.ClearView (i, posters [i]);
			posters [i].SetActive (false);
		}
	}

	private void SetPostersPos ()
	{
		// Horizonal and Vertical lists share SetVerticalPosterPos, LocalPoster uses
		// SetLocalPostersPos with the same formula, and any other value leaves positions
		// unchanged.
		switch (listPosterType) {
		case ChildListManager.PosterType.Horizonal:
			SetVerticalPosterPos ();
			break;
		case ChildListManager.PosterType.Vertical:
			SetVerticalPosterPos ();
			break;
		case ChildListManager.PosterType.LocalPoster:
			SetLocalPostersPos ();
			break;
		default:
			break;
		}
	}

    /// <summary>
    /// 设置其中所有海报的悬停效果，备搜索使用
    /// </summary>
    public void SetPostersHoverFalse()
    {
        // Calls ReturnToList on every poster's control component; the component type follows
        // listPosterType and must be present on the prefab.
        switch(listPosterType)
        {
            case PosterType.Horizonal:
            case PosterType.Vertical:
                for (int temp = 0; temp < PosterCount; temp++)
                    posters[temp].GetComponent<PosterControl>().ReturnToList();
                break;
            case PosterType.LocalPoster:
                for (int temp = 0; temp < PosterCount; temp++)
                    posters[temp].GetComponent<LocalPosterCtl>().ReturnToList();
                break;
        }
    }

	// set poster position acrroding to  the list type
	private void SetVerticalPosterPos ()
	{
		// start centers the grid on x = 0. Example: with columnCount 3, posterWidth 1 and
		// posterSpacingH 1, start = -(3 + 2) / 2 + 0.5 = -2, so the columns sit at x = -2, 0 and
		// 2.
		float start = -(columnCount * posterWidth + (columnCount - 1) * posterSpacingH) / 2 + posterWidth / 2;

		for (int i = 0; i < PosterCount; i++) {
			Transform child = PostersContainer.GetChild (i);
			float spacing = start + (i % columnCount) * (posterWidth + posterSpacingH);
			// i / columnCount is already integer division; rows step down by posterHeight +
			// posterSpacingH from one step above the origin, e.g. y = 2, 0, -2 for height 1 and
			// spacing 1.
			child.localPosition = new Vector3 (spacing, Mathf.Floor (i / columnCount) * -(posterHeight + posterSpacingH) + (posterHeight + posterSpacingH), 0);
		}
	}

	private void SetHoriPosterPos ()
	{
		float start = -(columnCount * posterWidth + (columnCount - 1) * posterSpacingH) / 2 + posterWidth / 2;

		for (int i = 0; i < PosterCount; i++) {
			Transform child = PostersContainer.GetChild (i);
			float spacing = start + (i % columnCount) * (posterWidth + posterSpacingH);
			child.localPosition = new Vector3 (spacing, Mathf.Floor (i / columnCount) * -(posterHeight + 2 * posterSpacingV) + (posterHeight + 2 * posterSpacingV), 0);
		}
	}

	private void SetLocalPostersPos ()
	{
		float start = -(columnCount * posterWidth + (columnCount - 1) * posterSpacingH) / 2 + posterWidth / 2;

		for (int i = 0; i < PosterCount; i++) {
			Transform child = PostersContainer.GetChild (i);
			float spacing = start + (i % columnCount) * (posterWidth + posterSpacingH);
			child.localPosition = new Vector3 (spacing, Mathf.Floor (i / columnCount) * -(posterHeight + posterSpacingH) + (posterHeight + posterSpacingH), 0);
		}
	}

	// instantiate posters according to the list type and set poster name
	private void CreatePosters ()
	{
		// Existing children are removed first, so PostersContainer.GetChild(i) in the layout
		// methods returns posters[i].
		DeleteAllChildren (PostersContainer);
		switch (listPosterType) {
		case ChildListManager.PosterType.Horizonal:
			CreateHorizonalPosters ();
			break;
		case ChildListManager.PosterType.Vertical:
			CreateVerticalPosters ();
			break;
		case ChildListManager.PosterType.LocalPoster:
			CreateLocalPosters ();
			break;
		default:
			break;
		}
	}

	// create vertical posters
	private void CreateVerticalPosters ()
	{
		PosterCount = 15;
		posters = new GameObject[PosterCount]; 
		for (int i = 0; i < PosterCount; i++) {
			GameObject poster = GameObject.Instantiate (posterPrefab) as GameObject;
			poster.name = "VerticalPoster " + (i + 1);
			poster.layer = (int)curScreenID; // set ScreenID
			// The prefab must contain a SideBar child; FindChild returns null otherwise and this
			// access throws.
			poster.transform.FindChild("SideBar").gameObject.layer = (int)curScreenID;
			poster.transform.parent = PostersContainer;
			poster.transform.localScale = new Vector3 (1, 1, 1);
			poster.GetComponent<BoxCollider> ().size = new Vector3 (posterWidth, posterHeight, 0.01f);
			PosterControl pControl = poster.GetComponent<PosterControl> ();
			// selfIndx is 1-based: poster 0 gets ListIndexType value 1.
			pControl.selfIndx = (Constant.ListIndexType)(i + 1);
			poster.SetActive (true);
			posters [i] = poster;
		}
	}

	// create horizonal posters
	private void CreateHorizonalPosters ()
	{
		// Horizonal lists hold 9 posters per page, against 15 for the other two types.
		PosterCount = 9;
		posters = new GameObject[PosterCount]; 
		for (int i = 0; i < PosterCount; i++) {
			GameObject poster = GameObject.Instantiate (posterPrefab) as GameObject;
			poster.name = "HoriPoster " + (i + 1);
			poster.layer = (int)curScreenID; // set ScreenID
			poster.transform.FindChild("SideBar").gameObject.layer = (int)curScreenID;
			poster.transform.parent = PostersContainer;
			poster.transform.localScale = new Vector3 (1, 1, 1);
			poster.GetComponent<BoxCollider> ().size = new Vector3 (posterWidth, posterHeight, 0.01f);
			PosterControl pControl = poster.GetComponent<PosterControl> ();
			pControl.selfIndx = (Constant.ListIndexType)(i + 1);
			poster.SetActive (true);
			posters [i] = poster;
		}
	}

	/// <summary>
	/// 创建vod播放记录的海报列表
	/// </summary>
	private void CreateLocalPosters ()
	{
		PosterCount = 15;
		posters = new GameObject[PosterCount]; 
		for (int i = 0; i < PosterCount; i++) {
			GameObject poster = GameObject.Instantiate (posterPrefab) as GameObject;
			poster.name = "LocalPoster " + (i + 1);
			poster.layer = (int)curScreenID; // set ScreenID
			poster.transform.FindChild("SideBar").gameObject.layer = (int)curScreenID;
			poster.transform.parent = PostersContainer;
			poster.transform.localScale = new Vector3 (1, 1, 1);
			poster.GetComponent<BoxCollider> ().size = new Vector3 (posterWidth, posterHeight, 0.01f);
			LocalPosterCtl pControl = poster.GetComponent<LocalPosterCtl> ();
			pControl.selfIndx = (Constant.ListIndexType)(i + 1);
			poster.SetActive (true);
			posters [i] = poster;
		}
	}

	/**
     * reset list position
     */
	public void ResetListPosition (bool isFisrtCenterMovie)
	{
	}

	private void DeleteAllChildren (Transform container)
	{
		// Children are collected first, because destroying them while indexing by position would
		// shift the indexes.
		List<GameObject> children = new List<GameObject> ();
		for (int i = 0; i < container.childCount; i++) {
			children.Add (container.GetChild (i).gameObject);
		}
		// DestroyImmediate removes each child at once, so childCount falls on every pass and the
		// loop ends; a deferred Destroy would leave childCount unchanged within this frame.
		while (container.childCount > 0) {
			GameObject tempChild = children [0];
			children.RemoveAt (0);
			DestroyImmediate (tempChild);
		}
	}
}
