/*
 * Shows a vertical list of posters laid on the inside of a cylinder, and pages a data adapter
 * through a fixed pool of poster objects. Start builds a pool of PosterCount inactive prefab
 * copies under PostersContainer and places them once. After that, AddValidateListItem only rebinds
 * slots and shows or hides them, starting from startIndex. Show slides the container from
 * OutPositionMovieScrollTop to InPositionMovieScrollTop and asks the sibling DetailListShowManager
 * for data, which reaches the list through the adapter and NotifyDataSetChange. Vertical axis
 * input on the movie detail screen moves startIndex by one item per frame.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;

public class DetailList : MonoBehaviour
{

    /// <summary>
    /// Parent of every poster. Its local Y is set from MovieScrollTop, and CreatePosters deletes
    /// and recreates its children.
    /// </summary>
    public Transform PostersContainer;
    public GameObject posterPrefab;
    public float posterWidth = 1f;
    public float posterHeight = 1f;
    private int columnCount = 1;
    public float posterSpacing = 1f;

    /// <summary>
    /// Radius of the cylinder used by SetPosterPositions; horizontal offsets become angles by
    /// dividing by it.
    /// </summary>
    private float TubeRadius = 4.5f;

    /// <summary>
    /// Number of poster objects created. It must not exceed MAX_POSTER, because each poster is
    /// stored in posters, which Start sizes to MAX_POSTER.
    /// </summary>
    public int PosterCount = 100;
    /// <summary>
    /// Local Y of PostersContainer; the value only reaches the transform through
    /// UpdateListProperties.
    /// </summary>
    public float MovieScrollTop = -1200f;
    public float scrollSpeed = 0.01f;
    public float dragSpeed = 0.002f;
    public float animScrollSpeed = 1f;
    public float friction = 0.01f;

    private const float SLIDE_ANIM_DURATION = 1f;
    public int MAX_POSTER = 100;


    /// <summary>
    /// The drag handlers move this between DRAGGING and RELEASED.
    /// </summary>
    public InteractionState currentInteractionState;
    public float InPositionMovieScrollTop;
    public float OutPositionMovieScrollTop;
    /// <summary>
    /// MovieScrollTop when a drag starts; drag moves are offsets from it.
    /// </summary>
    private float scrollTopOnMouseDown;
    private Tweener stateChangeTween;
    public Vector2 releaseVelocity;
    public float releasePosition;
    public float releaseTime;
    private float lastPosY;


    public enum InteractionState
    {
        STOPPED,
        DRAGGING,
        SCROLLING,
        RELEASED,
        ANIMATING
    }

    // Use this for initialization
    void Start()
    {
        // The array must exist before CreatePosters fills it, and SetPosterPositions relies on the
        // children that CreatePosters adds.
        posters = new GameObject[MAX_POSTER];
        MovieScrollTop = OutPositionMovieScrollTop;
        CreatePosters();
        SetPosterPositions();
        lastPosY = VelbebexInput.GetAxis(VelbebexDirection.Vertical);
    }

    // Update is called once per frame
    void Update()
    {
        // Input is read only while the movie detail screen is current; a zero axis value leaves
        // the list unchanged.
        if (UIManager.Instance.currentScreenId == VelbebexScreen.MovieDetailScreen)
        {
            float PosY = VelbebexInput.GetAxis(VelbebexDirection.Vertical);
            if (Mathf.Abs(PosY) > Mathf.Epsilon)
            {
                {
                    lastPosY = PosY;
                    HandleOnScrollY(PosY);
                }
            }
        }
    }

    void BindInputEvents()
    {
        // Routes InputManager scroll events to the same one-item step that Update applies to axis
        // input.
        InputManager.OnScrollY += HandleOnScrollY;
    }

    void ClearInputEvents()
    {
    }

    private void ValidateListItem()
    {
        if (mBaseAdpter == null || mBaseAdpter.Size() <= 0)
        {
            return;
        }
    }

    public void AddValidateListItem()
    {
        if (this.mBaseAdpter == null)
        {
            return;
        }

        Vector3 localPos = PostersContainer.transform.localPosition;
        // Binds a window of visibleLine * columnCount slots: slot j shows data item startIndex +
        // j, and slots past the end of the data are hidden. With 12 items, startIndex 5,
        // visibleLine 10 and one column, endIndex is 12, so slots 0 to 6 show items 5 to 11 and
        // slots 7 to 9 are hidden. The posters array must hold at least that many created slots.
        int endIndex = Mathf.Min(mBaseAdpter.Size(), (startIndex + visibleLine * columnCount));
        GameObject item;
        for (int i = startIndex, j = 0; (i < (startIndex + visibleLine * columnCount)); i++, j++)
        {
            item = this.posters[j];
            if (i < endIndex)
            {
                item.SetActive(true);
                mBaseAdpter.getView(i, item);
            }
            else
            {
                item.SetActive(false);
            }

        }
    }

    public void SetAdapter(MBaseAdapter adapter)
    {
        mBaseAdpter = adapter;
    }

    public void NotifyDataSetChange()
    {
        this.AddValidateListItem();
    }

    public void Show(bool showFlag, string tvid, string cid)
    {
        isShow = showFlag;
        if (showFlag)
        {
            // Applies the current MovieScrollTop before the slide starts, and paging restarts at
            // the first item.
            UpdateListProperties();
            this.startIndex = 0;

            this.gameObject.GetComponentInChildren<UIPanel>().alpha = 1;
            this.gameObject.GetComponent<DetailListShowManager>().SetData(tvid, cid);
            // Tweens MovieScrollTop from the out position to the in position over
            // SLIDE_ANIM_DURATION, calling SetMovieScrollTop on each step so the container moves
            // with it.
            stateChangeTween = DOTween.To(SetMovieScrollTop, OutPositionMovieScrollTop, InPositionMovieScrollTop, SLIDE_ANIM_DURATION);
        }
        else
        {
            MovieScrollTop = OutPositionMovieScrollTop;
            UpdateListProperties();
            this.gameObject.GetComponentInChildren<UIPanel>().alpha = 0;
            // ClearView runs before ClearData because ClearData empties the list the adapter
            // reads, and ClearView takes its count from the adapter's Size.
            this.ClearView();
            this.gameObject.GetComponent<DetailListShowManager>().ClearData();
        }
    }

    /// <summary>
    /// Setter used by the tween; changing the field alone would not move the container.
    /// </summary>
    private void SetMovieScrollTop(float newMovieScrollTop)
    {
        this.MovieScrollTop = newMovieScrollTop;
        this.UpdateListProperties();
    }

    // 处理拖拽开始
    private void HandleOnDragStart()
    {
        Debug.Log("---------Drag start");
        // Only the first drag start records the anchor; a repeated start while already dragging
        // keeps the original one.
        if (currentInteractionState != InteractionState.DRAGGING)
        {
            scrollTopOnMouseDown = MovieScrollTop;
            currentInteractionState = InteractionState.DRAGGING;
        }
    }

    // 处理拖拽中
    private void HandleOnDragMove(float x, float y)
    {
        Debug.Log("---------Drag move: ");
        // y is treated as the total drag offset since the press, scaled by dragSpeed. This sets
        // only the field, not the container position.
        MovieScrollTop = scrollTopOnMouseDown + y * dragSpeed;
    }

    // 处理拖拽停止
    private void HandleOnDragStop()
    {
        Debug.Log("---------Drag stop");
        if (currentInteractionState == InteractionState.DRAGGING)
        {
            currentInteractionState = InteractionState.RELEASED;
            releasePosition = MovieScrollTop;
            releaseTime = Time.time;
        }
    }

    // 处理滚动
    private void HandleOnScrollY(float val)
    {
        // Needs an adapter set through SetAdapter.
        int size = mBaseAdpter.Size();
        float offsetY = val * scrollSpeed * Time.deltaTime;
        // Only the sign of the input matters: each call moves startIndex by one item, up for a
        // positive value and down for a negative one, clamped to the range 0 to size - 1. With 5
        // items and startIndex 4, a positive value gives 5, which is clamped back to 4.
        if (offsetY > 0)
        { 	// 上滚
                startIndex = startIndex + 1;
                if (startIndex >= size)
                {
                    startIndex = size - 1;
                }

        }
        else if (offsetY < 0)
        { 	// 下滚
                startIndex = startIndex - 1;
                if (startIndex <= 0)
                {
                    startIndex = 0;
                }
        }
        
        this.AddValidateListItem();
    }

    private void UpdateListProperties()
    {
        PostersContainer.transform.localPosition = new Vector3(PostersContainer.transform.localPosition.x, MovieScrollTop, PostersContainer.transform.localPosition.z);
    }

    private void SetPosterPositions()
    {
        // X of the first column's center, chosen so the row is centered on 0. With columnCount 1
        // and posterWidth 1, posX is (1 + 0) / -2 + 0.5 = 0.
        float posX = (columnCount * posterWidth + (columnCount - 1) * posterSpacing) / -2 + posterWidth / 2;
        for (int i = 0; i < PosterCount; i++)
        {
            Transform PosterTransform = PostersContainer.GetChild(i);
            float tmpPosX = posX + ((i % columnCount) * (posterWidth + posterSpacing));
            // The flat X offset is treated as arc length, so the angle is offset / TubeRadius in
            // radians. x and z put the poster on the circle, and z - TubeRadius shifts it so that
            // offset 0 sits at z 0. With three columns, width 1 and spacing 1, posX is -2, which
            // gives an angle of about -0.444, x of about -1.93, z - TubeRadius of about -0.44, and
            // a Y rotation of about -25.5 degrees.
            float angle = tmpPosX * (1f / TubeRadius);
            float x = TubeRadius * Mathf.Sin(angle);
            float z = TubeRadius * Mathf.Cos(angle);

            // Rows step down by posterHeight + posterSpacing; i / columnCount is already integer
            // division.
            PosterTransform.localPosition = new Vector3(x, Mathf.Floor(i / columnCount) * -(posterHeight + posterSpacing), z - TubeRadius);
            PosterTransform.localRotation = Quaternion.Euler(0, angle * Mathf.Rad2Deg, 0);
        }
    }

    private void CreatePosters()
    {
        DeleteAllChildren(PostersContainer);
        for (int i = 0; i < PosterCount; i++)
        {
            // 实例化Item
            GameObject PosterObj = GameObject.Instantiate(posterPrefab) as GameObject;
            PosterObj.name = "Item " + (i + 1);
            PosterObj.transform.parent = PostersContainer;
            // The collider covers the poster's width and twice its height.
            PosterObj.GetComponent<BoxCollider>().size = new Vector3(posterWidth, posterHeight * 2, 0.01f);
            // Posters start hidden; AddValidateListItem shows the ones it binds.
            PosterObj.SetActive(false);
            PosterObj.GetComponent<UIButton>().tweenTarget = PosterObj;
            posters[i] = PosterObj;
        }
    }

    private void DeleteAllChildren(Transform container)
    {
        List<GameObject> childrenList = new List<GameObject>();
        // Children are first copied to a list because destroying them shifts the GetChild indices.
        for (int i = 0; i < container.childCount; i++)
        {
            childrenList.Add(container.GetChild(i).gameObject);
        }

        // DestroyImmediate removes each child at once, so childCount drops and the loop ends after
        // the last one.
        while (container.childCount > 0)
        {
            GameObject obj = childrenList[0];
            childrenList.RemoveAt(0);
            DestroyImmediate(obj);
        }
    }

    public GameObject GetItem(int index)
    {
        GameObject item = posters[index];
        return item;
    }
    public bool IsShow()
    {
        return isShow;
    }

    public void ClearView()
    {
        int size = mBaseAdpter.Size();
        // Clears slots 0 to size - 1 regardless of startIndex, stopping at the pool size.
        for (int i = 0; i < size && i < posters.Length; i++ )
        {
            mBaseAdpter.ClearView(i, posters[i]);
        }
    }


    public GameObject[] posters;
    private MBaseAdapter mBaseAdpter;
    /// <summary>
    /// Index of the data item shown in slot 0.
    /// </summary>
    private int startIndex;
    private bool isShow;
    private bool isUpdatePoster = true;
    /// <summary>
    /// Number of rows bound at once; multiplied by columnCount it gives the slot count.
    /// </summary>
    public int visibleLine = 10;
}
