/*
 * Builds a paged grid of installed games from the device database when enabled, and tears it down
 * when disabled. OnEnable keeps only installed entries in allgamesList, works out the page count,
 * and instantiates one item per game, named by its list index. It then fills titles and posters
 * and asks a GameDataManager for the latest version codes. That request returns through
 * GameListCallBack, which copies the version codes in and refreshes each item's play button and
 * hint. Paging slides every item sideways with a tween, and acceptKeyEvent blocks input until the
 * tween has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class GameRecentScrollView : MonoBehaviour, GameDataManager.GameDataListener
{
	/// <summary>
	/// Six items per page, laid out by InitItems as two columns by three rows.
	/// </summary>
	private const int ItemsCountPerPage = 6;
    public GameObject RecentPageArrowLeft;
    public GameObject RecentPageArrowRight;
	public GameObject RecentBackgroundCollider;

	/// <summary>
	/// Holds only the games found installed; it is filled in OnEnable, cleared in OnDisable, and
	/// indexed by the number in each item's name.
	/// </summary>
	private List<EXGameDownloadModel> allgamesList = new List<EXGameDownloadModel>();

	private int ItemsCount = 0;
	public GameObject ItemTemplate;
	/// <summary>
	/// One instantiated item per entry of allgamesList, in the same order; it stays null when
	/// OnEnable finds no installed game.
	/// </summary>
	private GameObject[] Items;

    /// <summary>
    /// One-based, ranging from 1 to totalPage.
    /// </summary>
    private int currentPage = 1;
    private int totalPage = 1;

    private void OnEnable()
    {
        string allgamesListJsonString = SDKNative.DeviceAPI.QueryAllGamesInDB();  //get all games from DB
        List<EXGameDownloadModel> dataList = GameJsonUtil.ParseJsonDataForLocalData(allgamesListJsonString);
        // Appends to allgamesList rather than replacing it, so it relies on OnDisable having
        // cleared the list.
        filterInstalledGames(dataList);
        if (allgamesList != null && allgamesList.Count > 0)
        {
            VelbebexDebug.Log("All games list count is:" + allgamesList.Count); 
            // Ceiling division: 7 games give 7 % 6 = 1, so 7 / 6 + 1 = 2 pages, while 12 games
            // give exactly 2.
            if(allgamesList.Count % ItemsCountPerPage != 0)
            {
                 totalPage = allgamesList.Count / ItemsCountPerPage + 1;
            }
            else
            {
                  totalPage = allgamesList.Count / ItemsCountPerPage;
            }
            VelbebexDebug.Log("totalPage :" + totalPage);
            SetScrollViewItemsCount(allgamesList.Count);
        }
        // Runs even with no games, so with totalPage at 1 both arrows end up hidden.
        UpdateRecentPageArrow();
        // The empty-list hint is shown dimly at alpha 0.32 and hidden at alpha 0 otherwise.
        if (allgamesList == null || allgamesList.Count == 0)
        {
            GameObject.Find("ListEmptyLabel").GetComponent<UILabel>().alpha = 0.32f;
        }
        else
        {
            GameObject.Find("ListEmptyLabel").GetComponent<UILabel>().alpha = 0f;
        }
        // Each of these three steps does nothing when no games were found; the version request
        // finishes later and triggers the border refresh.
        UpdateGameNameAndOperationTime();
        getAllInstalledGamesLastestVersionCodeFromServer();
        fillPosterForEachItem();
        UIEventListener.Get(RecentBackgroundCollider).onHover += OnBackgroundColliderHover;
    }

    private void OnDisable()
    {
        // Destroying the items and resetting paging makes the next OnEnable rebuild everything
        // from the database.
        allgamesList.Clear();
        if (Items != null)
        {
            foreach (GameObject g in Items)
            {
                Destroy(g);
            }
            Items = null;
        }
        totalPage = 1;
        currentPage = 1;
    }
	
	/// <summary>
	/// Hovering the background hides every item's focus border, undoing what OnHover showed.
	/// </summary>
	private void OnBackgroundColliderHover(GameObject obj, bool isOver)
	{
		if(isOver && Items != null)
		{
			foreach(GameObject g in Items)
			{
				  g.transform.FindChild("RecentItemFocusedBorder").gameObject.SetActive(false);
			}
		}
	}

	void Update()
	{
		// Keys, the horizontal axis and swipes all lead to the same page turns. Holding an arrow
		// key keeps calling TurnLeft or TurnRight, but acceptKeyEvent lets only one turn through
		// per 0.9 seconds. Left input calls TurnLeft, which advances to the next page.
		if (Input.GetKeyDown (KeyCode.A) || Input.GetAxis ("Horizontal") == -1 || GetTouchDirection () == GameItemsLoop.Direction.LEFT || Input.GetKey (KeyCode.LeftArrow)) {
			TurnLeft (null);
		}
		if (Input.GetKeyDown (KeyCode.D) || Input.GetAxis ("Horizontal") == 1 || GetTouchDirection () == GameItemsLoop.Direction.RIGHT || Input.GetKey (KeyCode.RightArrow)) {
			TurnRight (null);
		}
	}

    /// <summary>
    /// Advances one page by shifting all items 225.5 units left over 0.8 seconds; on the last page
    /// it shows a toast instead. With a single page this check returns before the loop, so Items is
    /// never enumerated while null.
    /// </summary>
    public void TurnLeft(GameObject o)
    {
        if(acceptKeyEvent)
        {
            VelbebexDebug.Log("RecentPage Move Left");
            if(currentPage == totalPage)
            {
                VelbebexDebug.Log("Reached the last page!");
                SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Home_NoMore"), true);
                return;
            }
            // The flag is cleared before moving and restored by Invoke 0.9 s later, just after the
            // 0.8 s tween ends, so a second turn cannot start mid-slide.
            acceptKeyEvent = false;
            currentPage ++;
            UpdateRecentPageArrow();
            foreach (GameObject g in Items)
             {
                 // SetUpdate(true) runs the tween on unscaled time, so it still plays when
                 // Time.timeScale is zero.
                 g.transform.DOLocalMoveX(g.transform.localPosition.x - 225.5f, 0.8f, false).SetUpdate(true).SetEase(Ease.Linear); 
             }
             Invoke("ResetAcceptKeyEventFlag", 0.9f);
        }
    }

    /// <summary>
    /// Mirror of TurnLeft: goes back one page by shifting items 225.5 units right, and stops with a
    /// toast on page 1.
    /// </summary>
    public void TurnRight(GameObject o)
    {
        if(acceptKeyEvent)
        {
            VelbebexDebug.Log("RecentPage Move Right");
             if(currentPage == 1)
            {
                VelbebexDebug.Log("Reached the first page!");
                SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Home_NoMore"), true);
                return;
            }
            acceptKeyEvent = false;
             currentPage --;
            UpdateRecentPageArrow();
            foreach (GameObject g in Items)
             {
                 g.transform.DOLocalMoveX(g.transform.localPosition.x + 225.5f, 0.8f, false).SetUpdate(true).SetEase(Ease.Linear); 
             }
             Invoke("ResetAcceptKeyEventFlag", 0.9f);
        }
    }

    private void ResetAcceptKeyEventFlag()
    {
        acceptKeyEvent = true;
    }

    /// <summary>
    /// Gates TurnLeft, TurnRight and GetTouchDirection; it is false only while a page slide is in
    /// progress.
    /// </summary>
    private bool acceptKeyEvent = true;

    /// <summary>
    /// Classifies the first touch's movement this frame by its larger axis and needs more than 10
    /// units of delta, so (15, 4) gives RIGHT and (3, -12) gives DOWN. Update ignores UP and DOWN,
    /// and NONE is returned while a slide is locked.
    /// </summary>
    private GameItemsLoop.Direction GetTouchDirection()
    {
        if (!acceptKeyEvent)
        {
            return GameItemsLoop.Direction.NONE;
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 touchDelta = Input.GetTouch(0).deltaPosition;
                if (Mathf.Abs(touchDelta.x) > Mathf.Abs(touchDelta.y))
                {
                    if (touchDelta.x > 10)
                    {
                        VelbebexDebug.Log("Touch Direction ---right");
                        return GameItemsLoop.Direction.RIGHT;
                    }
                    else if (touchDelta.x < -10)
                    {
                        VelbebexDebug.Log("Touch Direction ---left");
                        return GameItemsLoop.Direction.LEFT;
                    }
                }
                else
                {
                    if (touchDelta.y > 10)
                    {
                        return GameItemsLoop.Direction.UP;
                    }
                    else if (touchDelta.y < -10)
                    {
                        return GameItemsLoop.Direction.DOWN;
                    }
                }
            }
        }
        return GameItemsLoop.Direction.NONE;
    }

	/// <summary>
	/// Allocates Items at the exact game count before InitItems fills every slot, so no entry stays
	/// null.
	/// </summary>
	private void SetScrollViewItemsCount(int count)
	{
		ItemsCount = count;
		Items = new GameObject[count];
		InitItems(count);
	}


	
	private void InitItems(int count)
	{
		for(int i=0; i<count; i++)
		{
            Items[i] = Instantiate(ItemTemplate, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
			// The index in this name is parsed back by the click, border and poster code to find
			// the matching allgamesList entry.
			Items[i].name = "item_" + i;
			Items[i].transform.parent = gameObject.transform;
			Items[i].transform.localScale = gameObject.transform.localScale;
            // Index i maps to page i / 6, column i % 2 and row (i % 6) / 2, with columns 112 apart
            // and rows 62 apart. For i = 7 that is page 1, column 1, row 0, so x = -56 + (2 + 1) *
            // 112 = 280 and y = 58.
            Items[i].transform.localPosition = new Vector3(-56 + ((i / 6) * 2 + i % 2) * 112, 58 - 62 * ((i % 6) / 2), 0);
            VelbebexDebug.Log("Position:" + Items[i].transform.localPosition);
			UIEventListener.Get(Items[i]).onHover += OnHover;

            UIEventListener.Get(Items[i].transform.FindChild("RecentItemFocusedBorder").transform.FindChild("RecentPlayButton").gameObject).onClick += OnOpenButtonClicked;
            UIEventListener.Get(Items[i].transform.FindChild("RecentItemFocusedBorder").transform.FindChild("RecentPlayButton").gameObject).onHover += OnPlayButtonHover;
			// Play buttons start hidden; UpdateRecentBorderDisplayInfo shows them for installed
			// games once version data arrives.
			Items[i].transform.FindChild("RecentItemFocusedBorder").transform.FindChild("RecentPlayButton").gameObject.SetActive(false);

		}
	}

    private void OnOpenButtonClicked(GameObject obj)
    {
		VelbebexDebug.Log("Button " + obj.transform.parent.gameObject.transform.parent.gameObject + " clicked!");
        // The play button sits under RecentItemFocusedBorder, which sits under the item, so two
        // parent steps reach the item whose name carries the list index.
        GameObject item = obj.transform.parent.gameObject.transform.parent.gameObject;
        int id = int.Parse(item.name.Split('_')[1]);		
		GameUtils.OpenApplication(allgamesList[id].PackageName);
    }

	/// <summary>
	/// Tint for the play button's sprites and label while hovered; NormalColor puts back white.
	/// </summary>
	private UnityEngine.Color HoverColor = new Color(38f / 255, 54f / 255, 82f / 255, 1f);
	private UnityEngine.Color NormalColor = new Color(1f, 1f, 1f, 1f);

    private void OnPlayButtonHover(GameObject obj, bool isOver)
    {
		if (isOver) {
			foreach(UISprite sprite in obj.GetComponentsInChildren<UISprite>()){
				sprite.color = HoverColor;
			}
			obj.GetComponentInChildren<UILabel>().color = HoverColor;
		} else {
			foreach(UISprite sprite in obj.GetComponentsInChildren<UISprite>()){
				sprite.color = NormalColor;
			}
			obj.GetComponentInChildren<UILabel>().color = NormalColor;
		}
	}

	/// <summary>
	/// Hides every item's focus border first, so only the hovered item's border is left showing.
	/// </summary>
	void OnHover(GameObject obj, bool isOver)
	{
        if (isOver)
        {
			foreach(GameObject g in Items)
			{
				  g.transform.FindChild("RecentItemFocusedBorder").gameObject.SetActive(false);
			}

            obj.transform.FindChild("RecentItemFocusedBorder").gameObject.SetActive(true);
        }		
	}

    /// <summary>
    /// Called only from GameListCallBack. Installed games get a visible play button and an empty
    /// hint, and the others get the text for their download state.
    /// </summary>
    private void UpdateRecentBorderDisplayInfo()
    {
        foreach (GameObject obj in Items)
        {
            int id = int.Parse(obj.name.Split('_')[1]);
            EXGameDownloadModel item = allgamesList[id];

            bool isAppInstalled = GameUtils.CheckIfAppInstalled(item.PackageName);
            
            VelbebexDebug.Log("Game:" + item.PackageName + " " + isAppInstalled);
            
            obj.transform.FindChild("RecentItemFocusedBorder").transform.FindChild("RecentPlayButton").gameObject.SetActive(isAppInstalled);
            
            
            if(isAppInstalled)
            {
                obj.transform.FindChild("RecentItemFocusedBorder").transform.FindChild("RecentUpgradeHint").GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                DownloadStatus gameState = GameUtils.GetGameState(item.GameId);
                obj.transform.FindChild("RecentItemFocusedBorder").transform.FindChild("RecentUpgradeHint").GetComponent<UILabel>().text = GameUtils.GetGameStateCorrespondingString(gameState);
            }
        }
    }

    /// <summary>
    /// Fills each item's title and time labels from the list entry at the same position.
    /// </summary>
    private void UpdateGameNameAndOperationTime()
    {
        if (Items == null)
        {
            return;
        }
        for (int i = 0; i < Items.Length; i++)
        {
            VelbebexDebug.Log("UpdateGameNameAndOperationTime 1");
            int id = int.Parse(Items[i].name.Split('_')[1]);
            VelbebexDebug.Log("UpdateGameNameAndOperationTime 2");
            if (allgamesList != null && allgamesList.Count > 0)
            {
                Items[i].transform.FindChild("Label").GetComponent<UILabel>().text = allgamesList[i].GameTitle;
                Items[i].transform.FindChild("RecentOperationTime").GetComponent<UILabel>().text = allgamesList[i].Createtime;
            }
        }
    }

    /// <summary>
    /// Keeps only entries whose package the device reports as installed, in database order; a null
    /// or empty list adds nothing.
    /// </summary>
    private void filterInstalledGames(List<EXGameDownloadModel> list)
    {
        if (list != null && list.Count > 0)
        {
            foreach (EXGameDownloadModel item in list)
            {
                bool isAppInstalled = SDKNative.DeviceAPI.CheckIfAppInstalled(item.PackageName);
                if (isAppInstalled)
                {
                    allgamesList.Add(item);
                }
            }
        }
    }

    private void getAllInstalledGamesLastestVersionCodeFromServer()
    {
        VelbebexDebug.Log("getAllInstalledGamesLastestVersionCodeFromServer");
        string gameIdList = string.Empty;
        if (allgamesList != null && allgamesList.Count > 0)
        {
            foreach (EXGameDownloadModel item in allgamesList)
            {
                // Builds a comma-separated id list with a trailing comma, so games 3 and 8 give
                // "3,8,".
                gameIdList = gameIdList + item.GameId + ",";
            }

            // Nothing is requested when no games are installed; the reply arrives through
            // GameListCallBack, this class's GameDataListener method.
            GameDataManager dataManager = new GameDataManager(this);
            dataManager.GetGameLatestVersion("getGameLatestVersion", gameIdList);
            dataManager.setListener(this);
        }
    }

    /// <summary>
    /// A null or empty server list returns before anything is touched, so the borders keep their
    /// initial state.
    /// </summary>
    public void GameListCallBack(string key, List<EXGameDownloadModel> list)
    {
        VelbebexDebug.Log("RecentPage---GameListCallBack key:" + key);
        if (list == null || list.Count <= 0)
        {
            VelbebexDebug.LogWarning("RecentPage---Latest VersionCode get from server is empty.");
            return;
        }

        if (allgamesList != null && allgamesList.Count > 0)
        {
            // Compares every local entry with every server entry by GameId and copies the server
            // VersionCode; with duplicate ids the last match wins.
            foreach (EXGameDownloadModel itemDB in allgamesList)
            {
                foreach (EXGameDownloadModel itemServer in list)
                {
                    if (itemServer.GameId == itemDB.GameId)
                    {
                        itemDB.VersionCode = itemServer.VersionCode;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        if (Items != null)
        {
            UpdateRecentBorderDisplayInfo();
        }
    }

    private void fillPosterForEachItem()
    { 
        if (Items == null)
        {
            return;
        }
        foreach (GameObject obj in Items)
        {
            // Starts one download coroutine per item; each coroutine sets its own item's texture,
            // in whatever order the downloads finish.
            int id = int.Parse(obj.name.Split('_')[1]);
            StartCoroutine(GetNetworkImages(obj, allgamesList[id].Posterhor));
        }
    }

    IEnumerator GetNetworkImages(GameObject obj, string url)
    {
        WWW www = new WWW(url);
        // Suspends until the WWW request completes.
        yield return www;
        Texture TempTexture = www.texture;
        // An 8 by 8 texture is treated as a failed download and replaced by the default poster
        // from Resources.
        if (TempTexture.width == 8 && TempTexture.height == 8)
        {
            TempTexture = Resources.Load("Games/game_poster_default") as Texture2D;
        }
        obj.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = TempTexture;
    }

    /// <summary>
    /// The left arrow shows when a previous page exists and the right when a next one does; with
    /// totalPage 3 and currentPage 2 both show.
    /// </summary>
    private void UpdateRecentPageArrow()
    {
        if(currentPage - 1 >= 1)
        {
            RecentPageArrowLeft.SetActive(true);
        }
        else
        {
            RecentPageArrowLeft.SetActive(false);
        }

        if(currentPage + 1 <= totalPage)
        {
            RecentPageArrowRight.SetActive(true);
        }
        else
        {
            RecentPageArrowRight.SetActive(false);
        }
    }
}
